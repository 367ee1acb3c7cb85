using System;
using System.Collections.Generic;
using System.Net;

namespace Galritec.Model
{
    /// <summary>
    /// Result of a successful promotion save.
    /// </summary>
    public class VtexSavePromotionSuccess : ISaveEcommerceCampaignSuccess
    {
        public string IdCalculatorConfiguration { get; set; }

        /// <summary>
        /// Read-only alias of IdCalculatorConfiguration, exposed under the shared interface name.
        /// </summary>
        public string EcommerceCampaignId 
        { 
            get => IdCalculatorConfiguration; 
        }
        
        public string Name { get; set; }

        public DateTime LastModified { get; set; }

        public HttpStatusCode Status { get; set; }
    }

    /// <summary>
    /// Objeto com informações de erro ao salvar a campanha
    /// Onde: Title: é o nome da API que retornou o erro
    ///     Type: É o namespace onde esta a exception que gerou o erro
    ///     Request: Os dados que foram enviados quando ocorreu o erro
    ///     Response: os dados que foram recebidos quando ocorreu o erro
    ///     Exception: exception que foi lançada pela aplicação
    /// </summary>
    public class VtexSavePromotionError : ISaveEcommerceCampaignError
    {
        public string Title { get; set; }

        public string Request { get; set; }

        public string Response { get; set; }

        public Exception Exception { get; set; }
        
        public string Type { get; set; }

        /// <summary>
        /// Error messages grouped by key, each key holding one or more messages.
        /// </summary>
        public Dictionary<string, List<string>> Errors { get; set; }

        /// <summary>
        /// HTTP status returned by the save call.
        /// </summary>
        public HttpStatusCode Status { get; set; }
    }
}
