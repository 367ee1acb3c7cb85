/*
 * Product entry listed by GetOperatorProductResult, with a fixed SalePrice alongside MinimumValue,
 * MaximumValue, StepValue and VariablePrice. Nothing here checks that the minimum lies below the
 * maximum.
 */
namespace Galritec.Model
{
    public class OperatorProduct : GalritecApiResult
    {
        public string Code { get; set; }

        public string ProductName { get; set; }

        public decimal SalePrice { get; set; }

        public int ExpirationDays { get; set; }

        public string ChargeMessage { get; set; }

        public decimal MinimumValue { get; set; }

        public decimal MaximumValue { get; set; }

        public decimal StepValue { get; set; }

        public decimal VariablePrice { get; set; }
    }
}
