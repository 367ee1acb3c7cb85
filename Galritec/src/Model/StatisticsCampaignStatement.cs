/*
 * One campaign entry on a sale, keyed by StoreCode, SaleNumber and SaleDateTime, with Nsu,
 * AdditionalPoints, DiscountValue and Promocode. Every accessor is a plain read or write of its
 * private field.
 */
using System;

namespace Galritec.Model
{
    public class StatisticsCampaignStatement : GalritecApiResult
    {
        private string _StoreCode;
        private string _SaleNumber;
        private DateTime _SaleDateTime;
        private int _CampaignId;
        private string _CampaignName;
        /// <summary>
        /// Nsu is kept as a string, so leading zeros survive.
        /// </summary>
        private string _Nsu;
        private decimal _AdditionalPoints;
        private decimal _DiscountValue;
        /// <summary>
        /// Promocode is the field this type has and StatisticsCampaignStatementItem lacks; that
        /// type adds ItemNumber instead.
        /// </summary>
        private string _Promocode;




        public string StoreCode { get => _StoreCode; set => _StoreCode = value; }
        public string SaleNumber { get => _SaleNumber; set => _SaleNumber = value; }
        public DateTime SaleDateTime { get => _SaleDateTime; set => _SaleDateTime = value; }
        public int CampaignId { get => _CampaignId; set => _CampaignId = value; }
        public string CampaignName { get => _CampaignName; set => _CampaignName = value; }
        public string Nsu { get => _Nsu; set => _Nsu = value; }
        public decimal AdditionalPoints { get => _AdditionalPoints; set => _AdditionalPoints = value; }
        public decimal DiscountValue { get => _DiscountValue; set => _DiscountValue = value; }
        public string Promocode { get => _Promocode; set => _Promocode = value; }
    }
}
