using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using Galritec.Integrador.Framework;

namespace Galritec.Integrador
{
    public static class SqlTableDumper
    {
        /// <summary>
        /// 43200 seconds is 720 minutes.
        /// </summary>
        public static int commandTimeout = 43200;

        /// <summary>
        /// Generates a CSV file containing the data from the selected table or view.
        /// </summary>
        /// <param name="connection">The connection that will be used to extract the data.</param>
        /// <param name="selectStatement">The Transact-SQL SELECT statement that will extract the data. You can specify the table or view you want to extract with <c>SELECT * FROM &lt;table&gt;</c>.</param>
        /// <param name="fileName">The name of the CSV file, relative to the current application folder.</param>
        /// <code>
        /// SqlTableDumper.DumpTableToFile(connection, "SELECT * FROM Customers", "customers.csv");
        /// </code>
        public static int DumpTableToFile(SqlConnection connection, string selectStatement, string fileName)
        {
            return DumpTableToFile(connection, CommandType.Text, selectStatement, fileName, null);
        }

        public static int DumpTableToFile(string connectionString, string selectStatement, string fileName)
        {
            // The connection is disposed on return, so the early -1 also closes it.
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                SqlHelper.OpenConnection(con);

                // -1 signals that the connection could not be opened, distinct from 0 rows
                // exported.
                if (con == null || con.State != ConnectionState.Open)
                    return -1;

                return DumpTableToFile(con, CommandType.Text, selectStatement, fileName, null);
            }
        }

        /// <summary>
        /// Generates a CSV file containing the data from the selected table or view.
        /// </summary>
        /// <param name="connection">The connection that will be used to extract the data.</param>
        /// <param name="commandType">The <see cref="CommandType"/> that describes how the command will behave.</param>
        /// <param name="selectStatement">The Transact-SQL SELECT statement or Stored Procedure that will extract the data. You can specify the table or view you want to extract with <c>SELECT * FROM &lt;table&gt;</c> or the <c>TableOrViewName</c> stored procedure.</param>
        /// <param name="fileName">The name of the CSV file, relative to the current application folder.</param>
        /// <code>
        /// SqlTableDumper.DumpTableToFile(connection, CommandType.Text, "SELECT * FROM Customers", "customers.csv");
        /// </code>
        public static int DumpTableToFile(SqlConnection connection, CommandType commandType, string selectStatement, string fileName)
        {
            return DumpTableToFile(connection, commandType, selectStatement, fileName, null);
        }

        public static int DumpTableToFile(string connectionString, CommandType commandType, string selectStatement, string fileName, params SqlParameter[] parameters)
        {
            using (SqlConnection con = new SqlConnection(connectionString))
            {
                SqlHelper.OpenConnection(con);

                if (con == null || con.State != ConnectionState.Open)
                    return -1;

                return DumpTableToFile(con, commandType, selectStatement, fileName, parameters);
            }
        }

