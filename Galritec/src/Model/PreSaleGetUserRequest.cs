/*
 * Request carrying a salesman code and a password as plain string properties.
 */
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class PreSaleGetUserRequest
    {
        public string SalesmanCode { get; set; }

        public string Password { get; set; }
    }
}
