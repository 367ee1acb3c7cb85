namespace Galritec.Model
{
    /// <summary>
    /// Campaign rule and benefit lists of ClientCampaign and VtexDtoCampaign; no member of them is read here.
    /// </summary>
    public class ClientCampaignBenefitProduct
    {
    }

    public class ClientCampaignRuleStore
    {
    }

    public class ClientCampaignRuleCustomer
    {
    }

    public class ClientCampaignRuleShoppingCart
    {
    }

    public class ClientCampaignRulePayment
    {
    }

    public class ClientCampaignBenefitScale
    {
    }

    public class ClientCampaignRulePromoCode
    {
    }

    public class ClientCampaignRuleTime
    {
    }

    public class BenefitComboRestriction
    {
    }

    public interface IEcommerceDtoCampaign
    {
    }

    public interface IEcommerceCampaign
    {
    }

    public interface ISaveEcommerceCampaignSuccess
    {
    }

    public interface ISaveEcommerceCampaignError
    {
    }
}