        /// <summary>
        /// Generates a CSV file containing the data from the selected table or view.
        /// </summary>
        /// <param name="connection">The connection that will be used to extract the data.</param>
        /// <param name="commandType">The <see cref="CommandType"/> that describes how the command will behave.</param>
        /// <param name="selectStatement">The Transact-SQL SELECT statement or Stored Procedure that will extract the data. You can specify the table or view you want to extract with <c>SELECT * FROM &lt;table&gt;</c> or the <c>TableOrViewName</c> stored procedure.</param>
        /// <param name="fileName">The name of the CSV file, relative to the current application folder.</param>
        /// <param name="parameters">Parameters required to execute the Stored Procedure.</param>
        /// <code>
        /// var parameters = addParameters(
        ///     new SqlParameter("@TableOrViewName", SqlDbType.NVarChar, 250)
        /// );
        /// SqlTableDumper.DumpTableToFile(connection, CommandType.StoredProcedure, "TableOrViewName", "customers.csv", parameters);
        /// </code>
        public static int DumpTableToFile(SqlConnection connection, CommandType commandType, string selectStatement, string fileName, params SqlParameter[] parameters)
        {
            // Returns the number of data rows written, excluding the header line.
            var result = 0;

            using (var cmd = new SqlCommand(selectStatement, connection))
            {
                // Use a command timeout of 720 minutes, just in case.
                cmd.CommandTimeout = commandTimeout;
                cmd.CommandType = commandType;

                // Existing parameters are cleared first so the supplied array fully defines the
                // call.
                if (parameters != null && parameters.Count() > 0)
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddRange(parameters);
                }

                // Path.GetFullPath throws on an invalid file name before the query runs; the
                // result itself is not used.
                string fullPath = Path.GetFullPath(fileName);

                using (var reader = cmd.ExecuteReader())
                {

                    // File.CreateText overwrites an existing file; the header row is written even
                    // when the query returns no rows.
                    using (StreamWriter output = File.CreateText(fileName))
                    {
                        // retrieve the fields name
                        var columns = GetColumnNames(reader).ToArray();
                        var columnsCount = columns.Length;
                        // write the header
                        output.WriteLine(string.Join(",", columns));

                        // retrieve the schema table
                        var schemaTable = reader.GetSchemaTable();

                        // Per field: DBNull becomes empty, DateTime uses yyyy-MM-dd HH:mm:ss,
                        // decimal uses en-US (1234.5 stays "1234.5" instead of "1234,5"), bool
                        // becomes 1 or 0, and anything else uses its default ToString under the
                        // current culture.
                        while (reader.Read())
                        {
                            //read all the rows
                            var fields =
                                    //Generate a range between 0 i columns. Then get the value for each column.
                                    from i in Enumerable.Range(0, columnsCount)
                                    select reader.GetValue(i) == DBNull.Value
                                        ? "" //Handle null columns
                                        : ((schemaTable.Rows[i]["DataType"].ToString() == "System.DateTime")
                                            ? ((DateTime)reader.GetValue(i)).ToString("yyyy-MM-dd HH:mm:ss")
                                            : (schemaTable.Rows[i]["DataType"].ToString() == "System.Decimal"
                                                ? ((decimal)reader.GetValue(i)).ToString(new CultureInfo("en-US"))
                                                : (schemaTable.Rows[i]["DataType"].ToString() == "System.Boolean")
                                                    ? ((bool)reader.GetValue(i)) ? "1" : "0"
                                                    : reader.GetValue(i) + "")) + "";
                            // write the line separated with "," character
                            var str = fields.ToArray();
                            // wrap each field into " character, escaping " with ""
                            var str2 = from fld in str select "\"" + fld.Replace("\r", "\\r").Replace("\n", "\\n").Replace("\"", "\"\"").TrimEnd() + "\"";
                            // Line breaks are written as the literal two characters \r and \n so
                            // every record stays on one line; quotes are doubled and trailing
                            // whitespace trimmed, so "a b \"x\"  " becomes "a b ""x""".
                            var strLines = str2.ToArray();
                            output.WriteLine(string.Join(",", strLines));
                            // increment the counter
                            result++;
                        }
                    }
                }
            }

