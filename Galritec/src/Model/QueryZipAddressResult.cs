/*
 * Result of a postal code lookup: the zip, a Type string, short and full street names, district,
 * city, and the state both as given and as StateFullName.
 */
using System;

namespace Galritec.Model
{
    public class QueryZipAddressResult : GalritecApiResult
    {
        public string Zip { get; set; }

        public string Type { get; set; }

        public string Street { get; set; }

        public string FullStreet { get; set; }

        public string District { get; set; }

        public string City { get; set; }

        public string State { get; set; }

        public string StateFullName { get; set; }
    }
}
