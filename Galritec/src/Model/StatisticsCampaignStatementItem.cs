/*
 * Item-level counterpart of StatisticsCampaignStatement: the same sale and campaign fields plus an
 * int ItemNumber, without Promocode. The accessors store values directly, with no checks.
 */
using System;

namespace Galritec.Model
{
    public class StatisticsCampaignStatementItem : GalritecApiResult
    {
        private string _StoreCode;
        private string _SaleNumber;
        private DateTime _SaleDateTime;
        /// <summary>
        /// ItemNumber is an int here but a short in AddTailoringOrderItem, so a value such as 40000
        /// fits here but would exceed that type's limit of 32767.
        /// </summary>
        private int _ItemNumber;
        private int _CampaignId;
        private string _CampaignName;
        private string _Nsu;
        private decimal _AdditionalPoints;
        /// <summary>
        /// AdditionalPoints and DiscountValue are decimals, so fractional amounts are allowed.
        /// </summary>
        private decimal _DiscountValue;




        public string StoreCode { get => _StoreCode; set => _StoreCode = value; }
        public string SaleNumber { get => _SaleNumber; set => _SaleNumber = value; }
        public DateTime SaleDateTime { get => _SaleDateTime; set => _SaleDateTime = value; }
        public int ItemNumber { get => _ItemNumber; set => _ItemNumber = value; }
        public int CampaignId { get => _CampaignId; set => _CampaignId = value; }
        public string CampaignName { get => _CampaignName; set => _CampaignName = value; }
        public string Nsu { get => _Nsu; set => _Nsu = value; }
        public decimal AdditionalPoints { get => _AdditionalPoints; set => _AdditionalPoints = value; }
        public decimal DiscountValue { get => _DiscountValue; set => _DiscountValue = value; }
    }
}
