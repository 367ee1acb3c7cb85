/*
 * Holds one row of a salesman schedule simulation, each field with a Portuguese caption. A row
 * covers the network, the schedule, the customer with document and phone numbers, the salesman,
 * the store and the message. It also records the schedule item type and the redistribution text.
 */
namespace Galritec.Cloud.Model.Report
{
    public class SalesmanScheduleSimulationViewModel
    {
        [Excel("Nome Tenant",0)]
        public string NameTenant { get; set; }
        [Excel("Agenda",0)]
        public string Surname { get; set; }
        [Excel("CPF",0)]
        public string Document { get; set; }
        [Excel("Nome Cliente",0)]
        public string CustomerName { get; set; }
        [Excel("DDD",0)]
        public string AreaCode { get; set; }
        [Excel("Nº Telefone",0)]
        public string PhoneNumber { get; set; }
        /// <summary>
        /// AreaCode and MobileAreaCode share the caption DDD, so only the number field next to each
        /// tells the phone apart from the mobile.
        /// </summary>
        [Excel("DDD",0)]
        public string MobileAreaCode { get; set; }
        [Excel("Nº Celular",0)]
        public string MobilePhoneNumber { get; set; }
        [Excel("Vendedor",0)]
        public string NameSalesman { get; set; }
        [Excel("Loja",0)]
        public string StoreName { get; set; }
        [Excel("Mensagem",0)]
        public string Message { get; set; }
        [Excel("Tipo da Agenda",0)]
        public string TenantScheduleItemType { get; set; }
        [Excel("Agenda Redistribuída",0)]
        public string ScheduleResdistribution { get; set; }
    }
}
