/*
 * Holds one customer phone: a type code, country and area codes, the number, an extension and a
 * communication consent flag, each a plain property over a private field.
 */
namespace Galritec.Model
{
    public class ClienteTelefone : GalritecApiResult
    {
        private int _Id;
        private byte _TipoTelefone;
        /// <summary>
        /// Ddi, Ddd and Telefone are strings, so leading zeros are kept where a numeric type would
        /// drop them.
        /// </summary>
        private string _Ddi;
        private string _Ddd;
        private string _Telefone;
        /// <summary>
        /// Ramal has no default and stays null when no extension is set.
        /// </summary>
        private string _Ramal;
        /// <summary>
        /// Consent here applies to this phone entry alone.
        /// </summary>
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
        /// A byte code, so values run from 0 to 255.
        /// </summary>
        public byte TipoTelefone
        {
            get
            {
                return _TipoTelefone;
            }

            set
            {
                _TipoTelefone = value;
            }
        }

        public string Ddi
        {
            get
            {
                return _Ddi;
            }

            set
            {
                _Ddi = value;
            }
        }

        public string Ddd
        {
            get
            {
                return _Ddd;
            }

            set
            {
                _Ddd = value;
            }
        }

        public string Telefone
        {
            get
            {
                return _Telefone;
            }

            set
            {
                _Telefone = value;
            }
        }

        public string Ramal
        {
            get
            {
                return _Ramal;
            }

            set
            {
                _Ramal = value;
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
