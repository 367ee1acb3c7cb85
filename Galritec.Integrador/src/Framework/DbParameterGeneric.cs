using System;
using System.Data;
using System.Data.Common;

namespace Galritec.Integrador.Framework
{
    /// <summary>
    /// DbParameterGeneric 
    /// </summary>
    public class DbParameterGeneric : DbParameter
    {
        /// <summary>
        /// Obtém o parametro passado no comando e informa os dados do parametro
        /// </summary>
        /// <param name="Command"></param>
        /// <param name="type"></param>
        /// <param name="ParameterName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public DbParameter GetParameter(DbCommand Command, DbType type, string ParameterName, object value)
        {
            // The parameter comes from the command's own provider, so it matches the connection
            // type. The name and value are used exactly as given, with no prefix handling.
            DbParameter Parametro = Command.CreateParameter();
            Parametro.DbType = type;
            Parametro.ParameterName = ParameterName;
            Parametro.Value = value;
            return Parametro;
        }

        /// <summary>
        /// Obtém o parametro passado no comando e informa os dados do parametro
        /// </summary>
        /// <param name="Command"></param>
        /// <param name="ParameterName"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public DbParameter GetParameter(DbCommand Command, string ParameterName, object value)
        {
            // This overload always sets DbType.String, rewrites the name to the '@' form and turns
            // textual booleans into 1 or 0.
            DbParameter Parametro = Command.CreateParameter();
            // A null value becomes an empty string, so the database receives '' and not NULL. This
            // also keeps the ToString calls below from failing.
            if (value == null)
                value = "";
            try {
                // The value is logged before and after it is set, so each call writes two tracking
                // log entries with the raw value.
                TrackingLog.SaveLog(String.Format("Inicio=> GetParameter: {0}-{1}", ParameterName, value));
                Parametro.DbType = DbType.String;
                string ParameterFormatted = string.Empty;
                // A ':' prefix is rewritten to '@'. For example ":Codigo" becomes "@Codigo". A
                // name with no '@' gets one prepended, so "Codigo" also becomes "@Codigo".
                ParameterFormatted = ParameterName.Replace(":", "@");
                if (!ParameterFormatted.Contains("@")) ParameterFormatted = "@" + ParameterFormatted;
                Parametro.ParameterName = ParameterFormatted;
                // The check ignores case, so "True", "TRUE" and a boxed bool true all become 1,
                // and the false forms become 0. The DbType stays String, so the provider sends 1
                // or 0 as a string parameter.
                if (value.ToString().ToLower()=="true")
                    Parametro.Value = 1;
                else if (value.ToString().ToLower() == "false")
                    Parametro.Value = 0;
                else    
                    Parametro.Value = value;
                TrackingLog.SaveLog(String.Format("Fim=> GetParameter: {0}-{1}", ParameterName, value));
            }catch(Exception ex)
            {
                // Errors are only logged. The parameter is still returned, possibly with only some
                // of its fields set, and the caller is not told.
                TrackingLog.SaveLog(String.Format("Erro aqui: {0}", ex.GetCompleteExceptionMessage(false) + "\r\n" + ex.StackTrace));
            }
            return Parametro;
        }

        private DbType _dbType = DbType.String;
        private ParameterDirection _direction = ParameterDirection.Input;
        private string _parameterName;
        private int _size;
        private object _value;
        private bool _isNullable;
        private string _sourceColumn;
        private bool _sourceColumnNullMapping;
        private DataRowVersion _sourceVersion = DataRowVersion.Current;

        /// <summary>
        /// Resetar o tipo de objeto
        /// </summary>
        public override DbType DbType
        {
            get
            {
                return _dbType;
            }
            set
            {
                _dbType = value;
            }
        }

        /// <summary>
        /// Reseta a direção
        /// </summary>
        public override ParameterDirection Direction
        {
            get
            {
                return _direction;
            }
            set
            {
                _direction = value;
            }
        }


        /// <summary>
        /// Observar se o parametro é nulo ou não
        /// </summary>
        public override bool IsNullable
        {
            get
            {
                return _isNullable;
            }
            set
            {
                _isNullable = value;
            }
        }

        /// <summary>
        /// Nome do parametro
        /// </summary>
        public override string ParameterName
        {
            get
            {
                return _parameterName;
            }
            set
            {
                _parameterName = value;
            }
        }

        /// <summary>
        /// Tamanho do parametro
        /// </summary>
        public override int Size
        {
            get
            {
                return _size;
            }
            set
            {
                _size = value;
            }
        }

        /// <summary>
        /// Resetar a coluna de origem
        /// </summary>
        public override string SourceColumn
        {
            get
            {
                return _sourceColumn;
            }
            set
            {
                _sourceColumn = value;
            }
        }

        /// <summary>
        /// Resetar o mapea,emto da coluna nula na origem
        /// </summary>
        public override bool SourceColumnNullMapping
        {
            get
            {
                return _sourceColumnNullMapping;
            }
            set
            {
                _sourceColumnNullMapping = value;
            }
        }

        /// <summary>
        /// Resetar a versão da linha
        /// </summary>
        public override DataRowVersion SourceVersion
        {
            get
            {
                return _sourceVersion;
            }
            set
            {
                _sourceVersion = value;
            }
        }

        /// <summary>
        /// Resetar o valor
        /// </summary>
        public override object Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// Resetar o tipo de objeto
        /// </summary>
        public override void ResetDbType()
        {
            _dbType = DbType.String;
        }
    }
}
