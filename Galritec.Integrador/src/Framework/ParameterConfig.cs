/*
 * Creates system parameters as rows of the PARAMETROS table in the database named by the
 * connection string given to the constructor, and reads their current values back. The
 * parameterless Save walks LstParameter and inserts only names that CheckExistParameter reports as
 * absent, while the list and single-value Save overloads insert directly. Every insert goes
 * through SaveExecute, which stores the given value as both default and current value, adds a
 * fixed set of flags, and swallows database errors. Name lookups trim leading and trailing spaces
 * on both sides. Each method opens and disposes its own connection, so beyond construction no call
 * order is required.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace Galritec.Integrador.Framework
{
    /// <summary>
    /// Classe para criação de parametros do sistema na tabela PARAMETROS
    /// </summary>
    public class ParameterConfig
    {
        /// <summary>
        /// Conexão com o banco de dados
        /// </summary>
        private String _connectionString;

        /// <summary>
        /// Construtor que recebe a conexão com o banco de dados por referência
        /// </summary>
        /// <param name="pConnectionString"></param>
        public ParameterConfig(String pConnectionString)
        {
            // Only the text is kept here. No connection is built until a method runs, so a
            // malformed string shows up at the first CheckExistParameter, ParameterGetValue or
            // SaveExecute call.
            _connectionString = pConnectionString;
        }

        /// <summary>
        /// Descrição dos parametros
        /// </summary>
        public readonly string Ec_Tipo_Pedido_Ecommerce_Desc = "Tipo de pedido do Ecommerce";
        /// <summary>
        /// Readonly per instance and set at construction, these give the description texts for the
        /// e-commerce parameters.
        /// </summary>
        public readonly string Ec_Operacao_Venda_Padrao_Desc = "Tipo de venda padrão";
        public readonly string Ec_Tabela_Padrao_Desc = "Código da Tabela padrão selecionada";
        public readonly string Ec_Vendedor_Padrao_Desc = "Codigo do vendedor padrão";

        /// <summary>
        /// Entries for the parameterless Save to create. It starts empty, and the public setter can
        /// swap in a different list.
        /// </summary>
        private List<ParamameterStructure> _LstParameter = new List<ParamameterStructure>();
        public List<ParamameterStructure> LstParameter { get { return _LstParameter; } set { _LstParameter = value; } }

        /// <summary>
        /// Criar parametros na tabela PARAMETROS
        /// </summary>
        /// <returns></returns>
        public bool Save()
        {
            // Iterates a copy made by ToList, so the loop runs over the entries as they were when
            // it started, even if the list is changed meanwhile.
            foreach (ParamameterStructure parameter in _LstParameter.ToList<ParamameterStructure>())
            {
                // Only absent names are inserted, so repeating Save with the same list creates
                // each row at most once. CheckExistParameter also answers false when its query
                // fails, and in that case the insert is still attempted.
                if (!CheckExistParameter(parameter.Name))
                {
                    SaveExecute(parameter.Name, parameter.Value, parameter.Description, parameter.ParamType);
                }
            }
            // Returned whenever the loop finishes, so it does not show whether any row was
            // actually inserted.
            return true;
        }

        /// <summary>
        /// Criar parametro de configuração
        /// </summary>
        /// <returns></returns>
        public bool Save(List<Tuple<String, String, String, String>> pListParameters)
        {
            // Tuple items map in order to name, value, description and type code. There is no
            // existence check here, so each tuple goes straight to an insert.
            foreach (Tuple<String, String, String, String> tupleParameter in pListParameters)
                SaveExecute(tupleParameter.Item1, tupleParameter.Item2, tupleParameter.Item3, tupleParameter.Item4);
            // True once all tuples have been passed to SaveExecute, whose insert errors do not
            // reach this result.
            return true;
        }

        /// <summary>
        /// Inserts one parameter without checking for an existing row. The type code defaults to C
        /// when omitted.
        /// </summary>
        public bool Save(string pParameterName, string pParameterValue, string pParameterDescription, string pParameterType = "C")
        {
            SaveExecute(pParameterName, pParameterValue, pParameterDescription, pParameterType);
            return true;
        }

        /// <summary>
        /// Verificar se o parametro existe
        /// </summary>
        /// <param name="pParameterName"></param>
        /// <returns></returns>
        public bool CheckExistParameter(String pParameterName)
        {
            bool returnOK = false;
            try
            {
                // Any failure from here on, including a bad connection string, a failed open or a
                // query error, is caught below and reported as false.
                using (DbConnection conn = new DbConnGeneric().GetDbConnection(_connectionString))
                {
                    SqlHelper.OpenConnection(conn);
                    // Guards against OpenConnection leaving the connection closed. This exception
                    // is caught by the method's own handler, so the caller still just gets false.
                    if (conn == null || conn.State != ConnectionState.Open)
                        throw new Exception("Conexao fechada");
                    // The CASE turns the row count into 1 or 0, so ExecuteScalar yields a single
                    // int even when several rows match. NOLOCK reads without waiting for other
                    // transactions' locks. Because both sides are trimmed, a stored ' ABC '
                    // matches a requested 'ABC'.
                    string strSql = " SELECT Case When Count(1) > 0 Then 1 Else 0 End   FROM PARAMETROS(NOLOCK) WHERE Ltrim(RTrim(PARAMETRO)) = Ltrim(RTrim(@ParameterName)) ";
                    using (DbCommand command = conn.CreateCommand())
                    {
                        command.CommandTimeout = 30;
                        command.CommandText = strSql;
                        // Built through DbParameterGeneric.GetParameter, which sends the value as
                        // a string, turns a null name into an empty string, and maps the texts
                        // true and false, in any letter case, to 1 and 0.
                        command.Parameters.Add(new DbParameterGeneric().GetParameter(command, "@ParameterName", pParameterName));
                        object returnobj = command.ExecuteScalar();
                        // The CASE produces an int, which matches the unboxing cast; 1 means at
                        // least one matching row exists.
                        returnOK = ((int)returnobj == 1) ? true : false;
                    }
                }
            }
            catch (Exception ex)
            {
                // The message is kept only in a local variable, so the caller cannot tell a failed
                // query apart from a parameter that does not exist.
                string strError = ex.Message;
                returnOK = false;
                return returnOK;
            }
            return returnOK;
        }

        /// <summary>
        /// Obter o valor do parametro
        /// </summary>
        /// <param name="pParameterName"></param>
        /// <returns></returns>
        public String ParameterGetValue(String pParameterName)
        {
            string ParameterValue = string.Empty;
            // Unlike CheckExistParameter, nothing in this method catches exceptions: a bad
            // connection string, a failed open or a query error reaches the caller.
            using (DbConnection conn = new DbConnGeneric().GetDbConnection(_connectionString))
            {
                SqlHelper.OpenConnection(conn);
                if (conn == null || conn.State != ConnectionState.Open)
                    throw new Exception("Conexao fechada");
                string strSql = " SELECT  VALOR_ATUAL FROM PARAMETROS(NOLOCK) WHERE Ltrim(RTrim(PARAMETRO)) = Ltrim(RTrim(@ParameterName))";
                using (DbCommand command = conn.CreateCommand())
                {
                    command.CommandTimeout = 30;
                    command.CommandText = strSql;
                    // Created directly with no DbType set, so the provider infers the type from
                    // the string value.
                    DbParameter ParameterOK = command.CreateParameter();
                    ParameterOK.ParameterName = "@ParameterName";
                    ParameterOK.Value = pParameterName;
                    command.Parameters.Add(ParameterOK);
                    // With CloseConnection, closing the reader also closes the connection, and the
                    // outer using disposes the connection when the block ends either way.
                    DbDataReader dataReader = command.ExecuteReader(CommandBehavior.CloseConnection);
                    // Only the first row is read, and the query has no ORDER BY to decide which
                    // row that is when several trimmed names match. No row leaves the result as an
                    // empty string.
                    if (dataReader.Read())
                        ParameterValue = dataReader.GetString(0);
                    else
                        ParameterValue = string.Empty;
                }
            }

            return ParameterValue;
        }

        /// <summary>
        /// Salvar o parametro permitindo alteração principalmente na loja pela 
        /// integração de geraleis
        /// </summary>
        protected void SaveExecute(string pParameterName, string pParameterValue, string pParameterDescription, string pParameterType = "C")
        {
            // Builds a SqlConnection directly rather than through DbConnGeneric. The constructor
            // and OpenConnection run outside the try below, so their exceptions reach the caller.
            using (SqlConnection conn = new SqlConnection(_connectionString))
            {
                SqlHelper.OpenConnection(conn);
                // A connection that did not open makes the method return quietly, with no row
                // written and no error raised.
                if (conn == null || conn.State != ConnectionState.Open)
                    return;

                using (SqlCommand SqlCommandInsert = conn.CreateCommand())
                {
                    // PENULT_ATUALIZACAO is filled by the server's GetDate() inside the statement,
                    // while every other column takes a parameter added below.
                    string insertParameter = @"                              
                                              INSERT INTO PARAMETROS (  PARAMETRO,
								                                        PENULT_ATUALIZACAO,
								                                        VALOR_DEFAULT,
								                                        ULT_ATUALIZACAO,
								                                        VALOR_ATUAL,
								                                        DESC_PARAMETRO,
								                                        TIPO_DADO,
								                                        RANGE_VALOR_ATUAL,
								                                        [GLOBAL],
								                                        NOTA_PROGRAMADOR,
								                                        ESCOPO,
								                                        POR_USUARIO_OK,
								                                        PERMITE_POR_EMPRESA,
								                                        ENVIA_PARA_LOJA,
								                                        PERMITE_POR_LOJA,
								                                        PERMITE_POR_TERMINAL,
								                                        PERMITE_ALTERAR_NA_LOJA,
								                                        PERMITE_ALTERAR_NO_TERMINAL,
								                                        ENVIA_PARA_REPRESENTANTE,
								                                        PERMITE_POR_REPRESENTANTE,
								                                        PERMITE_ALTERAR_NO_REPRESENTANTE
								                                      
						                                            )
						                                        VALUES 
							                                        (	
								                                        @PARAMETERNAME,
								                                        GetDate(),
								                                        @VALOR_DEFAULT,
								                                        @ULT_ATUALIZACAO,
								                                        @ParameterValue,
								                                        @DESC_PARAMETRO,
								                                        @TIPO_DADO,
								                                        @RANGE_VALOR_ATUAL,
								                                        @GLOBAL,
								                                        @NOTA_PROGRAMADOR,
								                                        @ESCOPO,
								                                        @POR_USUARIO_OK,
								                                        @PERMITE_POR_EMPRESA,
								                                        @ENVIA_PARA_LOJA,
								                                        @PERMITE_POR_LOJA,
								                                        @PERMITE_POR_TERMINAL,
								                                        @PERMITE_ALTERAR_NA_LOJA,
								                                        @PERMITE_ALTERAR_NO_TERMINAL,
								                                        @ENVIA_PARA_REPRESENTANTE,
								                                        @PERMITE_POR_REPRESENTANTE,
								                                        @PERMITE_ALTERAR_NO_REPRESENTANTE
								                                       
						                                            )                           ";

                    try
                    {
                        SqlCommandInsert.CommandTimeout = 30;
                        SqlCommandInsert.CommandType = CommandType.Text;
                        SqlCommandInsert.CommandText = insertParameter;

                        SqlCommandInsert.Parameters.AddWithValue("@ParameterValue", pParameterValue);
                        SqlCommandInsert.Parameters.AddWithValue("@ParameterName", pParameterName);
                        SqlCommandInsert.Parameters.AddWithValue("@PENULT_ATUALIZACAO", DateTimeBrazil.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        // The given value is used for VALOR_DEFAULT as well as for the current
                        // value, so a new row starts with its current value equal to its default.
                        SqlCommandInsert.Parameters.AddWithValue("@VALOR_DEFAULT", pParameterValue);
                        // The local time from DateTimeBrazil, sent as text in the yyyy-MM-dd
                        // HH:mm:ss pattern rather than as a date type.
                        SqlCommandInsert.Parameters.AddWithValue("@ULT_ATUALIZACAO", DateTimeBrazil.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        SqlCommandInsert.Parameters.AddWithValue("@VALOR_ATUAL", pParameterValue);
                        SqlCommandInsert.Parameters.AddWithValue("@DESC_PARAMETRO", pParameterDescription);
                        // Type code supplied by the caller, which is C unless another value was
                        // passed.
                        SqlCommandInsert.Parameters.AddWithValue("@TIPO_DADO", pParameterType);
                        SqlCommandInsert.Parameters.AddWithValue("@RANGE_VALOR_ATUAL", string.Empty);
                        // The same flags are set on every inserted row: 1 for GLOBAL,
                        // ENVIA_PARA_LOJA and the store and terminal PERMITE columns, and 0 for
                        // ESCOPO, POR_USUARIO_OK, PERMITE_POR_EMPRESA and the representative
                        // columns.
                        SqlCommandInsert.Parameters.AddWithValue("@GLOBAL", 1);
                        SqlCommandInsert.Parameters.AddWithValue("@NOTA_PROGRAMADOR", "Parâmetro gravado na tabela automaticamente");
                        SqlCommandInsert.Parameters.AddWithValue("@ESCOPO", 0);
                        SqlCommandInsert.Parameters.AddWithValue("@POR_USUARIO_OK", 0);
                        SqlCommandInsert.Parameters.AddWithValue("@PERMITE_POR_EMPRESA", 0);
                        SqlCommandInsert.Parameters.AddWithValue("@ENVIA_PARA_LOJA", 1);
                        SqlCommandInsert.Parameters.AddWithValue("@PERMITE_POR_LOJA", 1);
                        SqlCommandInsert.Parameters.AddWithValue("@PERMITE_POR_TERMINAL", 1);
                        SqlCommandInsert.Parameters.AddWithValue("@PERMITE_ALTERAR_NA_LOJA", 1);
                        SqlCommandInsert.Parameters.AddWithValue("@PERMITE_ALTERAR_NO_TERMINAL", 1);
                        SqlCommandInsert.Parameters.AddWithValue("@ENVIA_PARA_REPRESENTANTE", 0);
                        SqlCommandInsert.Parameters.AddWithValue("@PERMITE_POR_REPRESENTANTE", 0);
                        SqlCommandInsert.Parameters.AddWithValue("@PERMITE_ALTERAR_NO_REPRESENTANTE", 0);
                        // An INSERT returns no result set, so ExecuteScalar gives null here. Only
                        // the insert itself matters.
                        object returnobj = SqlCommandInsert.ExecuteScalar();
                    }
                    catch (Exception ex)
                    {
                        // Any insert error is swallowed here. The caller gets no signal, and the
                        // Save overloads still return true.
                        string strError = ex.Message;
                    }
                }
            }
        }
    }
}
