/*
 * Plain data holder for one downloaded customer, made only of settable properties with no logic,
 * so every value is whatever the source supplied or left unset.
 */
using System;

namespace Galritec.Catalog
{
    /// <summary>
    /// One customer of the customer download package (Statistics.json): the Customer.csv columns
    /// plus the store the customer was registered in.
    /// </summary>
    public class CustomerUpdateInfo
    {
        public string Document { get; set; }
        public string StoreName { get; set; }
        public string CustomerName { get; set; }
        public string CustomerDocument2 { get; set; }
        /// <summary>
        /// Nullable, like Gender and MaritalState, so a customer without that value keeps null
        /// rather than a default date or zero.
        /// </summary>
        public DateTime? BirthDate { get; set; }
        public int? Gender { get; set; }
        public int? MaritalState { get; set; }
        public string ZipCode { get; set; }
        public string Address { get; set; }
        public string Number { get; set; }
        public string AdditionalInfo { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string EmailAddress { get; set; }
        public string AreaCode { get; set; }
        public string PhoneNumber { get; set; }
        public string MobilePhoneNumber { get; set; }
        public string Job { get; set; }
    }
}
