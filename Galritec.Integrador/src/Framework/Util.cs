using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace Galritec.Integrador.Framework
{
    public static class Util
    {
        /// <summary>
        /// One column per public property of T (plus those of baseLevels base classes, base first)
        /// and one row per item; null values become DBNull.
        /// </summary>
        public static DataTable ConvertToDataTable<T>(List<T> list, int baseLevels = 0)
        {
            var properties = new List<PropertyInfo>();
            var type = typeof(T);
            for (var level = 0; level <= baseLevels && type != null; level++, type = type.BaseType)
                properties.InsertRange(0, type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly));

            var table = new DataTable(typeof(T).Name);
            foreach (var property in properties)
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            foreach (var item in list)
                table.Rows.Add(properties.Select(it => it.GetValue(item) ?? DBNull.Value).ToArray());
            return table;
        }
    }
}
