/*
 * Reads integration definitions from a SQL Server database, queries each source table or stored
 * procedure, and turns the result rows into a line-based script for a SQLite or SQL Server target.
 * In that script, cmt=>, cmd=>, param=> and exec=> prefixes mark a label, a command text, one
 * parameter value and an execution. The GetScriptSQLite, GetScriptSQLServer and GetScriptSQL
 * overloads set shared instance fields and then hand off to the main GetScriptSQL iterator. That
 * iterator reloads MappingFields for each table and formats values through FieldValue.
 * ExecuteCommandSQLFile replays such a script against a DbConnection, optionally inside one
 * transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Galritec.Framework.DataIntegration;

namespace Galritec.Framework.DataIntegration
{
    public class DataIntegration : BaseIntegration
    {
        private int? _IdIntegration { get; set; }
        /// <summary>
        /// Collects messages about empty mappings, failed source queries and failed conversions.
        /// GetScriptSQL replaces it with a new list when enumeration starts, so read it after the
        /// enumeration has finished.
        /// </summary>
        public IList<string> ListError { get; set; }
        /// <summary>
        /// Decides whether a drop-and-create script for a # temporary table is emitted before a
        /// table's inserts. The main GetScriptSQL overload forces it to No for SQLite.
        /// </summary>
        private GenerateScriptTableTemporary _isGenerateTableTemporary;
        /// <summary>
        /// Caller-supplied parameters; CreateParameters picks from them for each integration table
        /// according to its Parameters column.
        /// </summary>
        private SqlParameter[] _parameters;
        /// <summary>
        /// Line prefixes of the generated script. cmd=&gt; starts a new command, param=&gt; sets
        /// one parameter as name=value, and exec=&gt; runs the current command. cmt=&gt; stores a
        /// label that becomes the exception message if the next execution fails.
        /// </summary>
        private readonly string _prefixCmd = "cmd=>";
        private readonly string _prefixParam = "param=>";
        private readonly string _prefixExecute = "exec=>";
        private readonly string _prefixCmt = "cmt=>";

        /// <summary>
        /// Field map of the integration table currently being processed. It is cleared and refilled
        /// for each table row, so FieldValue and the insert builders only see that table's fields.
        /// </summary>
        protected MappingFields MappingFields;
        /// <summary>
        /// Target database kind. It selects INSERT OR REPLACE for SQLite, the param=&gt; fallback
        /// value and the decimal comma handling in FieldValue.
        /// </summary>
        protected TypeIntegrationDatabase _typeIntegrationDatabase;

        /// <summary>
        /// When non-empty, this query replaces the default IntegrationTable query. The
        /// three-argument GetScriptSQL overload does not reset it, so a value set by an earlier
        /// overload call stays in effect.
        /// </summary>
        private string _isCommandSqlCustom = string.Empty;
        private DataTable _tbFields = new DataTable();

        /// <summary>
        /// Its signature matches the path-based ExecuteCommandSQLFile overload.
        /// </summary>
        public delegate void ProcessServiceDelegate(DbConnection pConnection, bool isTransaction, string pPathFile);

        public DataIntegration()
        {
            new DataIntegrationResult();
        }

        /// <summary>
        /// Builds one INSERT with the row's values inlined. Each mapped field is read from
        /// pLineDataRow by fromField, or null when that column is absent, and formatted by
        /// FieldValue. Target names are wrapped in single quotes, and SQLite gets INSERT OR
        /// REPLACE. Example: fields a-&gt;x and b-&gt;y of type System.Int32 with values 1 and 2
        /// into table T give INSERT INTO T ( 'x', 'y' ) VALUES ( 1, 2 ) ;
        /// </summary>
        private string CreateRowScript(DataRow pInfoDataMapping, DataRow pLineDataRow)
        {
            var lstFieldsValues = new List<dynamic>();
            // An empty mapping only records an error; the statement is still built, with empty
            // column and value lists.
            if (!MappingFields.ListFields.ToList().Any())
            {
                ListError.Add(string.Format("Não existe campos definidos para De tabela : {0} Para:{1} {2} ", pInfoDataMapping["NameFrom"].ToString(), pInfoDataMapping["TableNameTo"].ToString(), Environment.NewLine));
            }

            foreach (var _field in MappingFields.ListFields.ToList())
            {
                try
                {
                    // An exception from FieldValue is swallowed here, and that field then
                    // contributes no value.
                    if (pLineDataRow.Table.Columns.IndexOf(_field.fromField) != -1)
                        lstFieldsValues.Add(FieldValue(_field.toType, pLineDataRow[_field.fromField], _field));
                    else
                        lstFieldsValues.Add(FieldValue(_field.toType, null, _field));
                }
                catch { }
            }

            var FieldValues = string.Join(", ", lstFieldsValues);
            var lstMapping = MappingFields.ListFields.ToList().Clone();

            // The quotes are applied to the items returned by Clone, not to
            // MappingFields.ListFields directly.
            lstMapping.ToList().ForEach(p => p.toField = string.Format("'{0}'", p.toField));
            var lstFieldsToScript = lstMapping.ToList().Select(p => p.toField).ToList();

            var FieldTo = string.Join(", ", lstFieldsToScript);

            var CmdSQlInsertScript = string.Empty;

            if (_typeIntegrationDatabase == TypeIntegrationDatabase.SQlite)
                CmdSQlInsertScript = @"INSERT OR REPLACE INTO {0} ( {1} ) VALUES ( {2} ) ;";
            else
                CmdSQlInsertScript = @"INSERT INTO {0} ( {1} ) VALUES ( {2} ) ;";

            return string.Format(CmdSQlInsertScript, pInfoDataMapping["TableNameTo"], FieldTo, FieldValues);
        }

        /// <summary>
        /// The temporary-table choice set here is overwritten with No by the main overload, because
        /// the target is SQLite.
        /// </summary>
        public IEnumerable<string> GetScriptSQLite(IntegrationType pIntegrationType, GenerateScriptTableTemporary pIsGenerateTableTemporary, params SqlParameter[] pParameters)
        {
            TypeIntegrationDatabase typeIntegrationDatabase = TypeIntegrationDatabase.SQlite;
            this._isGenerateTableTemporary = pIsGenerateTableTemporary;
            return GetScriptSQL(pTypeIntegrationDatabase: typeIntegrationDatabase, pIntegrationType: pIntegrationType, pParameters: pParameters);
        }

        /// <summary>
        /// For SQL Server, the temporary-table choice set here is kept by the main overload.
        /// </summary>
        public IEnumerable<string> GetScriptSQLServer(IntegrationType pIntegrationType, GenerateScriptTableTemporary pIsGenerateTableTemporary, params SqlParameter[] pParameters)
        {
            TypeIntegrationDatabase typeIntegrationDatabase = TypeIntegrationDatabase.SQLServer;
            this._isGenerateTableTemporary = pIsGenerateTableTemporary;
            return GetScriptSQL(pTypeIntegrationDatabase: typeIntegrationDatabase, pIntegrationType: pIntegrationType, pParameters: pParameters);
        }

        /// <summary>
        /// Builds the columns from the reader's schema table, one per distinct ColumnName, copying
        /// IsUnique, AllowDBNull and IsReadOnly. Duplicate names are skipped. No DataType is set,
        /// so the columns keep DataColumn's default string type. Rows are then copied by ordinal
        /// position for as many ordinals as dt has columns.
        /// </summary>
        public DataTable ConvertDataTable(DbDataReader reader)
        {
            var tbResult = reader.GetSchemaTable();
            DataTable dt = new DataTable();
            foreach (DataRow row in tbResult.Rows)
            {
                if (!dt.Columns.Contains(row["ColumnName"].ToString()))
                {
                    DataColumn column = new DataColumn
                    {
                        ColumnName = row["ColumnName"].ToString(),
                        Unique = Convert.ToBoolean(row["IsUnique"]),
                        AllowDBNull = Convert.ToBoolean(row["AllowDBNull"]),
                        ReadOnly = Convert.ToBoolean(row["IsReadOnly"])
                    };
                    dt.Columns.Add(column);
                }
            }
            while (reader.Read())
            {
                DataRow row = dt.NewRow();
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    row[i] = reader.GetValue(i);
                }
                dt.Rows.Add(row);
            }
            return dt;
        }

        /// <summary>
        /// Produces a cmt=&gt; line that shows a row as an INSERT with its values inlined.
        /// ExecuteCommandSQLFile keeps this line as the label for the next exec=&gt;, so a failed
        /// insert reports the row's values. Values are taken from pValues by position. Decimal and
        /// DateTime values are wrapped in single quotes, strings are written as they are, and nulls
        /// become ''.
        /// </summary>
        private string GetCommandInsertManualToScript(string pTableName, MappingFields pMapping, List<dynamic> pValues)
        {
            var FieldValues = string.Empty;
            var lstFieldsValuesTo = new List<dynamic>();
            var lstFieldsToScript = pMapping.ListFields.Select(p => p.toField).ToList();

            try
            {
                var index = 0;
                foreach (var _field in pMapping.ListFields.ToList())
                {
                    try
                    {
                        dynamic _newvalue = null;

                        // Fields beyond the end of pValues get a fallback chosen by toType: a
                        // space character for string and DateTime, 0 for short, int and long. Any
                        // other type gets null, which then falls back to valueDefault or an empty
                        // string.
                        if (index >= pValues.Count)
                        {
                            if (Type.GetType(_field.toType) == typeof(string))
                                _newvalue = ' ';
                            else if (Type.GetType(_field.toType) == typeof(short)
                                || Type.GetType(_field.toType) == typeof(int) || Type.GetType(_field.toType) == typeof(long))
                            {
                                _newvalue = 0;
                            }
                            else if (Type.GetType(_field.toType) == typeof(DateTime))
                            {
                                _newvalue = ' ';
                            }
                        }
                        else
                            _newvalue = pValues[index];

                        // This default is only used when _newvalue is null.
                        var value = string.IsNullOrEmpty(_field.valueDefault) ? string.Empty : _field.valueDefault;

                        var result = _newvalue != null ? _newvalue : value;

                        // Example: toType System.Decimal with value 12.5 becomes '12.5' in the
                        // listed values.
                        if (Type.GetType(_field.toType) == typeof(decimal))
                            result = string.Format("'{0}'", result);
                        else if (Type.GetType(_field.toType) == typeof(DateTime))
                        {
                            if (result == null)
                                result = string.Format("{0}", null);
                            else
                                result = string.Format("'{0}'", result);

                        }
                        else if (Type.GetType(_field.toType) == typeof(string))
                        {
                            if (result == null)
                                result = string.Format("{0}", null);
                            else
                                result = string.Format("{0}", result);
                        }

                        if (result == null)
                            lstFieldsValuesTo.Add("''");
                        else
                            lstFieldsValuesTo.Add(result);

                        // The index advances only for fields that finish without an exception.
                        index += 1;
                    }
                    catch
                    {
                    }
                }
            }
            catch
            {
            }


            // Because the whole line starts with cmt=>, the replay never executes it; it only
            // serves as a label.
            return string.Format("{0}INSERT INTO {1} ({2}) values ({3}) ", _prefixCmt, pTableName, string.Join(", ", lstFieldsToScript), string.Join(", ", lstFieldsValuesTo));
        }

        /// <summary>
        /// Stores the custom query and the temporary-table choice, then delegates; an empty
        /// pIsCommandSqlCustom falls back to the default query.
        /// </summary>
        public IEnumerable<string> GetScriptSQL(TypeIntegrationDatabase pTypeIntegrationDatabase, IntegrationType pIntegrationType, GenerateScriptTableTemporary pIsGenerateTableTemporary, string pIsCommandSqlCustom, params SqlParameter[] pParameters)
        {
            this._isCommandSqlCustom = pIsCommandSqlCustom;
            this._isGenerateTableTemporary = pIsGenerateTableTemporary;
            return GetScriptSQL(pTypeIntegrationDatabase: pTypeIntegrationDatabase, pIntegrationType: pIntegrationType, pParameters: pParameters);
        }

        /// <summary>
        /// Turns a comma-separated id list into a custom IntegrationTable query. That query filters
        /// on IntegrationTypeId = 1 whatever pIntegrationType is. A null or empty list clears the
        /// custom query.
        /// </summary>
        public IEnumerable<string> GetScriptSQL(TypeIntegrationDatabase pTypeIntegrationDatabase, IntegrationType pIntegrationType, string pArguments, params SqlParameter[] pParameters)
        {
            if (!string.IsNullOrEmpty(pArguments))
            {
                // Items are trimmed of spaces and single quotes, and only those that parse as long
                // are kept. Example: "'5', 7, x" keeps 5 and 7, giving Id in (5,7).
                var ids = pArguments.Split(',').Select(p => p.Trim().Trim('\'')).Where(p => long.TryParse(p, out _));
                this._isCommandSqlCustom = string.Format("Select * From IntegrationTable where IntegrationTypeId = 1 And  Inactive = 0 And Id in ({0})  order by Id ", string.Join(",", ids));
            }
            else
            {
                _isCommandSqlCustom = null;
            }

            return GetScriptSQL(pTypeIntegrationDatabase: pTypeIntegrationDatabase, pIntegrationType: pIntegrationType, pParameters: pParameters);
        }

        /// <summary>
        /// Main generator. As an iterator, nothing below runs until the first MoveNext; that
        /// includes the field setup and opening the connection. The connection stays open until
        /// enumeration ends or the enumerator is disposed. For each active IntegrationTable row it
        /// loads the field map, queries the source and yields script lines.
        /// </summary>
        public IEnumerable<string> GetScriptSQL(TypeIntegrationDatabase pTypeIntegrationDatabase, IntegrationType pIntegrationType, params SqlParameter[] pParameters)
        {
            _typeIntegrationDatabase = pTypeIntegrationDatabase;
            // Temporary-table scripts are not generated for SQLite, whatever the caller asked for.
            if (pTypeIntegrationDatabase == TypeIntegrationDatabase.SQlite)
                this._isGenerateTableTemporary = GenerateScriptTableTemporary.No;

            _IdIntegration = (int)pIntegrationType;
            MappingFields = new MappingFields();
            _parameters = pParameters;
            // A fresh error list for each enumeration, so errors from earlier runs are discarded.
            ListError = new List<string>();

            using (var connection = new SqlConnection(_databaseConnectionString))
            {
                connection.OpenConnection();

                // The default query filters on @pIdIntegration. A custom query does not reference
                // that parameter, although it is still passed.
                var _reader = connection.ExecuteDataReader(_commandTimeout,
                        (!string.IsNullOrEmpty(_isCommandSqlCustom) ? _isCommandSqlCustom : "Select * From IntegrationTable where IntegrationTypeId = @pIdIntegration and Inactive = 0 order by Id  "),
                                                           CommandType.Text,
                                                           new SqlParameter("@pIdIntegration", _IdIntegration));

                var tbIntegrationTable = new DataTable();
                // The reader is read to the end into a DataTable before further commands run on
                // the same connection.
                tbIntegrationTable.Load(_reader);

                foreach (DataRow line in tbIntegrationTable.Rows)
                {
                    bool scriptInsertTableOk = false;
                    // Pauses 100 ms before each integration table.
                    System.Threading.Thread.Sleep(100);

                    SqlDataReader _readerFields = null;

                    try
                    {
                        // If the field query fails, the table is skipped without any entry in
                        // ListError.
                        _readerFields = connection.ExecuteDataReader(_commandTimeout, "Select * from IntegrationTableField where IntegrationTableId = @IntegrationTableId ",
                            CommandType.Text,
                            new SqlParameter("@IntegrationTableId", line["Id"].ToString()));
                    }
                    catch
                    {
                        continue;
                    }

                    // Clearing and reloading here keeps the previous table's fields out of this
                    // table's inserts.
                    MappingFields.ListFields.Clear();
                    _tbFields = new DataTable();
                    _tbFields.Load(_readerFields);

                    foreach (DataRow row in _tbFields.Rows)
                    {
                        MappingFields.Add(
                            row["FieldNameFrom"].ToString(),
                            row["FieldNameTo"].ToString(),
                            row["TypeFieldTo"].ToString(),
                            row["ValueDefault"].ToString(),
                            row["Mask"].ToString());
                    }

                    // The cast requires a non-null bit value in isProcedure.
                    var isProcedure = (bool)line["isProcedure"];

                    CommandType commandType;
                    var commandText = string.Empty;
                    // For a procedure, NameFrom is the procedure name, and its parameters are
                    // matched by exact name in CreateParameters.
                    if (isProcedure)
                    {
                        commandType = CommandType.StoredProcedure;
                        commandText = line["NameFrom"].ToString();

                    }
                    else
                    {
                        // For a table or view, the code selects the mapped fromFields from
                        // NameFrom. The Parameters column becomes the WHERE clause, with || and
                        // commas read as AND separators. Example: fields Id and Name, NameFrom
                        // Customer, Parameters "A = @a||B = @b" give Select Id, Name from Customer
                        // Where A = @a And B = @b.
                        commandType = CommandType.Text;
                        var lstFieldsFrom = MappingFields.ListFields.ToList().Select(p => p.fromField).ToList();

                        var listFields = string.Join(", ", lstFieldsFrom);

                        var fieldsWhere = string.Empty;

                        if (!string.IsNullOrEmpty(line["Parameters"].ToString()))
                        {
                            var _arrayparam = line["Parameters"].ToString().
                                                Replace("||", ",").Split(',');
                            fieldsWhere = string.Format(" Where {0}", string.Join(" And ", _arrayparam));
                        }

                        commandText = string.Format("Select {0} from {1} {2} ", listFields, line["NameFrom"].ToString(), fieldsWhere);
                    }

                    List<SqlParameter> parameters = CreateParameters(line["Parameters"].ToString(), isProcedure);

                    connection.OpenConnection();
                    SqlDataReader _reader1 = null;
                    var tbDataResult = new DataTable();
                    var TableNameTemporary = string.Empty;

                    // A failed source query records an error naming source and target and moves on
                    // to the next integration table.
                    try
                    {
                        _reader1 = connection.ExecuteDataReader(_commandTimeout, commandText, commandType, parameters.ToArray());
                        tbDataResult.Load(_reader1);
                    }
                    catch (Exception e)
                    {
                        ListError.Add(string.Format("Falha ao consultar tabela de origem: {0} Para:{1} {2} {3}", line["NameFrom"].ToString(), line["TableNameTo"].ToString(), e.Message, Environment.NewLine));
                        continue;
                    }

                    // When the source returns no rows, the only output is the optional
                    // temporary-table create and its exec=>; no inserts are emitted. The DataTable
                    // still carries the result columns, so the create script has them.
                    if (tbDataResult.Rows.Count == 0)
                    {
                        if (_isGenerateTableTemporary == GenerateScriptTableTemporary.Yes)
                        {
                            TableNameTemporary = string.Empty;
                            TableNameTemporary = line["TableNameTo"].ToString();
                            var cmdTableTemp = GetCommandCreateTableTemporary(tbDataResult, TableNameTemporary);
                            yield return string.Format("{0}{1}", _prefixCmd, cmdTableTemp);
                            yield return string.Format("{0}", _prefixExecute);
                        }
                    }
                    else
                    {
                        foreach (DataRow _lineDataResult in tbDataResult.Rows)
                        {

                            // The check uses the counter before it is incremented and the next
                            // uses it after. The counter is not reset here, so it runs on across
                            // tables and calls. Every 10000th row sleeps 1 ms and every 2000th
                            // yields the thread.
                            if (_rowCount++ % 10000 == 0)
                                System.Threading.Thread.Sleep(1);
                            if (_rowCount % 2000 == 0)
                                System.Threading.Thread.Yield();


                            var lstFieldsValuesTo = new List<dynamic>();

                            // As in CreateRowScript, an empty mapping only adds an error for each
                            // row.
                            if (!MappingFields.ListFields.ToList().Any())
                            {
                                ListError.Add(string.Format("Não existe campos definidos para De tabela : {0} Para:{1} {2} ", line["NameFrom"].ToString(), line["TableNameTo"].ToString(), Environment.NewLine));
                            }

                            foreach (var _field in MappingFields.ListFields.ToList())
                            {
                                try
                                {
                                    try
                                    {
                                        // Brackets are stripped so a mapped name such as [Order
                                        // Date] finds the result column Order Date.
                                        var _fromField = _field.fromField.Replace("[", string.Empty).Replace("]", string.Empty);
                                        var _index = tbDataResult.Columns.IndexOf(_fromField);

                                        if (_index != -1)
                                        {
                                            object Value = FieldValue(_field.toType, _lineDataResult[_index], _field);
                                            lstFieldsValuesTo.Add(Value);
                                        }
                                        else
                                            lstFieldsValuesTo.Add(FieldValue(_field.toType, null, _field));


                                    }
                                    catch (Exception e)
                                    {
                                        // A conversion failure puts the text Null in this field's
                                        // position and records the field and source table, so the
                                        // later fields keep their places.
                                        lstFieldsValuesTo.Add(string.Format("{0}", "Null"));
                                        ListError.Add(string.Format("Falha ao converter campo: {0} De tabela : {1} {2} {3}", _field.fromField, line["NameFrom"].ToString(), e.Message, Environment.NewLine));
                                    }


                                }
                                catch { }
                            }

                            var FieldValues = string.Join(", ", lstFieldsValuesTo);


                            // Column names in the INSERT keep toField as written, brackets
                            // included.
                            var lstMappingTo = MappingFields.ListFields.ToList().Clone();

                            lstMappingTo.ToList().ForEach(p => p.toField = string.Format("{0}", p.toField));
                            var lstFieldsToScript = lstMappingTo.ToList().Select(p => p.toField).ToList();

                            var lstMapping = MappingFields.ListFields.ToList().Clone();

                            // Parameter names drop the brackets and get an @ prefix. Example:
                            // [Order Date] becomes the column [Order Date] with the parameter
                            // @Order Date.
                            lstMapping.ToList().ForEach(p => p.toField = string.Format("{0}", p.toField.Replace("[", string.Empty).Replace("]", string.Empty)));

                            var lstParametersScriptTo = lstMapping.ToList().Select(p => p.toField = string.Format("@{0}", p.toField)).ToList();

                            var FieldTo = string.Join(", ", lstFieldsToScript);
                            var Parameters = string.Join(", ", lstParametersScriptTo);
                            // Every row first yields its cmt=> label, so a failure of its exec=>
                            // reports that row.
                            yield return GetCommandInsertManualToScript(pTableName: line["TableNameTo"].ToString(), pMapping: MappingFields, pValues: lstFieldsValuesTo);
                            // Only on the table's first row are the optional temporary-table
                            // create and the parameterised INSERT emitted as cmd=> lines. Later
                            // rows send only param=> and exec=> lines. ExecuteCommandSQLFile then
                            // updates the existing parameters by name on the same command.
                            if (!scriptInsertTableOk)
                            {
                                TableNameTemporary = string.Empty;
                                TableNameTemporary = line["TableNameTo"].ToString();

                                if (_isGenerateTableTemporary == GenerateScriptTableTemporary.Yes)
                                {
                                    // Example: TableNameTo Customer gives a drop-and-create of
                                    // [#Customer], followed by its own exec=>.
                                    var cmdTableTemp = GetCommandCreateTableTemporary(tbDataResult, TableNameTemporary);
                                    yield return string.Format("{0}{1}", _prefixCmd, cmdTableTemp);
                                    yield return string.Format("{0}", _prefixExecute);
                                    // The rows go into the temporary table just created, named with its '#'.
                                    if (!TableNameTemporary.Contains("#"))
                                        TableNameTemporary = string.Format("#{0}", TableNameTemporary);
                                }

                                var cmdInsert = string.Empty;
                                if (_typeIntegrationDatabase == TypeIntegrationDatabase.SQlite)
                                    cmdInsert = @"{0}INSERT OR REPLACE INTO {1} ( {2} ) VALUES ( {3} ) ;";
                                else
                                    cmdInsert = @"{0}INSERT INTO {1} ( {2} ) VALUES ( {3} ) ;";

                                // Example: cmd=>INSERT INTO #Customer ( Id, Name ) VALUES ( @Id,
                                // @Name ) ;
                                yield return string.Format(cmdInsert, _prefixCmd, TableNameTemporary, FieldTo, Parameters);
                                scriptInsertTableOk = true;
                            }

                            // One param=> line is written per field, with its value taken by
                            // position from the formatted values. Example: param=>@Id=5. If
                            // ToString fails, the value becomes null and is written as nothing
                            // after the =. The replay turns an empty value, or any casing of null,
                            // into DBNull.
                            if (_typeIntegrationDatabase == TypeIntegrationDatabase.SQlite)
                            {
                                for (var i = 0; i < lstParametersScriptTo.Count(); i++)
                                {
                                    var paramName = lstParametersScriptTo[i];
                                    var value = string.Empty;

                                    try
                                    {
                                        value = lstFieldsValuesTo[i].ToString();
                                    }
                                    catch (Exception)
                                    {
                                        value = null;
                                    }

                                    yield return string.Format("{0}{1}={2}", _prefixParam, paramName, value);
                                }
                                yield return string.Format("{0}", _prefixExecute);
                            }
                            else if (_typeIntegrationDatabase == TypeIntegrationDatabase.SQLServer)
                            {
                                // Same as the SQLite branch, but a failed ToString writes an empty
                                // string. Both end up as DBNull on replay.
                                for (var i = 0; i < lstParametersScriptTo.Count(); i++)
                                {
                                    var paramName = lstParametersScriptTo[i];
                                    var value = string.Empty;

                                    try
                                    {
                                        value = lstFieldsValuesTo[i].ToString();
                                    }
                                    catch
                                    {
                                        value = string.Empty;
                                    }

                                    yield return string.Format("{0}{1}={2}", _prefixParam, paramName, value);
                                }
                                yield return string.Format("{0}", _prefixExecute);
                            }
                            else
                            {
                                // This plain statement has no prefix, so ExecuteCommandSQLFile
                                // would skip it as an unrecognised line.
                                yield return string.Format(@"INSERT INTO {0} ( {1} ) VALUES ( {2} ) ;", Convert.ToString(line["TableNameTo"]), FieldTo, FieldValues);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds a # to the name if it has none. It then emits a drop-if-exists and a CREATE TABLE
        /// with every column nullable, skipping names in pListColumnsException, all joined on one
        /// line so it fits one cmd=&gt; line. Example: Id Int32 and Name String for Customer give
        /// IF OBJECT_ID('tempdb..#Customer') IS NOT NULL DROP TABLE #Customer CREATE TABLE
        /// [#Customer] (   [Id] [int] NULL    , [Name] [nvarchar](250) NULL ) ON [PRIMARY]
        /// </summary>
        protected string GetCommandCreateTableTemporary(DataTable pDataTable, string pTableNameTemporary, params string[] pListColumnsException)
        {
            if (!pTableNameTemporary.Contains("#"))
                pTableNameTemporary = string.Format("#{0}", pTableNameTemporary);

            var ret = new List<string>();
            ret.Add($"IF OBJECT_ID('tempdb..{pTableNameTemporary}') IS NOT NULL DROP TABLE {pTableNameTemporary}");
            ret.Add($"CREATE TABLE [{pTableNameTemporary}] (  ");

            var first = true;

            foreach (DataColumn column in pDataTable.Columns)
            {
                if (pListColumnsException != null && pListColumnsException.Count() > 0 && pListColumnsException.ToList().IndexOf(column.ColumnName) != -1)
                    continue;

                if (first)
                    first = false;
                else
                    ret.Add("   ,");

                ret.Add($"[{column.ColumnName}] {GetSQLTypeAsString(column.DataType)} NULL");
            }

            ret.Add(") ON [PRIMARY] ");

            // The key script is appended only when the DataTable has a primary key, and it uses
            // pDataTable.TableName rather than the temporary name.
            if (pDataTable.PrimaryKey.Length > 0)
                ret.Add(BuildKeysScript(pDataTable));

            return String.Join(" ", ret);

        }

        /// <summary>
        /// A single key column gets ADD PRIMARY KEY. Several key columns get a constraint named pk_
        /// plus the key names run together. Example: keys A and B on table T give ALTER TABLE T,
        /// ADD CONSTRAINT pk_AB PRIMARY KEY (A, B) and GO, on separate lines.
        /// </summary>
        protected static string BuildKeysScript(DataTable Table)
        {
            if (Table.PrimaryKey.Length < 1)
                return string.Empty;

            var sb = new StringBuilder();

            if (Table.PrimaryKey.Length == 1)
                sb.AppendFormat("ALTER TABLE {1}{0}   ADD PRIMARY KEY ({2}){0}GO{0}{0}", Environment.NewLine, Table.TableName, Table.PrimaryKey[0].ColumnName);
            else
            {
                var lstKeyNames = Table.PrimaryKey.OfType<DataColumn>().Select(dc => dc.ColumnName).ToList();
                var keyNames = lstKeyNames.Aggregate((a, b) => a + b);
                var keyColumnNames = lstKeyNames.Aggregate((a, b) => string.Format("{0}, {1}", a, b));
                sb.AppendFormat("ALTER TABLE {1}{0}ADD CONSTRAINT pk_{3} PRIMARY KEY ({2}){0}GO{0}{0}",
                    Environment.NewLine, Table.TableName, keyColumnNames, keyNames);
            }
            return sb.ToString();
        }

        /// <summary>
        /// The mapping is chosen by the CLR type's short Name. Unsigned types map to the same-sized
        /// SQL types with a trailing space. Single, Double and Decimal all become [decimal] with no
        /// precision, String becomes [nvarchar](250), and unlisted types become [nvarchar](MAX).
        /// </summary>
        protected string GetSQLTypeAsString(Type DataType)
        {
            switch (DataType.Name)
            {
                case "Boolean":
                    return "[bit]";
                case "Char":
                    return "[char]";
                case "SByte":
                    return "[tinyint]";
                case "Int16":
                    return "[smallint]";
                case "Int32":
                    return "[int]";
                case "Int64":
                    return "[bigint]";
                case "Byte":
                    return "[tinyint] ";
                case "UInt16":
                    return "[smallint] ";
                case "UInt32":
                    return "[int] ";
                case "UInt64":
                    return "[bigint] ";
                case "Single":
                    return "[decimal]";
                case "Double":
                    return "[decimal]";
                case "Decimal":
                    return "[decimal]";
                case "DateTime":
                    return "[datetime]";
                case "Guid":
                    return "[uniqueidentifier]";
                case "Object":
                    return "[variant]";
                case "String":
                    return "[nvarchar](250)";
                default:
                    return "[nvarchar](MAX)";
            }
        }

        /// <summary>
        /// Formats one source value for the script. DBNull, null or empty text falls back to
        /// valueDefault; if that is empty too, the text Null is returned. Otherwise the value is
        /// converted with Convert.ChangeType to Type.GetType(pTypeField). That needs a resolvable
        /// name such as System.Int32. A mask is applied with string.Format, and strings without a
        /// mask are returned as text.
        /// </summary>
        private object FieldValue(string pTypeField, object pValue, MappingFields pMappingField)
        {
            object ret = null;
            try
            {
                // An empty type name is treated as System.String.
                if (string.IsNullOrEmpty(pTypeField))
                    pTypeField = "System.String";

                if (pValue == null)
                    pValue = string.Empty;

                // DBNull.ToString() is empty, so database nulls also take valueDefault here.
                if (string.IsNullOrEmpty(pValue.ToString()))
                    pValue = pMappingField.valueDefault;

                if (string.IsNullOrEmpty(pValue.ToString()))
                    return string.Format("{0}", "Null");

                if (Type.GetType(pTypeField) == typeof(Int16) || Type.GetType(pTypeField) == typeof(int) || Type.GetType(pTypeField) == typeof(long)
                    || Type.GetType(pTypeField) == typeof(decimal))
                {
                    if (string.IsNullOrEmpty(pValue.ToString()))
                    {
                        pValue = 0;
                    }
                }

                // For SQLite decimals, a comma is replaced by a dot before conversion. Example:
                // 3,5 becomes 3.5.
                if (_typeIntegrationDatabase == TypeIntegrationDatabase.SQlite && Type.GetType(pTypeField) == typeof(decimal) && pValue.ToString().Contains(","))
                {
                    pValue = pValue.ToString().Replace(",", ".");
                }

                if (Type.GetType(pTypeField) == typeof(DateTime) && string.IsNullOrEmpty(Convert.ToString(pValue)))
                {
                    return string.Format("{0}", "Null");
                }

                // If the type name does not resolve, Type.GetType returns null and the conversion
                // throws. That exception is wrapped in the catch below.
                ret = Convert.ChangeType(pValue, Type.GetType(pTypeField));
                var result = string.Empty;

                if (!string.IsNullOrEmpty(pMappingField.mask))
                {
                    // A masked decimal for SQLite returns the raw value with its dot separator,
                    // not the masked text.
                    if (Type.GetType(pTypeField) == typeof(decimal) && _typeIntegrationDatabase == TypeIntegrationDatabase.SQlite)
                        return pValue;

                    // Example: mask {0:D5} on Int32 42 gives 00042.
                    result = string.Format("{0}", string.Format(pMappingField.mask, ret));
                    return result;
                }
                else if (Type.GetType(pTypeField) == typeof(string))
                    return string.Format("{0}", ret);

            }
            catch (Exception e)
            {
                // Any failure is rethrown with the type and value in the message, and the original
                // exception as the inner exception.
                throw new Exception(string.Format("falha no metodo ValueField params pTypeField: {0}, pValue = {1}  Name", pTypeField, pValue, pMappingField.toField), e);
            }


            return ret;
        }

        private List<SqlParameter> CreateParameters(string pParamBd, bool pIsProcedure)
        {
            List<SqlParameter> result = new List<SqlParameter>();

            var _arrayparam = pParamBd.Replace("||", ",").Split(',');

            if (pIsProcedure)
            {
                foreach (var ParamName in _arrayparam)
                {
                    var parameter = _parameters.Where(p => p.ParameterName.ToUpper() == ParamName.ToUpper().Trim()).FirstOrDefault();
                    if (parameter != null)
                        result.Add(parameter.GetShallowCopy());
                }
            }
            else
            {
                foreach (var item in _parameters)
                {
                    if (string.Join(",", _arrayparam).ToUpper().Contains(item.ParameterName.ToUpper()))
                        result.Add(item.GetShallowCopy());
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the same matching as the list overload, but adds the caller's own SqlParameter
        /// instances to pCommand.
        /// </summary>
        private void CreateParameters(SqlCommand pCommand, string pParamBd, bool pIsProcedure)
        {
            var _arrayparam = pParamBd.Replace("||", ",").Split(',');

            if (pIsProcedure)
            {
                foreach (var ParamName in _arrayparam)
                {
                    var parameter = _parameters.Where(p => p.ParameterName.ToUpper() == ParamName.ToUpper().Trim()).FirstOrDefault();

                    if (parameter != null)
                        pCommand.Parameters.Add(parameter);
                }
            }
            else
            {
                foreach (var item in _parameters)
                {
                    if (string.Join(",", _arrayparam).ToUpper().Contains(item.ParameterName.ToUpper()))
                        pCommand.Parameters.Add(item);
                }
            }
        }

        /// <summary>
        /// Replays a script from pSr line by line. Lines starting with -- are skipped, cmt=&gt;
        /// lines are stored as the label, and cmd=&gt; lines create a new command bound to the
        /// transaction. param=&gt; lines add or update a parameter, and exec=&gt; runs the current
        /// command. Lines with none of these prefixes are ignored. Returns true once everything has
        /// run; any failure rolls back when isTransaction is set and then rethrows.
        /// </summary>
        public bool ExecuteCommandSQLFile(DbConnection pConnection, bool isTransaction, StreamReader pSr)
        {
            if (pConnection.State != ConnectionState.Open)
                pConnection.Open();

            DbTransaction _transaction = null;

            if (isTransaction)
                _transaction = pConnection.BeginTransaction();

            try
            {
                var line = string.Empty;
                var newScript = string.Empty;

                DbCommand _cmd = null;

                string _comment = string.Empty;

                while ((line = pSr.ReadLine()) != null)
                {
                    if (line.StartsWith("--"))
                        continue;

                    if (line.StartsWith(_prefixCmt))
                    {
                        _comment = line;
                        continue;
                    }

                    newScript = string.Empty;

                    if (line.StartsWith(_prefixCmd))
                    {
                        _cmd = pConnection.CreateCommand();
                        _cmd.CommandType = CommandType.Text;
                        newScript = line.Replace(_prefixCmd, string.Empty);
                        _cmd.Transaction = _transaction;
                        _cmd.CommandText = newScript;
                    }

                    if (line.StartsWith(_prefixParam))
                    {
                        newScript = line.Replace(_prefixParam, string.Empty);
                        // The line splits at the first = only, so values may contain =. Example:
                        // param=>@Name=a=b sets @Name to a=b.
                        string[] nameAndValue = newScript.Split(new[] { '=' }, 2);
                        // An existing name has its value overwritten, which lets later rows reuse
                        // the INSERT command. Empty text or null in any casing becomes DBNull. New
                        // parameters are created as SqlParameter here.
                        if (_cmd.Parameters.Contains(nameAndValue[0]))
                            _cmd.Parameters[nameAndValue[0]].Value = (nameAndValue[1].IsNullOrEmpty() || nameAndValue[1].ToLower() == "null") ? DBNull.Value : (object)nameAndValue[1];
                        else
                            _cmd.Parameters.Add(new SqlParameter(nameAndValue[0], (nameAndValue[1].IsNullOrEmpty() || nameAndValue[1].ToLower() == "null") ? DBNull.Value : (object)nameAndValue[1]));
                    }

                    if (line.StartsWith(_prefixExecute))
                    {
                        try
                        {
                            try
                            {
                                // An exec=> before any cmd=> does nothing.
                                _cmd?.ExecuteNonQuery();
                            }
                            catch
                            {
                                if (string.IsNullOrEmpty(_comment))
                                    _comment = "Comando não definido";

                                // The thrown message is the last cmt=> label, so the caller sees
                                // which row's command failed.
                                throw new Exception(_comment);
                            }
                        }
                        catch
                        {
                            if (string.IsNullOrEmpty(_comment))
                                _comment = "Comando não definido";
                            throw;
                        }

                    }
                }

                // The commit happens only after every line has been processed, so with
                // isTransaction a single failure undoes the whole script.
                if (isTransaction)
                {
                    _transaction.Commit();
                    _transaction.Dispose();
                }
            }
            catch
            {
                if (isTransaction)
                {
                    _transaction.Rollback();
                    _transaction.Dispose();
                }
                throw;
            }
            return true;
        }

        /// <summary>
        /// Same replay protocol, reading the file at pPathFile as UTF-8 after checking that the
        /// path is given and exists. New parameters are made with the command's CreateParameter, so
        /// the parameter type follows the connection's provider.
        /// </summary>
        public bool ExecuteCommandSQLFile(DbConnection pConnection, bool isTransaction, string pPathFile)
        {
            if (string.IsNullOrEmpty(pPathFile))
                throw new Exception("O path do arquivo não foi passado");

            if (!File.Exists(pPathFile))
                throw new Exception(string.Format("O arquivo não existe => {0}", pPathFile));

            if (pConnection.State != ConnectionState.Open)
                pConnection.Open();

            DbTransaction _transaction = null;
            if (isTransaction)
                _transaction = pConnection.BeginTransaction();
            try
            {
                var line = string.Empty;
                var newScript = string.Empty;

                using (StreamReader sr = new StreamReader(pPathFile, Encoding.UTF8))
                {
                    DbCommand _cmd = null;
                    string _comment = string.Empty;

                    while ((line = sr.ReadLine()) != null)
                    {
                        if (line.StartsWith("--"))
                            continue;

                        if (line.StartsWith(_prefixCmt))
                        {
                            _comment = line;
                            continue;
                        }

                        newScript = string.Empty;

                        if (line.StartsWith(_prefixCmd))
                        {
                            _cmd = pConnection.CreateCommand();
                            _cmd.CommandType = CommandType.Text;
                            newScript = line.Replace(_prefixCmd, string.Empty);
                            _cmd.Transaction = _transaction;
                            _cmd.CommandText = newScript;
                        }

                        if (line.StartsWith(_prefixParam))
                        {
                            newScript = line.Replace(_prefixParam, string.Empty);
                            string[] nameAndValue = newScript.Split(new[] { '=' }, 2);
                            if (_cmd.Parameters.Contains(nameAndValue[0]))
                                _cmd.Parameters[nameAndValue[0]].Value = (nameAndValue[1].IsNullOrEmpty() || nameAndValue[1].ToLower() == "null") ? DBNull.Value : (object)nameAndValue[1];
                            else
                            {
                                var _param = _cmd.CreateParameter();
                                _param.ParameterName = nameAndValue[0];
                                _param.Value = (nameAndValue[1].IsNullOrEmpty() || nameAndValue[1].ToLower() == "null") ? DBNull.Value : (object)nameAndValue[1];
                                _cmd.Parameters.Add(_param);
                            }
                        }

                        if (line.StartsWith(_prefixExecute))
                        {
                            try
                            {
                                try
                                {
                                    _cmd?.ExecuteNonQuery();
                                }
                                catch
                                {
                                    if (string.IsNullOrEmpty(_comment))
                                        _comment = "Comando não definido";

                                    throw new Exception(_comment);
                                }
                            }
                            catch
                            {
                                if (string.IsNullOrEmpty(_comment))
                                    _comment = "Comando não definido";
                                throw;
                            }

                        }
                    }

                    // Commit runs inside the using block, after the last line has been read and
                    // while the file is still open.
                    if (isTransaction)
                    {
                        _transaction.Commit();
                        _transaction.Dispose();
                    }
                }
            }
            catch
            {
                if (isTransaction)
                {
                    _transaction.Rollback();
                    _transaction.Dispose();
                }

                throw;
            }
            return true;
        }
    }
}
