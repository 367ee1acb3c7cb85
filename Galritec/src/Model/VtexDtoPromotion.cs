using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Galritec.Model
{
    /// <summary>
    /// Promotion in the shape sent to the online store.
    /// </summary>
    public class VtexPromotion : IEcommerceCampaign
    {
        public string Name { get; set; }

        public string Description { get; set; }
       
        /// <summary>
        /// Data Início no Formato ISO 8601  yyyy-MM-ddTHH:mm:ss+03:00
        /// </summary>
        public string BeginDateUtc { get; set; }

        /// <summary>
        /// Data Fim no Formato ISO 8601  yyyy-MM-ddTHH:mm:ss+03:00
        /// </summary>
        public string EndDateUtc { get; set; }

        /// <summary>
        /// Indica se uma promoção está ativa ou não
        /// </summary>
        public bool IsActive { get; set; }

        /// <summary>
        /// Indica se a promoção é cumulativa ou não
        /// </summary>
        public bool ? Cumulative { get; set; }

        /// <summary>
        /// Máximo de vezes que esta promoção pode ser utilizada 
        /// </summary>
        public int ? MaxUsage { get; set; }

        /// <summary>
        /// Máximo de vezes que  uma pessoa pode usar essa promoção durante a vigencia
        /// </summary>
        public int ? MaxUsagePerClient { get; set; }

        /// <summary>
        /// Valor nominal de desconto, pode substituir o curso total do pedido ou de um item substituindo PercentualDiscountValue
        /// </summary>
        public decimal ? NominalDiscountValue { get; set; }

        /// <summary>
        /// Valor mínimo  de compra para poder utilizar a promoção
        /// </summary>
        public decimal ? TotalValueFloor { get; set; }


        /// <summary>
        /// Valor Percentual de desconto da promoção substituindo a Proprieade NominalDiscountValue
        /// </summary>
        public decimal ? PercentualDiscountValue { get; set; }

        /// <summary>
        /// Indica a quantidade mínima de itens para combo que são  dados desconto em outros itens
        /// </summary>
        public int ? MinimumQuantityBuyTogether { get; set; }

        /// <summary>
        /// Qunatidade de itens que recebem o desconto do combo (PROMO COMBO 1 Item)
        /// </summary>
        public int ? QuantityToAffectBuyTogether { get; set; }

        /// <summary>
        /// Indica o valor que pode ser descontado em cima de um produto
        /// </summary>
        public bool ? IsAppliedToMostExpensive { get; set; }

        /// <summary>
        /// Tipo da promoção. dominantes utilizadas destinct_items ou buy_together
        /// </summary>
        public string Type { get; set; }
        
        /// <summary>
        /// Máximo de itens que serão afetados pela promoção combo(PROMO COMBO)
        /// </summary>
        public int ? MaxNumberOfAffectedItems { get; set; }

        /// <summary>
        /// Tells whether Products includes or excludes the listed products.
        /// </summary>
        public bool ProductsAreInclusive { get; set; }

        public List<VtexPromotionProduct> Products { get; set; }

        /// <summary>
        /// Indica quais skus são os itens da sua campanha
        /// </summary>
        public List<VtexPromotionSku> Skus { get; set; }
        
        /// <summary>
        /// Indica se a lista de SKUs selecionados será para todas (true) ou alguma (false) lojas selecionadas no trade policy
        /// </summary>
        public bool SkusAreInclusive { get; set; }
        
        /// <summary>
        /// Indica se o mecanismo de Buy Together per SKU está ativo ou não para a promoção
        /// </summary>
        public bool EnableBuyTogetherPerSku { get; set; }

        /// <summary>
        /// Indica a origem da promoção 
        /// </summary>
        public string UtmSource { get; set; }

        public string UtmCampaign { get; set; }


        /// <summary>
        /// indica Guid da promoção
        /// </summary>
        public Guid? IdCalculatorConfiguration { get; set; }

        /// <summary>
        /// Groups items that share the MaxNumberOfAffectedItems limit.
        /// </summary>
        public string MaxNumberOfAffectedItemsGroupKey { get; set; }

        /// <summary>
        /// Motor de Expressões da Promoção. Pode ser uma Equação (AutomaticQuantityBuyAndPayConfiguration)  ou (VolumeDiscountConfiguration)
        /// </summary>
        public string ClusterOperator { get; set; }

        /// <summary>
        ///   Motor de Expressões da Promoção (VolumeDiscountConfiguration) 
        /// </summary>
        public List<string> ClusterExpressions { get; set; }

        /// <summary>
        /// Coleção com itens da camapnafilterItemCollection APENAS PARA MULTILOJAS
        /// </summary>
        public List<VtexCollections> Collections { get; set; }

        /// <summary>
        /// Indica se a marcação de Coleções da Campanha é inclusiva ou exclusiva da lista Collections 
        /// </summary>
        public bool CollectionsIsInclusive { get; set; }

        /// <summary>
        /// Internal site reference, left out of the JSON sent.
        /// </summary>
        [JsonIgnore]
        public int EcommerceSiteId { get; set; }

        public bool? EcommerceOnly { get; set; }

        /// <summary>
        /// Indica se a marcação dos canais de venda é exclusiva ou inclusiva da lista IdsSalesChannel
        /// </summary>
        public bool? AreSalesChannelIdsExclusive { get; set; }

        /// <summary>
        /// Origin label of the promotion.
        /// </summary>
        public string Origin { get; set; }

        public List<int> IdsSalesChannel { get; set; }

        /// <summary>
        /// Lista de paises que pode ser utilizada a promoção
        /// </summary>
        public List<string> Countries { get; set; }

        /// <summary>
        /// Delivery service ids. IsSlaSelected tells whether they restrict the promotion.
        /// </summary>
        public List<string> SlasIds { get; set; }

        public bool IsSlaSelected { get; set; }

        /// <summary>
        /// Zip-code ranges. Inclusive tells whether a range includes or excludes the listed codes.
        /// </summary>
        public List<VtexDtoZipCodeRange> ZipCodeRanges { get; set; }

        public List<VtexDtoCategory> Categories { get; set; }

        public bool? CategoriesAreInclusive { get; set; }

        /// <summary>
        /// Percentual de desconto da promoção para o caso de regra 1+1
        /// </summary>
        public Decimal? MaximumUnitPriceDiscount { get; set; }

        /// <summary>
        /// Coleção de Produtos do Benefício
        /// </summary>
        public List<VtexCollections> Collections1BuyTogether { get; set; }

        /// <summary>
        /// Gift options of the promotion.
        /// </summary>
        public VtexPromotionSkusGift SkusGift { get; set; }

        /// <summary>
        /// When true, gifts can be multiplied.
        /// </summary>
        public bool? ActivateGiftsMultiplier { get; set; }

        /// <summary>
        /// Shipping discount as an absolute value or as a percentage.
        /// </summary>
        public Decimal? AbsoluteShippingDiscountValue { get; set; }

        public Decimal? PercentualShippingDiscountValue { get; set; }

        public string PriceTableName { get; set; }

        /// <summary>
        /// 1ª LISTA
        /// Indica quais skus são os itens lista 1 da sua campanha
        /// </summary>
        public List<VtexPromotionSku> ListSku1BuyTogether { get; set; }

        /// <summary>
        /// 2ª LISTA
        /// Indica quais skus são os itens lista 2 da sua campanha
        /// </summary>
        public List<VtexPromotionSku> ListSku2BuyTogether { get; set; }


        /// <summary>
        /// Percentage discounts for the items of ListSku1BuyTogether and ListSku2BuyTogether.
        /// </summary>
        public Decimal? PercentualDiscountValueList1 { get; set; }

        public Decimal? PercentualDiscountValueList2 { get; set; }
    }

    /// <summary>
    /// Promocao do Produto
    /// </summary>
    public class VtexPromotionProduct
    {
        /// <summary>
        /// Identificador do Produto
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Nome do Produto
        /// </summary>
        public string Name { get; set; }
    }

    /// <summary>
    /// Promocao do SKU
    /// </summary>
    public class VtexPromotionSku
    {
        /// <summary>
        /// CODIGO DO ITEM NO ERP
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Noem do Item
        /// </summary>
        public string Name { get; set; }
    }

    #region Presente

    /// <summary>
    /// Gift SKU and the quantity granted.
    /// </summary>
    public class VtexPromotionSkuGift
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public int Quantity { get; set; }
    }

    /// <summary>
    /// QuantitySelectable is how many gifts from Gifts the customer may choose.
    /// </summary>
    public class VtexPromotionSkusGift
    {
        public int QuantitySelectable { get; set; }

        public List<VtexPromotionSkuGift> Gifts { get; set; }
    }


    #endregion
}
