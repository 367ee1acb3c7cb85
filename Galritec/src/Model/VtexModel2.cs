/*
 * Plain JSON data classes for orders, order items, customers, payments, settlements and
 * marketplace orders, read and written with Newtonsoft.Json and holding no logic. Objects nest
 * into trees: VtexSubmitOrderResult holds transaction data, orders, an order form and an error;
 * VtexOrderForm holds VtexOrderItem lines; VtexPaymentData and VtexMerchantTransaction hold
 * VtexPayment entries; VtexMarketplaceOrder holds items, client profile, shipping, an open text
 * field and marketing data. Each JSON key comes from the attribute's name when one is given,
 * otherwise from the C# property name exactly as written. Types are shared across payloads, so
 * changing a reused class changes every tree that contains it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Galritec.Model {
    /// <summary>
    /// Line-item shape used by VtexOrderForm.items and by both lists in VtexRegisterOrderChange, so
    /// a change here alters all three payloads. Every property except priceAdjusted carries
    /// NullValueHandling.Ignore. When writing, null strings, objects and lists are left out. When
    /// reading, a JSON null is skipped, and the property keeps its default instead of causing an
    /// error.
    /// </summary>
    public class VtexOrderItem
    {

        /// <summary>
        /// The key is set explicitly here and on the PascalCase properties below. Attributes with
        /// no name, such as the one on uniqueId, emit the C# name unchanged, because the default
        /// contract resolver does not change case.
        /// </summary>
        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public string id { get; set; }

        /// <summary>
        /// Ignore only drops nulls, and a non-nullable int is never null, so an item whose quantity
        /// was never set is still written as 0. A JSON number beyond the Int32 range makes
        /// deserialization fail.
        /// </summary>
        [JsonProperty("quantity", NullValueHandling = NullValueHandling.Ignore)]
        public int Quantity
        {
            get;
            set;
        }

        [JsonProperty("seller", NullValueHandling = NullValueHandling.Ignore)]
        public string Seller
        {
            get;
            set;
        }

        [JsonProperty("price", NullValueHandling = NullValueHandling.Ignore)]
        public int Price
        {
            get;
            set;
        }

        /// <summary>
        /// Ignore covers only a null list. VtexSubmitBundleItem has no attributes, so its own null
        /// members are written or dropped according to the serializer settings.
        /// </summary>
        [JsonProperty("bundleItems", NullValueHandling = NullValueHandling.Ignore)]
        public List<VtexSubmitBundleItem> BundleItems
        {
            get;
            set;
        }
        
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string uniqueId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string productId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string lockId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string refId { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string name { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string skuName { get; set; }

        /// <summary>
        /// An object-typed property receives whatever token arrives: a string, long, double or bool
        /// for a primitive, and a JObject or JArray for a structure. Callers must check the runtime
        /// type before casting.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public object modalType { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public object priceValidUntil { get; set; }

        /// <summary>
        /// Like the other int fields in this class, tax is always written, as 0 when unset, so a
        /// reader cannot tell an unset value from a real zero.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int tax { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int listPrice { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public object manualPrice { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int sellingPrice { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int rewardValue { get; set; }

        /// <summary>
        /// Non-nullable bools such as isGift and handling are always written, as false when unset.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool isGift { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public object preSaleDate { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string productCategoryIds { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public object defaultPicker { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int handlerSequence { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public bool handling { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string imageUrl { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string detailUrl { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string availability { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string measurementUnit { get; set; }

        /// <summary>
        /// Unlike the int money fields, a decimal keeps a fractional JSON number as it is. For
        /// example, 0.5 stays 0.5.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public decimal unitMultiplier { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string ean { get; set; }

        /// <summary>
        /// Indica se preço do produto foi ajustado por ter sido escolhido desconto por algum outro produto da cesta de compra. Não é Enviada para a Vtex.
        /// </summary>
        [JsonIgnore]
        public bool priceAdjusted { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public VtexItemAttachment itemAttachment { get; set; }

        /// <summary>
        /// Each element follows the object-token rule described on modalType, so elements can be
        /// JObjects, strings or numbers.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<object> attachments { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<VtexPriceTag> priceTags { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<object> components { get; set; }

        /// <summary>
        /// The @ is C#'s verbatim-identifier prefix, so both the property name and its JSON key are
        /// params.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<object> @params { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public List<object> offerings { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string sellerSku { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int commission { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public VtexAdditionalInfo additionalInfo { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public object shippingPrice { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public int freightCommission { get; set; }
    }

    /// <summary>
    /// Only the first five properties have attributes. The corporate fields from corporateName
    /// onward have none, so they use their C# names, and their nulls are written or dropped
    /// according to the serializer settings. isCorporate is always written.
    /// </summary>
    public class VtexOrderCustomer
    {

        [JsonProperty("email", NullValueHandling = NullValueHandling.Ignore)]
        public string Email
        {
            get;
            set;
        }

        [JsonProperty("firstName", NullValueHandling = NullValueHandling.Ignore)]
        public string FirstName
        {
            get;
            set;
        }

        [JsonProperty("lastName", NullValueHandling = NullValueHandling.Ignore)]
        public string LastName
        {
            get;
            set;
        }

        [JsonProperty("document", NullValueHandling = NullValueHandling.Ignore)]
        public string Document
        {
            get;
            set;
        }

        [JsonProperty("phone", NullValueHandling = NullValueHandling.Ignore)]
        public string Phone { get; set; }

        public string corporateName { get; set; }

        public string tradeName { get; set; }

        public string corporateDocument { get; set; }

        public string stateInscription { get; set; }

        public string corporatePhone { get; set; }

        public bool isCorporate { get; set; }

        public string userProfileId { get; set; }
    }

    /// <summary>
    /// There are no attributes here, so the keys are id, address and logisticsInfo as spelled, and
    /// nulls follow the serializer settings.
    /// </summary>
    public class VtexOrderShipping
    {

        public string id { get; set; }

        public VtexOrderAddress address { get; set; }

        public List<VtexOrderLogistics> logisticsInfo { get; set; }
    }

    /// <summary>
    /// The attribute names match the property names, so the attributes fix the keys but change
    /// nothing else. There is no NullValueHandling here, so under default settings a null
    /// transactionId or softDescriptor is written as null, and a JSON null for value or
    /// prepareForRecurrency makes deserialization fail.
    /// </summary>
    public class VtexSettlementRequest
    {

        [JsonProperty("value")]
        public int value
        {
            get;
            set;
        }

        [JsonProperty("transactionId")]
        public string transactionId
        {
            get;
            set;
        }

        [JsonProperty("softDescriptor")]
        public string softDescriptor
        {
            get;
            set;
        }

        [JsonProperty("prepareForRecurrency")]
        public bool prepareForRecurrency
        {
            get;
            set;
        }
    }

    /// <summary>
    /// A response missing the status key leaves status at 0, and a JSON null there makes
    /// deserialization fail.
    /// </summary>
    public class VtexAuthorizeResult
    {

        [JsonProperty("token")]
        public string token
        {
            get;
            set;
        }

        [JsonProperty("status")]
        public int status
        {
            get;
            set;
        }
    }

    /// <summary>
    /// The list has no NullValueHandling, so a null Payments is written as "payments": null under
    /// default settings.
    /// </summary>
    public class VtexPaymentData
    {

        [JsonProperty("payments")]
        public List<VtexPayment> Payments
        {
            get;
            set;
        }
    }

    /// <summary>
    /// VtexMerchantTransaction.payments reuses this class, so these attributes apply there too.
    /// Value, ReferenceValue, Installments, InstallmentsInterestRate and InstallmentsValue are ints
    /// and are written as 0 when unset, despite Ignore.
    /// </summary>
    public class VtexPayment
    {

        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public string Id
        {
            get;
            set;
        }

        [JsonProperty("value", NullValueHandling = NullValueHandling.Ignore)]
        public int Value
        {
            get;
            set;
        }

        [JsonProperty("referenceValue", NullValueHandling = NullValueHandling.Ignore)]
        public int ReferenceValue
        {
            get;
            set;
        }

        [JsonProperty("installments", NullValueHandling = NullValueHandling.Ignore)]
        public int Installments
        {
            get;
            set;
        }

        [JsonProperty("paymentSystem", NullValueHandling = NullValueHandling.Ignore)]
        public string PaymentSystem
        {
            get;
            set;
        }

        [JsonProperty("connector", NullValueHandling = NullValueHandling.Ignore)]
        public string Connector
        {
            get;
            set;
        }

        [JsonProperty("connectorResponse", NullValueHandling = NullValueHandling.Ignore)]
        public VtexConnectorResponse ConnectorResponse
        {
            get;
            set;
        }

        [JsonProperty("installmentsInterestRate", NullValueHandling = NullValueHandling.Ignore)]
        public int InstallmentsInterestRate
        {
            get;
            set;
        }

        [JsonProperty("installmentsValue", NullValueHandling = NullValueHandling.Ignore)]
        public int InstallmentsValue
        {
            get;
            set;
        }

        [JsonProperty("giftCardRedemptionCode", NullValueHandling = NullValueHandling.Ignore)]
        public string GiftCardRedemptionCode
        {
            get;
            set;
        }

        /// <summary>
        /// The JSON key is fixed by the attribute, so renaming this property, or changing its
        /// casing, leaves the wire format unchanged.
        /// </summary>
        [JsonProperty("giftCardProvider", NullValueHandling = NullValueHandling.Ignore)]
        public string giftCardProvider
        {
            get;
            set;
        }

        [JsonProperty("giftCardId", NullValueHandling = NullValueHandling.Ignore)]
        public string GiftCardId
        {
            get;
            set;
        }

        [JsonProperty("transaction", NullValueHandling = NullValueHandling.Ignore)]
        public VtexPaymentTransaction Transaction
        {
            get;
            set;
        }
    }

    /// <summary>
    /// With no NullValueHandling, a null Id or MerchantName is written as null under default
    /// settings.
    /// </summary>
    public class VtexPaymentTransaction
    {

        [JsonProperty("id")]
        public string Id
        {
            get;
            set;
        }

        [JsonProperty("merchantName")]
        public string MerchantName
        {
            get;
            set;
        }
    }

    /// <summary>
    /// This is the type used by VtexMarketplaceOrder.OpenTextField. VtexOrderOpenTextField, further
    /// down, maps the same single value key by using its lowercase property name instead of an
    /// attribute.
    /// </summary>
    public class VtexOpenTextField
    {

        [JsonProperty("value")]
        public string Value
        {
            get;
            set;
        }
    }

    public class VtexSubmitBundleItem
    {

        public string id { get; set; }

        public string name { get; set; }

        public int price { get; set; }

        public List<VtexBundleAttachment> attachments { get; set; }
    }

    /// <summary>
    /// itemsRemoved and itemsAdded reuse VtexOrderItem, so the listed items drop their null members
    /// and never send priceAdjusted. The lists themselves have no attribute, and discountValue and
    /// incrementValue are always written, as 0 when unset.
    /// </summary>
    public class VtexRegisterOrderChange
    {

        public string reason { get; set; }

        public int discountValue { get; set; }

        public int incrementValue { get; set; }

        public List<VtexOrderItem> itemsRemoved { get; set; }

        public List<VtexOrderItem> itemsAdded { get; set; }
    }

    /// <summary>
    /// Submit response. It extends GalritecApiResult, so inherited members are serialized alongside
    /// these.
    /// </summary>
    public class VtexSubmitOrderResult : GalritecApiResult
    {

        public VtexTransactionData transactionData { get; set; }

        public List<VtexOrder> orders { get; set; }

        public VtexOrderForm orderForm { get; set; }

        public VtexErrorItem error { get; set; }
    }

    /// <summary>
    /// messages, items, shippingData and totalizers have no NullValueHandling. Null lists are
    /// written as null under default settings, while the nested VtexOrderItem entries still omit
    /// their own nulls.
    /// </summary>
    public class VtexOrderForm
    {

        public int value { get; set; }

        public List<VtexMessage> messages { get; set; }

        public List<VtexOrderItem> items { get; set; }

        public VtexShippingData shippingData { get; set; }

        public List<VtexTotalizer> totalizers { get; set; }
    }

    /// <summary>
    /// Has the same id, name and value shape as VtexOrderTotal, but they are separate types, so one
    /// can change without the other.
    /// </summary>
    public class VtexTotalizer
    {

        public string id { get; set; }

        public string name { get; set; }

        public int value { get; set; }
    }

    public class VtexShippingData
    {

        public List<VtexLogisticsInfo> logisticsInfo { get; set; }
    }

    /// <summary>
    /// fields is a nested object that is null when the message JSON has no fields key.
    /// </summary>
    public class VtexMessage
    {

        public string code { get; set; }

        public string text { get; set; }

        public string status { get; set; }

        public VtexMessageFields fields { get; set; }
    }

    public class VtexMessageFields
    {

        public string id { get; set; }

        public int itemIndex { get; set; }

        public string skuName { get; set; }

        public string name { get; set; }
    }

    public class VtexTransactionData
    {

        public List<VtexMerchantTransaction> merchantTransactions { get; set; }

        public string receiverUri { get; set; }

        public string gatewayCallbackTemplatePath { get; set; }
    }

    /// <summary>
    /// payments reuses VtexPayment, so that class's explicit keys and null omission apply inside
    /// each merchant transaction.
    /// </summary>
    public class VtexMerchantTransaction
    {

        public string id { get; set; }

        public string transactionId { get; set; }

        public string merchantName { get; set; }

        public List<VtexPayment> payments { get; set; }
    }

    public class VtexOrderSeller
    {

        public string id { get; set; }

        public string name { get; set; }

        public string logo { get; set; }
    }

    public class VtexOrderTransaction
    {

        public bool isActive { get; set; }

        public string transactionId { get; set; }

        public List<VtexOrderPayment> payments { get; set; }
    }

    public class VtexOrderPaymentData
    {

        public List<VtexOrderTransaction> transactions { get; set; }
    }

    public class VtexOrderPackageAttachment
    {

        public List<VtexOrderPackage> packages { get; set; }
    }

    /// <summary>
    /// invoiceUrl, invoiceKey and embeddedInvoice are object-typed, so they take any token, as
    /// described for VtexOrderItem.modalType. invoiceValue is an int and reads as 0 when absent.
    /// </summary>
    public class VtexOrderPackage
    {

        public string courier { get; set; }

        public string invoiceNumber { get; set; }

        public int invoiceValue { get; set; }

        public object invoiceUrl { get; set; }

        public string issuanceDate { get; set; }

        public string trackingNumber { get; set; }

        public object invoiceKey { get; set; }

        public string trackingUrl { get; set; }

        public object embeddedInvoice { get; set; }

        public string type { get; set; }
    }

    /// <summary>
    /// There is no attribute, so the key is value, taken straight from the lowercase property name
    /// under the default resolver.
    /// </summary>
    public class VtexOrderOpenTextField
    {

        public string value { get; set; }
    }

    /// <summary>
    /// Every property is a string without attributes, so each key is the property name as spelled,
    /// and missing keys leave null.
    /// </summary>
    public class VtexMarketingData
    {

        public string id { get; set; }

        public string utmSource { get; set; }

        public string utmPartner { get; set; }

        public string utmMedium { get; set; }

        public string utmCampaign { get; set; }

        public string coupon { get; set; }

        public string utmiCampaign { get; set; }

        public string utmipage { get; set; }

        public string utmiPart { get; set; }
    }

    public class VtexOrderTotal
    {

        public string id { get; set; }

        public string name { get; set; }

        public int value { get; set; }
    }


    /// <summary>
    /// Every key is mapped explicitly to camelCase, but nothing sets NullValueHandling. Under
    /// default settings, null members are written as null.
    /// </summary>
    public class VtexMarketplaceOrder
    {
        [JsonProperty("orderId")]
        public string OrderId { get; set; }

        [JsonProperty("followUpEmail")]
        public string FollowUpEmail { get; set; }

        [JsonProperty("marketplaceOrderId")]
        public string MarketplaceOrderId { get; set; }

        [JsonProperty("marketplaceServicesEndpoint")]
        public string MarketplaceServicesEndpoint { get; set; }

        /// <summary>
        /// A JSON null here makes deserialization fail, because int cannot hold null. A missing key
        /// leaves the value at 0.
        /// </summary>
        [JsonProperty("marketplacePaymentValue")]
        public int MarketplacePaymentValue { get; set; }

        [JsonProperty("items")]
        public List<VtexMarketplaceOrderItem> Items { get; set; }

        [JsonProperty("clientProfileData")]
        public VtexMarketplaceClientProfileData ClientProfileData { get; set; }

        [JsonProperty("shippingData")]
        public VtexMarketplaceShippingData ShippingData { get; set; }

        [JsonProperty("openTextField")]
        public VtexOpenTextField OpenTextField { get; set; }

        [JsonProperty("marketingData")]
        public VtexMarketingData MarketingData { get; set; }
    }

    /// <summary>
    /// The same customer fields as in VtexOrderCustomer, with explicit keys, but the corporate
    /// fields are typed as object rather than string.
    /// </summary>
    public class VtexMarketplaceClientProfileData
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("documentType")]
        public string DocumentType { get; set; }

        [JsonProperty("document")]
        public string Document { get; set; }

        [JsonProperty("phone")]
        public string Phone { get; set; }

        /// <summary>
        /// Object-typed, so a string arrives as a string, but an object or array arrives as a
        /// JObject or JArray. Code that casts to string can therefore fail.
        /// </summary>
        [JsonProperty("corporateName")]
        public object CorporateName { get; set; }

        [JsonProperty("tradeName")]
        public object TradeName { get; set; }

        [JsonProperty("corporateDocument")]
        public object CorporateDocument { get; set; }

        [JsonProperty("stateInscription")]
        public object StateInscription { get; set; }

        [JsonProperty("corporatePhone")]
        public object CorporatePhone { get; set; }

        /// <summary>
        /// A JSON null here makes deserialization fail. A missing key leaves the value at false.
        /// </summary>
        [JsonProperty("isCorporate")]
        public bool IsCorporate { get; set; }

        [JsonProperty("userProfileId")]
        public object UserProfileId { get; set; }
    }
}
