/*
 * Holds one network entry of a customer: an id, a byte type code, an address string and a
 * communication consent flag, each behind a plain property over a private field.
 */
namespace Galritec.Model
{
    public class ClienteRede : GalritecApiResult
    {
        private int _Id;
        private byte _TipoRede;
        private string _Endereco;
        private bool _AceitaComunicacao;

        public int Id
        {
            get
            {
                return _Id;
            }

            set
            {
                _Id = value;
            }
        }

        /// <summary>
        /// A byte type code in the range 0 to 255; its values are not defined here.
        /// </summary>
        public byte TipoRede
        {
            get
            {
                return _TipoRede;
            }

            set
            {
                _TipoRede = value;
            }
        }

        public string Endereco
        {
            get
            {
                return _Endereco;
            }

            set
            {
                _Endereco = value;
            }
        }

        public bool AceitaComunicacao
        {
            get
            {
                return _AceitaComunicacao;
            }

            set
            {
                _AceitaComunicacao = value;
            }
        }
    }
}
