/*
 * One discount line of a sale, with a description, reason, amount, name and discount type, each
 * set through SetProperty.
 */
namespace Galritec.Model
{
    public class SaleItemDiscountDetails : GalritecApiResult
    {
        private string _Description;
        public string Description
        {
            get
            {
                return _Description;
            }

            set
            {
                // If the property is renamed, the name string passed here must be changed to
                // match.
                this.SetProperty<string>(ref _Description, value, "Description");
            }
        }

        private string _Reason;
        public string Reason
        {
            get
            {
                return _Reason;
            }

            set
            {
                this.SetProperty<string>(ref _Reason, value, "Reason");
            }
        }

        /// <summary>
        /// Discount is a decimal, and this class does not fix whether it holds an amount or a
        /// percentage.
        /// </summary>
        private decimal _Discount;
        public decimal Discount
        {
            get
            {
                return _Discount;
            }

            set
            {
                this.SetProperty<decimal>(ref _Discount, value, "Discount");
            }
        }

        /// <summary>
        /// Name and Description are separate strings, and no rule ties one to the other.
        /// </summary>
        private string _Name;
        public string Name
        {
            get
            {
                return _Name;
            }

            set
            {
                this.SetProperty<string>(ref _Name, value, "Name");
            }
        }

        /// <summary>
        /// SaleDiscountType defaults to the enum's zero value until it is assigned.
        /// </summary>
        private SaleDiscountTypeEnum _SaleDiscountType;
        public SaleDiscountTypeEnum SaleDiscountType
        {
            get
            {
                return _SaleDiscountType;
            }

            set
            {
                this.SetProperty<SaleDiscountTypeEnum>(ref _SaleDiscountType, value, "SaleDiscountType");
            }
        }
    }
}
