/*
 * Result that adds a numeric UserId to GalritecApiResult's members.
 */
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class PreSaleGetUserResult : GalritecApiResult
    {
        public int UserId { get; set; }
    }
}
