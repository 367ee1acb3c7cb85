/*
 * Declares a request type identical in shape to DiscountModel, adding no members.
 */
using System.ComponentModel.DataAnnotations;

namespace Galritec.Model
{
    public class SaleDiscountRequest : DiscountModel
    {
    }
}
