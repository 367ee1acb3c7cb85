/*
 * Result carrying the opt-out date; it is non-nullable, so an unset date reads as
 * DateTime.MinValue.
 */
namespace Galritec.Model
{
    using System;

    public class DesfidelizaClienteResult : GalritecApiResult
    {
        public DateTime DataOptOut { get; set; }
    }
}
