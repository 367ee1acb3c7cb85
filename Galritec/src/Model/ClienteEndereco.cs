/*
 * Holds one customer address: postal fields as strings, optional coordinates, a communication
 * consent flag and a name for the address. Each public property reads and writes only its own
 * private field, without checks or conversion.
 */
namespace Galritec.Model
{
    public class ClienteEndereco : GalritecApiResult
    {
        /// <summary>
        /// Defaults to 0 when not assigned.
        /// </summary>
        private int _Id;
        /// <summary>
        /// A string, so leading zeros and formatting characters are kept as given.
        /// </summary>
        private string _Cep;
        private string _Logradouro;
        /// <summary>
        /// A string, so house numbers that contain letters also fit.
        /// </summary>
        private string _Numero;
        private string _Complemento;
        private string _Bairro;
        private string _Cidade;
        /// <summary>
        /// Uf and Pais are free strings with no length or code check.
        /// </summary>
        private string _Uf;
        private string _Pais;
        /// <summary>
        /// Nullable, so a missing coordinate stays null and is not confused with 0.0, which is a
        /// real latitude.
        /// </summary>
        private double? _Latitude;
        private double? _Longitude;
        /// <summary>
        /// Consent is kept per address, separate from the flags on ClienteTelefone and ClienteRede.
        /// </summary>
        private bool _AceitaComunicacao;
        private string _AddressName;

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

        public string Cep
        {
            get
            {
                return _Cep;
            }

            set
            {
                _Cep = value;
            }
        }

        public string Logradouro
        {
            get
            {
                return _Logradouro;
            }

            set
            {
                _Logradouro = value;
            }
        }

        public string Numero
        {
            get
            {
                return _Numero;
            }

            set
            {
                _Numero = value;
            }
        }

        public string Complemento
        {
            get
            {
                return _Complemento;
            }

            set
            {
                _Complemento = value;
            }
        }

        public string Bairro
        {
            get
            {
                return _Bairro;
            }

            set
            {
                _Bairro = value;
            }
        }

        public string Cidade
        {
            get
            {
                return _Cidade;
            }

            set
            {
                _Cidade = value;
            }
        }

        public string Uf
        {
            get
            {
                return _Uf;
            }

            set
            {
                _Uf = value;
            }
        }

        public string Pais
        {
            get
            {
                return _Pais;
            }

            set
            {
                _Pais = value;
            }
        }

        public double? Latitude
        {
            get
            {
                return _Latitude;
            }

            set
            {
                _Latitude = value;
            }
        }

        /// <summary>
        /// Latitude and Longitude are set independently, so one can be null while the other has a
        /// value.
        /// </summary>
        public double? Longitude
        {
            get
            {
                return _Longitude;
            }

            set
            {
                _Longitude = value;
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

        /// <summary>
        /// AddressName is independent of the postal fields, and no value is built from them.
        /// </summary>
        public string AddressName
        {
            get
            {
                return _AddressName;
            }
            set
            {
                _AddressName = value;
            }
        }

    }
}
