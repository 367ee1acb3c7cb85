/*
 * Country state reply built on BaseResponse, adding id, country code, short name, name and area.
 */
namespace Galritec.Model.WebApiModel
{
    public class CountryStateResponse : BaseResponse
    {
        public int Id { get; set; }

        public int CountryCode { get; set; }

        /// <summary>
        /// Sigla
        /// </summary>
        public string ShortName { get; set; }

        public string Name { get; set; }

        public decimal AreaM2 { get; set; }

        /// <summary>
        /// label and value are read-only lower-case mirrors of ShortName and Id, so the object also
        /// exposes a label/value pair.
        /// </summary>
        public string label
        {
            get { return this.ShortName; }
        }

        public int value
        {
            get { return this.Id; }
        }
    }
}
