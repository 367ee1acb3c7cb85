/*
 * Parameter value attached to one load tenant item, with an optional link to its parameter
 * definition.
 */
namespace Galritec.Model
{

    /// <summary>
    /// Parâmetros das cargas do Cockpit
    /// </summary>
    public class LoadTenantItemParameterResult : GalritecApiResult
    {
        public int Id { get; set; }
        public int LoadTenantItemId { get; set; }
        public int LoadTypeParameterId { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// This navigation object is not created here, so it is null unless something sets it.
        /// </summary>
        public LoadTypeParameterResult LoadTypeParameter { get; set; }
    }
}
