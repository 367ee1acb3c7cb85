/*
 * List of PaymentTypeResult entries, returned under a single PaymentType property.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Galritec.Model
{
    public class PaymentTypeListResult : GalritecApiResult
    {
        public List<PaymentTypeResult> PaymentType { get; set; }
    }
}
