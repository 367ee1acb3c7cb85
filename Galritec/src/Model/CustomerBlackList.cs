/*
 * Holds one blocklist entry for each tenant and import request, with one flag for each channel it
 * blocks, and an Excel-mapped row type for documents that fail validation.
 */
using System;

namespace Galritec.Model
{
    public class CustomerBlackList
    {
        public DateTime TransactionDate { get; set; }
        public String Content { get; set; }
        public bool BlockCampaign { get; set; }
        public bool BlockLoyalty { get; set; }
        public bool BlockBoomerang { get; set; }
        public bool BlockBoomerangSMS { get; set; }
        public bool BlockBoomerangEmail { get; set; }
        public bool BlockBoomerangWhatsApp { get; set; }
        public bool BlockConecta { get; set; }
        public int TenantId { get; set; }
        public int ImportRequestId { get; set; }
    }

    /// <summary>
    /// Document is the only member here, and the Excel attribute gives it the caption text and the
    /// number 0.
    /// </summary>
    public class ErrorBlackList
    {
        [Excel("CPF inválido", 0)]
        public String Document { get; set; }
    }
}
