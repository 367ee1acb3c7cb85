/*
 * One payment type: Id typed as PaymentTypeEnum, tenant, name, description and an Inactive flag,
 * each entry itself a GalritecApiResult.
 */
using System.ComponentModel.DataAnnotations;
using Galritec.Framework;

namespace Galritec.Model
{
    public class PaymentTypeResult : GalritecApiResult
    {
        public PaymentTypeEnum Id { get; set; }
        public int TenantId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Inactive { get; set; }
    }
}
