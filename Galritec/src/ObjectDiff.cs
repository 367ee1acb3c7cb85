/*
 * Holds one recorded change to a table cell: the table, column and row id, whether it was an
 * insert, update or delete, and its values before and after.
 */
using System;

namespace Galritec.Entities
{
    /// <summary>
    /// DTO representing a change summary
    /// </summary>
    public class ObjectDiff
    {
        public ObjectDiff() { }

        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public int RowId { get; set; }
        public CompareActionEnum Action { get; set; }
        public object OldValue { get; set; }
        public object NewValue { get; set; }

        public enum CompareActionEnum
        {
            Insert,
            Update,
            Delete
        }

    }
}
