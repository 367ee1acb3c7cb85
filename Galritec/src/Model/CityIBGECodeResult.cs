/*
 * Result that adds a city's name, UF, state and IBGECode to the GalritecApiResult it extends.
 */
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class CityIBGECodeResult : GalritecApiResult
    {
        public string City { get; set; }

        public string UF { get; set; }

        public string State { get; set; }

        public string IBGECode { get; set; }
    }
}
