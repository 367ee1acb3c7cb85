/*
 * Describes a load type by id, name, description, table name and direction. It also holds its
 * parameter definitions and its dependencies on other load types.
 */
using System.Collections.Generic;

namespace Galritec.Model
{
    public class LoadTypeResult : GalritecApiResult
    {
        public LoadTypeResult() : base()
        {
            // Both lists start empty rather than null, so callers can add to them or iterate
            // without a null check.
            LoadTypeParameter = new List<LoadTypeParameterResult>();
            LoadTypeDependency = new List<LoadTypeDependencyResult>();
        }

        public byte Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string TableName { get; set; }
        public LoadDirectionEnum Direction { get; set; }
        public List<LoadTypeParameterResult> LoadTypeParameter { get; set; }
        public List<LoadTypeDependencyResult> LoadTypeDependency { get; set; }
    }
}
