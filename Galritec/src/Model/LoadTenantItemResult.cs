/*
 * Describes one load item under a load tenant. It holds its type, schedule interval, last run
 * time, active flag, direction, and the command text and CommandType used to run it.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Galritec.Model
{
    /// <summary>
    /// Vinculo dos dados a serem carregados
    /// </summary>
    public class LoadTenantItemResult : GalritecApiResult
    {
        public LoadTenantItemResult() : base()
        {
            // Starts the parameter list empty rather than null.
            LoadTenantItemParameter = new List<LoadTenantItemParameterResult>();
        }

        public int Id { get; set; }
        public int LoadTenantId { get; set; }
        public byte LoadTypeId { get; set; }
        public DateTime? LastLoadDateTime { get; set; }
        public int Interval { get; set; }
        public bool Active { get; set; }
        public string CommandText { get; set; }
        /// <summary>
        /// Uses System.Data.CommandType, so a value such as Text or StoredProcedure tells how
        /// CommandText is read.
        /// </summary>
        public CommandType CommandType { get; set; }
        public string DataResult { get; set; }
        public LoadDirectionEnum Direction { get; set; }
        public int TenantId { get; set; }
        public int UserId { get; set; }
        public int LoadGroupTypeId { get; set; }
        public List<LoadTenantItemParameterResult> LoadTenantItemParameter { get; set; }

    }
}
