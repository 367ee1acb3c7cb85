/*
 * Plain request object with auto-properties for a product lookup by id, barcode id or barcode
 * text, with quantity, paging and include flags.
 */
using System.ComponentModel.DataAnnotations;

namespace Galritec.Model
{
    public class ProductRequest
    {
        public int? ProductId { get; set; }

        public int? BarcodeId { get; set; }

        public string Barcode { get; set; }

        public decimal Quantity { get; set; }

        /// <summary>
        /// No defaults are set, so Page and NumberLines are sent as zero unless the caller fills
        /// them.
        /// </summary>
        public int Page { get; set; }

        public int NumberLines { get; set; }

        public bool IncludeFiscalTax { get; set; }

        public bool IncludeProductRelation { get; set; }

        public bool IncludeInventoryGrid { get; set; }

        public SaleTypeEnum SaleItemType { get; set; }

    }
}
