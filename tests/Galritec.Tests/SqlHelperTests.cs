/*
 * Runs SqlHelper calls and SqlBulkCopy over a real SqlConnection to SqlServerStandIn, then
 * compares the server's journal line by line with what was sent.
 */
using System.Data;
using System.Data.SqlClient;
using Xunit;

namespace Galritec.Tests
{
    public class SqlHelperTests
    {
        [Fact]
        public void SqlHelper_reads_a_served_table_and_bulk_copy_rows_reach_the_server()
        {
            using (var sql = new SqlServerStandIn())
            using (var connection = new SqlConnection(sql.ConnectionString))
            {
                // The first CSV line names the columns. Row 11's empty DESC_PRODUTO reads back as
                // DBNull, and its PRECO of 3 reads back as decimal 3.00.
                sql.WriteTable("PRODUTO", "PRODUTO,DESC_PRODUTO,PRECO\n10,Caneta,2.50\n11,,3\n");
                connection.OpenConnection();

                Assert.Equal(10, SqlHelper.ExecuteScalar(connection, "SELECT PRODUTO FROM dbo.PRODUTO WHERE DESC_PRODUTO = @desc", new SqlParameter("@desc", "Caneta")));
                var table = new DataTable();
                table.Load(connection.ExecuteDataReader(60, "SELECT * FROM [PRODUTO]"));
                Assert.Equal(new object[] { 11, System.DBNull.Value, 3.00m }, table.Rows[1].ItemArray);

                table.Rows.Clear();
                table.Rows.Add(12, "Lápis", 1.25m);
                table.Rows.Add(13, null, null);
                // The bulk column types come from the loaded table's int, string and decimal
                // columns, giving Int, NVarChar(4000) and Decimal(38,2) below.
                using (var bulk = new SqlBulkCopy(connection) { DestinationTableName = "PRODUTO" })
                    bulk.WriteToServer(table);

                // The parameterized scalar travels as sp_executesql. The bulk copy first asks for
                // metadata with FMTONLY, then writes one BULK line per row, with nulls as NULL.
                Assert.Equal(new[]
                {
                    "sp_executesql 'SELECT PRODUTO FROM dbo.PRODUTO WHERE DESC_PRODUTO = @desc', '@desc varchar(6)', @desc='Caneta'",
                    "SELECT * FROM [PRODUTO]",
                    "select @@trancount; SET FMTONLY ON select * from PRODUTO SET FMTONLY OFF exec ..sp_tablecollations_100 N'.[PRODUTO]'",
                    "insert bulk PRODUTO ([PRODUTO] Int, [DESC_PRODUTO] NVarChar(4000), [PRECO] Decimal(38,2))",
                    "BULK PRODUTO PRODUTO=12, DESC_PRODUTO='Lápis', PRECO=1.25",
                    "BULK PRODUTO PRODUTO=13, DESC_PRODUTO=NULL, PRECO=NULL",
                }, sql.Journal());
            }
        }
    }
}
