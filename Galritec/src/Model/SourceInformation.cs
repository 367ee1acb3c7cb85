/*
 * Records the host address, host name, user agent and free-text extra information that describe
 * where a call came from.
 */
namespace Galritec.Model
{
    public class SourceInformation
    {
        public string UserHostAddress { get; set; }
        public string UserHostName { get; set; }
        public string UserAgent { get; set; }
        public string AdditionalInformation { get; set; }
    }
}
