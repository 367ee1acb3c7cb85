using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Galritec.Model
{
    /// <summary>
    /// CampaignTags has no initializer and stays null unless set, and a null EndDate means no end
    /// date is held. DisplayFormat only shapes display through DataAnnotations; Json.NET ignores it
    /// and writes the full timestamp.
    /// </summary>
    public class AvailableCampaign
    {
        /// <summary>
        /// Identificador da oferta
        /// </summary>
        public int CampaignId { get; set; }
        /// <summary>
        /// Nome da oferta
        /// </summary>
        public string CampaignName { get; set; }
        /// <summary>
        /// Categoria da oferta
        /// </summary>
        public string CampaignCategory { get; set; }
        /// <summary>
        /// Detalhe da oferta e periodicidade
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Descrição da oferta com detalhamento do praeco exclusivo
        /// </summary>
        public string CommercialDescription { get; set; }
        /// <summary>
        /// Vigêmcia da Oferta - TB Campaign
        /// </summary>
        [DisplayFormat(DataFormatString = "{0:dd/MM/yyyy}")]
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// URL para exibição da imagem da oferta
        /// </summary>
        public string CampaignPhoto { get; set; }
        /// <summary>
        /// Indica se a oferta eh exclsiva do cliente informado
        /// </summary>
        public bool IsCampaignCustomerExclusive { get; set; }
        /// <summary>
        /// Indica se o cliente ja esta inserido na oferta, caso positivo, nao sera necessario adicionar novamente ao chamar o servico POST/Campaign/AddCustomer
        /// </summary>
        public bool IsCustomerAlreadyInCampaign { get; set; }
        /// <summary>
        /// Tags de campanhas para filtros
        /// </summary>
        public List<string> CampaignTags { get; set; }
    }
}
