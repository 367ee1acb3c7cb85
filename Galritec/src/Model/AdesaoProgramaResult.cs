/*
 * Exposes the inherited Result and Message under the names Resultado and Mensagem, so either name
 * reads and writes the same stored value, and adds a DataAdesao date.
 */
using System;

namespace Galritec.Model
{
	public class AdesaoProgramaResult : GalritecApiResult
	{        
        private DateTime _DataAdesao;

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

        public DateTime DataAdesao
        {
            get { return this._DataAdesao; }
            set { this._DataAdesao = value; }
        }
	}
}
