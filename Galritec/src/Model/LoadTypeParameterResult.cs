/*
 * Definition of one load type parameter: its name, value data type code and default value.
 */
namespace Galritec.Model
{

    public class LoadTypeParameterResult : GalritecApiResult
    {
        public int Id { get; set; }
        public byte LoadTypeId { get; set; }
        public string Name { get; set; }
        public byte ValueDataType { get; set; }
        public string DefaultValue { get; set; }
    }
}
