/*
 * Carries the answer to a campaign query: activated, conflicting and gift campaigns, registration
 * fields, counts and diagnostics. Resultado and Mensagem are aliases of the base Result and
 * Message.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Galritec.Model
{
    public class ConsultaCampanhaResult : GalritecApiResult
    {
        /// <summary>
        /// Starts as an empty string, so it is not null unless set to null.
        /// </summary>
        public string Nsu { get; set; } = "";

        public ConsultaCampanhaResult()
        {
            this.CampanhasAtivadas = new List<CampanhaAtivada>();
            this.CampanhasConflito = new List<CampanhaAtivada>();
            this.CampanhasBrindeAdicionar = new List<CampanhaAtivada>();
            this.CamposCadastro = new List<CampanhaCampoCadastro>();
        }

        public bool Resultado
        {
            get { return this.Result; }
            set { this.Result = value; }
        }

        public string Mensagem
        {
            get { return this.Message; }
            set { this.Message = value; }
        }
        
        /// <summary>
        /// These counts are plain values set apart from the lists, and nothing here keeps them in
        /// step.
        /// </summary>
        public int QtdeCampanhasAtivadas { get; set; }
        public int QtdeCampanhasPromocode { get; set; }
        public int QtdeCampanhasConflito { get; set; }
        public int QtdeCampanhasBrindeAdicionar { get; set; }

        public decimal TotalDesconto { get; set; }

        public string ValidaCampanhaErro { get; set; }

        public string Log { get; set; }

        public bool AtivacaoOffline { get; set; }

        public List<CampanhaAtivada> CampanhasAtivadas { get; set; }
        public List<CampanhaAtivada> CampanhasConflito { get; set; }
        public List<CampanhaAtivada> CampanhasBrindeAdicionar { get; set; }
        public List<CampanhaCampoCadastro> CamposCadastro { get; set; }

        /// <summary>
        /// Appends only when the two ids match. With ids 7 and 7 and message x, the text gains x
        /// followed by Environment.NewLine. A null ValidaCampanhaErro is treated as empty by +=, so
        /// the first call yields just that line.
        /// </summary>
        public void SetDiscardError(int campaignId, int idValidaCampanha, string errorMsg)
        {
            if (campaignId == idValidaCampanha)
            {
                this.ValidaCampanhaErro += $"{errorMsg}{Environment.NewLine}";
            }
        }
    }
}
