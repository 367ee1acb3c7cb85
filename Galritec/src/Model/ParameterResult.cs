/*
 * Generic result whose Value has the caller-chosen type T, paired with a byte ValueDataType as in
 * ParameterModelResult.
 */
namespace Galritec.Model
{
    public class ParameterResult<T> : GalritecApiResult
    {
        T _Value;
        byte _ValueDataType;

        public T Value { get => _Value; set => _Value = value; }
        public byte ValueDataType { get => _ValueDataType; set => _ValueDataType = value; }
    }
    
}
