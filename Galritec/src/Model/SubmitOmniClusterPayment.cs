using System;

namespace Galritec.Model
{

    /// <summary>
    /// Pagamentos do Pedido
    /// </summary>
    public class SubmitOmniClusterPayment : GalritecApiResult
    {
        /// <summary>
        /// Valor do Pagamento
        /// </summary>
        public decimal Value { get; set; }

        /// <summary>
        /// Número Seqüencial do Pagamento
        /// </summary>
        public byte PaymentNumber { get; set; }

        /// <summary>
        /// Número de Parcelas
        /// </summary>
        public byte Installments { get; set; }

        /// <summary>
        /// Código do Pagamento (Referência)
        /// </summary>
        public byte PaymentTypeId { get; set; }

        /// <summary>
        /// Descrição do Pagamento
        /// </summary>
        public PaymentTypeEnum PaymentType { get; set; }

        /// <summary>
        /// Data do Pagamento
        /// </summary>
        public DateTime Date { get; set; }

        /// <summary>
        /// Cancelar Pagamento (indicador)
        /// </summary>
        private bool _Cancel { get; set; }
    }
}