            // return the counter
            return result;
        }

        /// <summary>
        /// The returned reader stays open after the command is disposed; the caller must close
        /// it.
        /// </summary>
        public static SqlDataReader GetDataReader(SqlConnection pConnection, CommandType pType, string pCommand, int pCommandTimeout)
        {
            var dbDataReaderResult = default(SqlDataReader);

            using (SqlCommand dbCommand = pConnection.CreateCommand())
            {
                dbCommand.CommandType = pType;
                dbCommand.CommandText = pCommand;
                dbCommand.CommandTimeout = pCommandTimeout;
                dbDataReaderResult = dbCommand.ExecuteReader();
            }

            return dbDataReaderResult;
        }

        /// <summary>
        /// The returned reader stays open and holds the connection busy; the caller must close it.
        /// </summary>
        public static SqlDataReader GetDataReader(SqlConnection pConnection, CommandType pType, string pCommand, int pCommandTimeout, params SqlParameter[] pParameters)
        {
            SqlDataReader dbDataReaderResult = null;

            using (SqlCommand dbCommand = pConnection.CreateCommand())
            {
                dbCommand.CommandType = pType;
                dbCommand.CommandText = pCommand;
                dbCommand.CommandTimeout = pCommandTimeout;

                if (pParameters != null)
                {
                    foreach (SqlParameter dbParameter in pParameters)
                        dbCommand.Parameters.Add(dbParameter);
                }

                dbDataReaderResult = dbCommand.ExecuteReader();
            }

            return dbDataReaderResult;
        }

        /// <summary>
        /// Generates a CSV file containing the data from the selected table or view.
        /// </summary>
        /// <param name="pDataReader">The <see cref="SqlDataReader"></see> that describes what data will be extracted.</param>
        /// <param name="pFileName">The name of the CSV file, relative to the current application folder.</param>
        /// <param name="isConnectionOpen">When false, the reader is closed after the file is written.</param>
        public static int DumpTableToFile(SqlDataReader pDataReader, string pFileName, bool isConnectionOpen = false)
        {
            // Returns the number of data rows written; with no rows no file is created and 0 is
            // returned.
            var result = 0;

            try
            {
                if (pDataReader.HasRows)
                {
                    using (StreamWriter output = File.CreateText(pFileName))
                    {
                        // retrieve the fields name
                        var columns = GetColumnNames(pDataReader).ToArray();
                        var columnsCount = columns.Length;

                        // write the header
                        output.WriteLine(string.Join(",", columns));

                        // retrieve the schema table
                        var schemaTable = pDataReader.GetSchemaTable();

                        while (pDataReader.Read())
                        {
                            //read all the rows
                            var fields =
                                    //Generate a range between 0 i columns. Then get the value for each column.
                                    from i in Enumerable.Range(0, columnsCount)
                                    select pDataReader.GetValue(i) == DBNull.Value
                                        ? "" //Handle null columns
                                        : ((schemaTable.Rows[i]["DataType"].ToString() == "System.DateTime")
                                                ? ((DateTime)pDataReader.GetValue(i)).ToString("yyyy-MM-dd HH:mm:ss")
                                                : (schemaTable.Rows[i]["DataType"].ToString() == "System.Decimal")
                                                        ? ((decimal)pDataReader.GetValue(i)).ToString(new CultureInfo("en-US"))
                                                        : (schemaTable.Rows[i]["DataType"].ToString() == "System.Boolean")
                                                                ? ((bool)pDataReader.GetValue(i)) ? "1" : "0"
                                                                : pDataReader.GetValue(i) + ""
                                            ) + "";

                            // write the line separated with a "," character
                            var f = fields.ToArray();
                            // wrap each field into a " character, escaping " with ""
                            var s = from fld in f select "\"" + fld.Replace("\r", "\\r").Replace("\n", "\\n").Replace("\"", "\"\"").TrimEnd() + "\"";
                            var sl = s.ToArray();
                            output.WriteLine(string.Join(",", sl));
                            // increment the counter
                            result++;
                        }
                    }
                }

                // Closing runs only on success; when an exception is thrown the reader is left
                // open.
                if (!isConnectionOpen) pDataReader.Close();
            }
            catch (Exception ex)
            {
                // Rethrowing as a new Exception keeps only the message, dropping the original
                // type, stack trace and inner exception.
                throw new Exception(ex.Message);
            }

            // return the counter
            return result;
        }

        /// <summary>
        /// Unlike the SqlDataReader overload, this one never closes the reader; the caller owns it.
        /// </summary>
        public static int DumpTableToFile(DataTableReader pDataReader, string pFileName)
        {
            int result = 0;

            try
            {
                // No file is written for an empty reader, so an earlier file with the same name
                // remains untouched.
                if (pDataReader.HasRows)
                {
                    using (StreamWriter output = File.CreateText(pFileName))
                    {
                        // retrieve the fields name
                        var columns = GetColumnNames(pDataReader).ToArray();
                        var columnsCount = columns.Length;

                        // write the header
                        output.WriteLine(string.Join(",", columns));

                        // retrieve the schema table
                        var schemaTable = pDataReader.GetSchemaTable();

                        while (pDataReader.Read())
                        {
                            //read all the rows
                            var fields =
                                    //Generate a range between 0 i columns. Then get the value for each column.
                                    from i in Enumerable.Range(0, columnsCount)
                                    select pDataReader.GetValue(i) == DBNull.Value
                                        ? "" //Handle null columns
                                        : ((schemaTable.Rows[i]["DataType"].ToString() == "System.DateTime")
                                                ? ((DateTime)pDataReader.GetValue(i)).ToString("yyyy-MM-dd HH:mm:ss")
                                                : (schemaTable.Rows[i]["DataType"].ToString() == "System.Decimal")
                                                        ? ((decimal)pDataReader.GetValue(i)).ToString(new CultureInfo("en-US"))
                                                        : (schemaTable.Rows[i]["DataType"].ToString() == "System.Boolean")
                                                                ? ((bool)pDataReader.GetValue(i)) ? "1" : "0"
                                                                : pDataReader.GetValue(i) + ""
                                            ) + "";

                            // write the line separated with a "," character
                            var f = fields.ToArray();
                            // wrap each field into a " character, escaping " with ""
                            var s = from fld in f select "\"" + fld.Replace("\r", "\\r").Replace("\n", "\\n").Replace("\"", "\"\"").TrimEnd() + "\"";
                            var sl = s.ToArray();
                            output.WriteLine(string.Join(",", sl));
                            // increment the counter
                            result++;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

            // return the counter
            return result;
        }

        /// <summary>
        /// Column order follows the schema table rows, which matches the ordinal order used by
        /// GetValue.
        /// </summary>
        private static IEnumerable<string> GetColumnNames(IDataReader reader)
        {
            foreach (DataRow row in reader.GetSchemaTable().Rows)
                yield return row["ColumnName"].ToString();
        }

        /// <summary>
        /// Generates a CSV file containing the data from the selected table or view.
        /// </summary>
        /// <param name="connection">The connection that will be used to extract the data.</param>
        /// <param name="selectStatement">The Transact-SQL SELECT statement that will extract the data. You can specify the table or view you want to extract with <c>SELECT * FROM &lt;table&gt;</c>.</param>
        /// <param name="fileName">The name of the CSV file, relative to the current application folder.</param>
        /// <code>
        /// SqlTableDumper.DumpTableToFile(connection, "SELECT * FROM Customers", "customers.csv");
        /// </code>
        public static int DumpTableToFile(DbConnection connection, string selectStatement, string fileName)
        {
            // A null parameter array reaches the main overload, which then adds no parameters.
            return DumpTableToFile(connection, CommandType.Text, selectStatement, fileName, null);
        }

        /// <summary>
        /// Generates a CSV file containing the data from the selected table or view.
        /// </summary>
        /// <param name="connection">The connection that will be used to extract the data.</param>
        /// <param name="commandType">The <see cref="CommandType"/> that describes how the command will behave.</param>
        /// <param name="selectStatement">The Transact-SQL SELECT statement or Stored Procedure that will extract the data. You can specify the table or view you want to extract with <c>SELECT * FROM &lt;table&gt;</c> or the <c>TableOrViewName</c> stored procedure.</param>
        /// <param name="fileName">The name of the CSV file, relative to the current application folder.</param>
        /// <code>
        /// SqlTableDumper.DumpTableToFile(connection, CommandType.Text, "SELECT * FROM Customers", "customers.csv");
        /// </code>
        public static int DumpTableToFile(DbConnection connection, CommandType commandType, string selectStatement, string fileName)
        {
            return DumpTableToFile(connection, commandType, selectStatement, fileName, null);
        }

        /// <summary>
        /// Generates a CSV file containing the data from the selected table or view.
        /// </summary>
        /// <param name="connection">The connection that will be used to extract the data.</param>
        /// <param name="commandType">The <see cref="CommandType"/> that describes how the command will behave.</param>
        /// <param name="selectStatement">The Transact-SQL SELECT statement or Stored Procedure that will extract the data. You can specify the table or view you want to extract with <c>SELECT * FROM &lt;table&gt;</c> or the <c>TableOrViewName</c> stored procedure.</param>
        /// <param name="fileName">The name of the CSV file, relative to the current application folder.</param>
        /// <param name="parameters">Parameters required to execute the Stored Procedure.</param>
        /// <code>
        /// var parameters = addParameters(
        ///     new DbParameter("@TableOrViewName", SqlDbType.NVarChar, 250)
        /// );
        /// SqlTableDumper.DumpTableToFile(connection, CommandType.StoredProcedure, "TableOrViewName", "customers.csv", parameters);
        /// </code>
        public static int DumpTableToFile(DbConnection connection, CommandType commandType, string selectStatement, string fileName, params DbParameter[] parameters)
        {
            // Returns the count of rows written; a failure partway leaves a partial file and the
            // error is rethrown.
            var result = 0;

            try
            {
                // A failure to open is only logged, so ExecuteReader below fails on the closed
                // connection instead.
                TrackingLog.SaveLog("Validar conexao");
                if (connection.State != ConnectionState.Open)
                    connection.Open();
                TrackingLog.SaveLog("Conexao ok");
            }
            catch (Exception ex)
            {
                TrackingLog.SaveLog("erro " + ex.GetCompleteExceptionMessage());
            }

            using (var cmd = connection.CreateCommand())
            {
                // Setting Connection again is redundant with CreateCommand but makes the binding
                // explicit.
                cmd.Connection = connection;
                // Use a command timeout of 720 minutes, just in case.
                cmd.CommandTimeout = commandTimeout;
                cmd.CommandType = commandType;
                cmd.CommandText = selectStatement;

                if (parameters != null && parameters.Count() > 0)
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddRange(parameters);
                }

                string fullPath = Path.GetFullPath(fileName);

                using (var reader = cmd.ExecuteReader())
                {

                    using (StreamWriter output = File.CreateText(fileName))
                    {
                        // retrieve the fields name
                        var columns = GetColumnNames(reader).ToArray();
                        var columnsCount = columns.Length;
                        // write the header
                        output.WriteLine(string.Join(",", columns));

                        // retrieve the schema table
                        var schemaTable = reader.GetSchemaTable();

                        // Errors while reading or formatting rows are logged and then rethrown to
                        // the caller.
                        try
                        {
                            while (reader.Read())
                            {
                                //read all the rows
                                var fields =
                                        //Generate a range between 0 i columns. Then get the value for each column.
                                        from i in Enumerable.Range(0, columnsCount)
                                        select reader.GetValue(i) == DBNull.Value
                                            ? "" //Handle null columns
                                            : ((schemaTable.Rows[i]["DataType"].ToString() == "System.DateTime")
                                                ? ((DateTime)reader.GetValue(i)).ToString("yyyy-MM-dd HH:mm:ss")
                                                : (schemaTable.Rows[i]["DataType"].ToString() == "System.Decimal")
                                                    ? ((decimal)reader.GetValue(i)).ToString(new CultureInfo("en-US"))
                                                    : (schemaTable.Rows[i]["DataType"].ToString() == "System.Boolean")
                                                        ? ((bool)reader.GetValue(i)) ? "1" : "0"
                                                        : reader.GetValue(i) + "") + "";

                                // write the line separated with "," character
                                var f = fields.ToArray();
                                // wrap each field into " character, escaping " with ""
                                var s = from fld in f select "\"" + fld.Replace("\r", "\\r").Replace("\n", "\\n").Replace("\"", "\"\"").TrimEnd() + "\"";
                                var sl = s.ToArray();
                                output.WriteLine(string.Join(",", sl));
                                // increment the counter
                                result++;
                            }
                        }
                        catch (Exception ex)
                        {
                            TrackingLog.SaveLog("Error blala " + ex.GetCompleteExceptionMessage());
                            throw;
                        }
                    }
                }
            }

            // return the counter
            return result;
        }

        /// <summary>
        /// As with the SQL overload, the reader stays open after return; the caller must close
        /// it.
        /// </summary>
        public static DbDataReader GetDataReader(DbConnection pConnection, CommandType pType, string pCommand, int pCommandTimeout)
        {
            var dbDataReaderResult = default(DbDataReader);

            using (DbCommand dbCommand = pConnection.CreateCommand())
            {
                dbCommand.CommandType = pType;
                dbCommand.CommandText = pCommand;
                dbCommand.CommandTimeout = pCommandTimeout;
                dbDataReaderResult = dbCommand.ExecuteReader();
            }

            return dbDataReaderResult;
        }

        /// <summary>
        /// Null entries in the parameter array are skipped rather than added.
        /// </summary>
        public static DbDataReader GetDataReader(DbConnection pConnection, CommandType pType, string pCommand, int pCommandTimeout, params DbParameter[] pParameters)
        {
            DbDataReader dbDataReaderResult = null;
            try
            {
                using (DbCommand dbCommand = pConnection.CreateCommand())
                {
                    dbCommand.CommandType = pType;
                    dbCommand.CommandText = pCommand;
                    dbCommand.CommandTimeout = pCommandTimeout;

                    if (pParameters != null)
                    {
                        foreach (DbParameter dbParameter in pParameters)
                            if (dbParameter != null)
                                dbCommand.Parameters.Add(dbParameter);
                    }

                    // The reader stays open after the command is disposed; the caller must close
                    // it.
                    dbDataReaderResult = dbCommand.ExecuteReader();
                }
            }
            catch (Exception ex)
            {
                // On failure the error and command text are logged and null is returned, so
                // callers must check for null.
                TrackingLog.SaveLog(string.Format("Erro no metodo GetDataReader : {0}-{1}-{2}", ex.GetCompleteExceptionMessage(), ex.StackTrace.ToString(), pCommand), true);
            }

            return dbDataReaderResult;
        }


        /// <summary>
        /// Generates a CSV file containing the data from the selected table or view.
        /// </summary>
        /// <param name="pDataReader">The <see cref="DbDataReader"></see> that describes what data will be extracted.</param>
        /// <param name="pFileName">The name of the CSV file, relative to the current application folder.</param>
        /// <param name="isConnectionOpen">When false, the reader is closed after the file is written.</param>
        public static int DumpTableToFile(DbDataReader pDataReader, string pFileName, bool isConnectionOpen = false)
        {
            // Returns the rows written; an empty reader produces no file and returns 0.
            var result = 0;

            try
            {
                if (pDataReader.HasRows)
                {
                    using (StreamWriter output = File.CreateText(pFileName))
                    {
                        // retrieve the fields name
                        var columns = GetColumnNames(pDataReader).ToArray();
                        var columnsCount = columns.Length;

                        // write the header
                        output.WriteLine(string.Join(",", columns));

                        // retrieve the schema table
                        var schemaTable = pDataReader.GetSchemaTable();

                        while (pDataReader.Read())
                        {
                            //read all the rows
                            var fields =
                                    //Generate a range between 0 i columns. Then get the value for each column.
                                    from i in Enumerable.Range(0, columnsCount)
                                    select pDataReader.GetValue(i) == DBNull.Value
                                        ? "" //Handle null columns
                                        : ((schemaTable.Rows[i]["DataType"].ToString() == "System.DateTime")
                                                ? ((DateTime)pDataReader.GetValue(i)).ToString("yyyy-MM-dd HH:mm:ss")
                                                : (schemaTable.Rows[i]["DataType"].ToString() == "System.Decimal")
                                                        ? ((decimal)pDataReader.GetValue(i)).ToString(new CultureInfo("en-US"))
                                                        : (schemaTable.Rows[i]["DataType"].ToString() == "System.Boolean")
                                                                ? ((bool)pDataReader.GetValue(i)) ? "1" : "0"
                                                                : pDataReader.GetValue(i) + ""
                                            ) + "";

                            // write the line separated with a "," character
                            var f = fields.ToArray();
                            // wrap each field into a " character, escaping " with ""
                            var s = from fld in f select "\"" + fld.Replace("\r", "\\r").Replace("\n", "\\n").Replace("\"", "\"\"").TrimEnd() + "\"";
                            var sl = s.ToArray();
                            output.WriteLine(string.Join(",", sl));
                            // increment the counter
                            result++;
                        }
                    }
                }

                // With isConnectionOpen left false the reader is closed here, after the file has
                // been written.
                if (!isConnectionOpen)
                    pDataReader.Close();
            }
            catch (Exception ex)
            {
                // Only the message survives the rethrow; the original exception type and stack are
                // lost.
                throw new Exception(ex.Message);
            }

            // return the counter
            return result;
        }
    }
}
