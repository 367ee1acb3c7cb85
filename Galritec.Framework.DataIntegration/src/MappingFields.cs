/*
 * Describes one field mapping (source, target, type, default, mask) and also holds a list of such
 * mappings built up through Add.
 */
using System.Collections.Generic;

namespace Galritec.Framework.DataIntegration
{
    public class MappingFields
    {
        public string fromField { get; set; }
        public string toField { get; set; }
        public string toType { get; set; }
        public string valueDefault { get; set; }
        public string mask { get; set; }

        public IList<MappingFields> ListFields
        {
            get { return _mapping; }
        }

        protected IList<MappingFields> _mapping = new List<MappingFields>();

        /// <summary>
        /// Overwrites this instance's own fields, so they always match the last mapping added. Also
        /// appends a separate MappingFields copy with the same values to the list, without checking
        /// for duplicates.
        /// </summary>
        public void Add(string pFromField, string pToField, string pToType, string pValueDefault, string pMask)
        {
            fromField = pFromField;
            toField = pToField;
            toType = pToType;
            valueDefault = pValueDefault;
            mask = pMask;
            _mapping.Add(new MappingFields() {
                fromField = pFromField,
                toField = pToField,
                toType = pToType,
                valueDefault = pValueDefault,
                mask = pMask
            });
        }
    }
}
