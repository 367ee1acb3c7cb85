using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Galritec.Model
{
    /// <summary>
    /// Campaign data used to build an online-store promotion.
    /// </summary>
    public class VtexDtoCampaign : IEcommerceDtoCampaign
    {
        /// <summary>
        /// Indica o nome da campanha
        /// </summary>
        public string Name { set; get; }

        /// <summary>
        /// Indica a descrição da campanha
        /// </summary>
        public string Description { set; get; }

        /// <summary>
        /// Indica a data de início da campanha
        /// </summary>
        [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Date)]
        public DateTime? StartDate { set; get; }

        /// <summary>
        /// Indica a data do fim da campanha
        /// </summary>
        [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Date)]
        public DateTime? EndDate { set; get; }

        /// <summary>
        /// Indica se é um campanha ativa ou inativa
        /// </summary>
        [JsonIgnore]
        public bool ? IsActive
        {
            // Computed against DateTimeBrazil.Now and never serialized. With no dates the campaign
            // is active. With a start and no end it is active once the start has come. With both
            // dates it is active inside the window, ends included. With only an end date every
            // comparison against the null start is false, so it is inactive. For example, a start
            // of 2020-01-01 with no end gives true, and a start one year ahead with no end false.
            get
            {
                var _isActive = false;
                var _dateTimeNow = DateTimeBrazil.Now;

                if (StartDate.IsNullOrEmpty() && EndDate.IsNullOrEmpty())
                {
                    _isActive = true;
                }

                if (!StartDate.IsNullOrEmpty() && EndDate.IsNullOrEmpty() && StartDate <= _dateTimeNow)
                {
                    _isActive = true;
                }

                // Lifted comparisons with a null operand return false, so this branch only fires
                // when both dates are set.
                if (StartDate <= _dateTimeNow && EndDate >= _dateTimeNow)
                {
                    _isActive = true;
                }

                return (bool?)_isActive;
            }
        }

        /// <summary>
        /// Indica se a promoção é exclusiva ou não
        /// </summary>
        public bool ? Exclusive { get; set; }

        /// <summary>
        /// Indica a quantidade máxima de ativações da campanha. 
        /// Caso a campanha seja utilizada a todo momento, este valor deverá ser nulo.
        /// </summary>
        public int? TotalActivationQty { get; set; }

        /// <summary>
        /// Indica a quantidade q cada cliente poderá se beneficiar da campanha. 
        /// Caso a campanha possó ser utilizada infinitas vezes pelo mesmo cliente,este valor deverá ser nulo.
        /// </summary>
        public int? CustomerActivationQty { get; set; }

        /// <summary>
        /// Indica o desconto do benefício em valor absoluto parcial, caso tenha sido configurado porporção de dinheiro para compra.
        /// </summary>
        public decimal ? BenefitDiscountValue { get; set; }

        /// <summary>
        /// Indica se a campanha tem valor mínimo de compra para ser beneficiada. Deverá ser nulo caso regra não se aplique.
        /// </summary>
        public decimal ? MinimumValue { get; set; }

        /// <summary>
        /// Indica o desconto do benefício em porcentual, caso tenha sido configurado porporção de dinheiro para compra.
        /// É comum em operações de padrão Leve e Pague e Compro e Ganho, os descontos são 100%.
        /// </summary>
        public decimal ? BenefitDiscountPercent { get; set; }

        /// <summary>
        /// Indica se a campanha tem quantidade mínimo de produtos da lista de produtos escolhidos para campanha
        /// </summary>
        public decimal? MinimumQty { get; set; }

        /// <summary>
        /// Essa propriedade indica como ocorre beneficio/desconto em cima do produtos.
        /// </summary>
        public BenefitBehaviorEnum BenefitBehavior { get; set; }

        /// <summary>
        /// Indica o tipo da campanha
        /// </summary>
        public CampaignTypeEnum CampaignType { get; set; }
        
        /// <summary>
        /// Todo Leve X Pague Y apenas um produto da operação pode ter o beneficio aplicado
        /// </summary>
        public int? CumulativeCount { get; set; }

        /// <summary>
        /// Esses produtos serão usados para a campanha, estejam em qual posição estiverem.
        /// </summary>
        public List<VtexDtoPromotionProduct> Products { get; set; }
             
        /// <summary>
        /// Indica quais skus são os itens da sua campanha
        /// </summary>
        public List<VtexDtoPromotionSku> Skus { get; set; }

        /// <summary>
        /// 1ª LISTA
        /// Indica quais skus são os itens lista 1 da sua campanha 
        /// </summary>
        public List<VtexDtoPromotionSku> ListSku1BuyTogether { get; set; }

        /// <summary>
        /// 2ª LISTA
        /// Indica quais skus são os itens lista 2 da sua campanha 
        /// </summary>
        public List<VtexDtoPromotionSku> ListSku2BuyTogether { get; set; }

        /// <summary>
        /// Indica a origem da promoção 
        /// UTM Source podem ser marketing, partner, unknown
        /// </summary>
        public string UtmSource { get; set; }

        /// <summary>
        /// Campaign tag sent with UtmSource.
        /// </summary>
        public string UtmCampaign { get; set; }

        /// <summary>
        /// inidica código interno de  promoção
        /// </summary>
        public int EcommerceSiteId { get; set; }

        /// <summary>
        /// Indica a campanha da promoção
        /// </summary>
        public int CampaignId { get; set; }

        /// <summary>
        /// Coleção com itens da camapnafilterItemCollection APENAS PARA MULTILOJAS
        /// </summary>
        public List<VtexCollections> Collections { get; set; }

        /// <summary>
        /// Coleção de regras dd segmentação da campanha
        /// </summary>
        public List<CampaignRuleSegmentation> CampaignRuleSegmentationList { get; set; }

        /// <summary>
        /// Indica se é somente para pedidos efetuados no e-commerce
        /// </summary>
        public bool? EcommerceOnly { get; set; }

        /// <summary>
        /// Indica se a opção de tabela de preço está marcada
        /// </summary>
        public bool? AreSalesChannelIdsExclusive { get; set; }

        /// <summary>
        /// Origin label passed through to the promotion.
        /// </summary>
        public string Origin { get; set; }

        /// <summary>
        /// Indica os canais de venda que poderão usar a campanha APENAS PARA MULTILOJAS
        /// </summary>
        public List<int> IdsSalesChannel { get; set; }

        /// <summary>
        /// Countries where the promotion may be used.
        /// </summary>
        public List<string> Countries { get; set; }

        public List<string> SlasIds { get; set; }

        /// <summary>
        /// Tells whether SlasIds restricts the promotion.
        /// </summary>
        public bool IsSlaSelected { get; set; }

        /// <summary>
        /// Zip-code ranges. Inclusive tells whether a range includes or excludes the listed codes.
        /// </summary>
        public List<VtexDtoZipCodeRange> ZipCodeRanges { get; set; }

        public List<VtexDtoCategory> Categories { get; set; }

        /// <summary>
        /// Tells whether Categories includes or excludes the listed categories.
        /// </summary>
        public bool? CategoriesAreInclusive { get; set; }

        /// <summary>
        /// Quantidade mínima que deve ser comprada do item escolhido no combo (PROMO COMBO) para obter o desconto
        /// </summary>
        public int? MinimumQuantityBuyTogether { get; set; }

        /// <summary>
        /// Indicador de desconto percentual por item ou desconto com valor de tabela (PROMO COMBO)
        /// </summary>
        public Decimal? MaximumUnitPriceDiscount { get; set; }

        /// <summary>
        /// Percentual de desconto da promoção para o caso de regra 1+1
        /// </summary>
        public Decimal? PercentualDiscountValue { get; set; }

        /// <summary>
        /// Coleção de Produtos do Benefício
        /// </summary>
        public List<VtexCollections> Collections1BuyTogether { get; set; }

        /// <summary>
        /// Tipo de restrição do benefício 
        /// </summary>
        public BenefitComboRestriction BenefitComboRestriction { get; set; }

        /// <summary>
        /// Informa se pode haver desconto de cupom nos presentes
        /// </summary>
        public VtexDtoSkusGift SkusGift { get; set; }

        /// <summary>
        /// Habilita a multiplicação de presente
        /// </summary>
        public bool? ActivateGiftsMultiplier { get; set; }

        /// <summary>
        /// Shipping discount, either as an absolute value or as a percentage.
        /// </summary>
        public VtexDtoShippingDiscountBenefit EcommerceShippingDiscountBenefit { get; set; }

        public string PriceTableName { get; set; }

        /// <summary>
        /// Restricts the campaign to loyalty customers when true.
        /// </summary>
        public bool? LoyalCustomerOnly { get; set; }
    }

    /// <summary>
    /// Product named in the campaign, by id and reference.
    /// </summary>
    public class VtexDtoPromotionProduct
    {
        /// <summary>
        /// Indica o id do produto
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Indica o código de referencia de produto
        /// </summary>
        public string ProductRefId { get; set; }

        /// <summary>
        /// Indica o nome do produto
        /// </summary>
        public string ProductName { get; set; }
    }

    /// <summary>
    /// SKU in a campaign list, with optional per-SKU combo quantity and discount.
    /// </summary>
    public class VtexDtoPromotionSku
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public int? ProductId { get; set; }

        public string SkuReferenceCode { get; set; }

        /// <summary>
        /// Store-side identifiers of the same SKU.
        /// </summary>
        public VtexDtoZenratixData ZenratixSkuData { get; set; }

        public string Ean { get; set; }

        public int? MinimumQuantityBuyTogether { get; set; }

        public decimal? PercentualDiscountValueList { get; set; }
    }

    public class VtexDtoZenratixData
        {
            public string Variation1 { get; set; }

            public string Variation2 { get; set; }

            public int BarcodeId { get; set; }

            public int ProductId { get; set; }

            public string Ean { get; set; }
        }
    
    /// <summary>
    /// Customer segment rule that limits who the campaign reaches.
    /// </summary>
    public class CampaignRuleSegmentation
    {
        public int SegmentationId { get; set; }

        /// <summary>
        /// 1: Igual
        /// 2: Diferente
        /// </summary>
        public int Operator { get; set; }

        /// <summary>
        /// Número de votos que um segmento necessitaria ter com operador 2 para ser considerado igual
        /// </summary>
        public int EstimateNumber { get; set; }

        public string SegmentationDescription { get; set; }
    }

    public class VtexCollections
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Zip codes are kept as strings, so leading zeros are preserved.
    /// </summary>
    public class VtexDtoZipCodeRange
    {
        public string ZipCodeFrom { set; get; }
        public string ZipCodeTo { set; get; }
        public bool Inclusive { set; get; }
    }

    public class VtexDtoCategory
    {

        public int Id { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// Gift SKU granted by the campaign, with its quantity.
    /// </summary>
    public class VtexDtoSkuGift
    {
        public int Id { get; set; }

        public int ProductId { get; set; }

        public string SkuVariation { get; set; }
        public string Name { get; set; }

        public int Quantity { get; set; }
    }

    /// <summary>
    /// Gift list. QuantitySelectable is how many gifts the customer may pick.
    /// </summary>
    public class VtexDtoSkusGift
    {
        public int QuantitySelectable { get; set; }
        public List<VtexDtoSkuGift> Gifts { get; set; }
    }

    public class VtexDtoShippingDiscountBenefit
    {
        public decimal? AbsoluteShippingDiscountValue { get; set; }
        public decimal? PercentualShippingDiscountValue { get; set; }
    }
}
