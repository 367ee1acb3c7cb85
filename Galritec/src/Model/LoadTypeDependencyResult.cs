/*
 * Dependency between two load types, given as parent and child type ids.
 */
using Newtonsoft.Json;

namespace Galritec.Model
{
    /// <summary>
    /// Dependencia do LoadType
    /// </summary>
    public class LoadTypeDependencyResult : GalritecApiResult
    {
        public int Id { get; set; }
        public byte LoadTypeId { get; set; }
        public byte LoadChildTypeId { get; set; }
        /// <summary>
        /// Newtonsoft.Json skips this property, so JSON carries only the ids and these objects are
        /// not filled from JSON.
        /// </summary>
        [JsonIgnore()]
        public LoadTypeResult LoadType { get; set; }
        [JsonIgnore()]
        public LoadTypeResult LoadTypeChild { get; set; }
    }
}
