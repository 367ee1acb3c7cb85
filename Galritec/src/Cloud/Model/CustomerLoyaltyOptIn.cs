/*
 * Describes one customer's loyalty-program record as a row for spreadsheet export, with each
 * property tied to a column header by its Excel attribute.
 */
using System;

namespace Galritec.Cloud.Model
{
    public class CustomerLoyaltyOptIn
    {
        [Excel("CPF")]
        public string Document { get; set; }

        [Excel("Nome do cliente")]
        public string CustomerName { get; set; }

        [Excel("Email")]
        public string Email { get; set; }

        [Excel("Nascimento")]
        public DateTime BirthDate { get; set; }

        [Excel("Fidelizado")]
        public bool IsLoyalty { get; set; }

        [Excel("Saldo Atual (R$)")]
        public decimal LoyaltyBalance { get; set; }

        [Excel("Data de Adesão ao Programa")]
        public DateTime OptInDate { get; set; }

        /// <summary>
        /// The dates in this class are non-nullable, so an unset date holds DateTime.MinValue
        /// rather than being empty.
        /// </summary>
        [Excel("Data de saída do programa")]
        public DateTime OptOutDate { get; set; }

        [Excel("Próxima expiração")]
        public DateTime NextExpiredDate { get; set; }

        /// <summary>
        /// Kept as a string, unlike LoyaltyBalance, so whatever text is assigned goes to the column
        /// as it stands.
        /// </summary>
        [Excel("Valor próx. expiração")]
        public string NextExpiredValue { get; set; }

        [Excel("Calçado")]
        public string DetailOne { get; set; }

        [Excel("Cinto")]
        public string Detailtwo { get; set; }

        [Excel("Loja preferida")]
        public string PreferredStore { get; set; }

        [Excel("Loja da última compra")]
        public string LastStore { get; set; }

        [Excel("Loja de origem")]
        public string SourceStore { get; set; }

        [Excel("Programa de Fidelidade")]
        public string ProgramLoyalty { get; set; }



    }
}
