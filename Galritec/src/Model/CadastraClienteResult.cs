/*
 * Exposes the inherited Result and Message as Resultado and Mensagem, sharing their storage, and
 * returns an Id, a DataCriacao date and a CustomerInfoId.
 */
using System;

namespace Galritec.Model
{
	public class CadastraClienteResult : GalritecApiResult
	{
        private int _Id;
        private DateTime _DataCriacao;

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

        public int Id
        {
            get { return this._Id; }
            set { this._Id = value; }
        }

        public DateTime DataCriacao
        {
            get { return this._DataCriacao; }
            set { this._DataCriacao = value; }
        }

        /// <summary>
        /// An auto-property kept apart from Id; nothing here sets one from the other.
        /// </summary>
        public int CustomerInfoId { get; set; }
	}
}
