namespace Galritec.Model
{
    using System;

    /// <summary>
    /// Redemption made at a store other than the one where the points originated.
    /// </summary>
    public class SaveStoreRedeem
    {
        /// <summary>
        /// idLoja Origem
        /// </summary>
        public Int32 SourceStoreId { get; set; }

        /// <summary>
        /// idLoja Resgate
        /// </summary>
        public Int32 RedeemStoreId { get; set; }

        /// <summary>
        /// Valor do resgate
        /// </summary>
        public decimal Value { get; set; }

        /// <summary>
        /// Pontos resgatados
        /// </summary>
        public decimal Points { get; set; }

        /// <summary>
        /// Data Resgate
        /// </summary>
        public DateTime Date { get; set; }
    }
}
