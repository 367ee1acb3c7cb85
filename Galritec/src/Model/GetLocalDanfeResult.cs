/*
 * Result whose only payload is a DANFE URL, held as a string.
 */
namespace Galritec.Model
{

    public class GetLocalDanfeResult : GalritecApiResult
    {
        public string UrlDanfe { get; set; }
    }
}
