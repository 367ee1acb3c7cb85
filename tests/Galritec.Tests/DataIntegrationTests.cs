using System.Data.SqlClient;
using System.Linq;
using Galritec.Framework.DataIntegration;
using Xunit;

namespace Galritec.Tests
{
    public class DataIntegrationTests
    {
        /// <summary>Points the integration at the stand-in instead of the config's connection.</summary>
        private class StandInIntegration : DataIntegration
        {
            public StandInIntegration(string connectionString)
            {
                _databaseConnectionString = connectionString;
            }
        }

        [Fact]
        public void GetScriptSQLServer_maps_the_source_rows_into_insert_and_parameter_lines()
        {
            using (var sql = new SqlServerStandIn())
            {
                // One active, non-procedure mapping from PRODUTOS to TB_PRODUTO with an empty
                // Parameters column, so the query gets no where clause.
                sql.WriteTable("IntegrationTable", "Id,IntegrationTypeId,NameFrom,TableNameTo,Parameters,isProcedure,Inactive\n1,1,PRODUTOS,TB_PRODUTO,,False,False\n");
                // Descricao defaults to "sem nome", which the second row needs because its
                // DESC_PRODUTO is empty.
                sql.WriteTable("IntegrationTableField", "Id,IntegrationTableId,FieldNameFrom,FieldNameTo,TypeFieldTo,ValueDefault,Mask\n"
                    + "1,1,PRODUTO,Codigo,System.Int32,,\n2,1,DESC_PRODUTO,Descricao,System.String,sem nome,\n3,1,PRECO,Preco,System.Decimal,,\n");
                sql.WriteTable("PRODUTOS", "PRODUTO,DESC_PRODUTO,PRECO\n10,Caneta,2.50\n11,,3\n");

                // ToList enumerates the whole script here, so the journal below already holds the
                // source query.
                var lines = new StandInIntegration(sql.ConnectionString).GetScriptSQLServer(IntegrationType.ClientStoreSQlite, GenerateScriptTableTemporary.No).ToList();

                // The cmd line appears only once, before the first row; later rows repeat only
                // cmt, param and exec. Decimals get two places, so 3 becomes 3.00. Only the
                // decimal is quoted in the cmt line, and the empty description takes the default.
                Assert.Equal(new[]
                {
                    "cmt=>INSERT INTO TB_PRODUTO (Codigo, Descricao, Preco) values (10, Caneta, '2.50') ",
                    "cmd=>INSERT INTO TB_PRODUTO ( Codigo, Descricao, Preco ) VALUES ( @Codigo, @Descricao, @Preco ) ;",
                    "param=>@Codigo=10", "param=>@Descricao=Caneta", "param=>@Preco=2.50", "exec=>",
                    "cmt=>INSERT INTO TB_PRODUTO (Codigo, Descricao, Preco) values (11, sem nome, '3.00') ",
                    "param=>@Codigo=11", "param=>@Descricao=sem nome", "param=>@Preco=3.00", "exec=>",
                }, lines);
                // Columns are selected in mapping order, and no Where follows because Parameters
                // is empty.
                Assert.Equal("Select PRODUTO, DESC_PRODUTO, PRECO from PRODUTOS  ", sql.Journal().Last());
            }
        }

        [Fact]
        public void GetScriptSQLServer_with_a_temporary_table_inserts_the_rows_into_it()
        {
            using (var sql = new SqlServerStandIn())
            {
                sql.WriteTable("IntegrationTable", "Id,IntegrationTypeId,NameFrom,TableNameTo,Parameters,isProcedure,Inactive\n1,1,PRODUTOS,TB_PRODUTO,,False,False\n");
                sql.WriteTable("IntegrationTableField", "Id,IntegrationTableId,FieldNameFrom,FieldNameTo,TypeFieldTo,ValueDefault,Mask\n1,1,PRODUTO,Codigo,System.Int32,,\n");
                sql.WriteTable("PRODUTOS", "PRODUTO\n10\n");

                var lines = new StandInIntegration(sql.ConnectionString).GetScriptSQLServer(IntegrationType.ClientStoreSQlite, GenerateScriptTableTemporary.Yes).ToList();

                // With a temporary table, the script drops any existing #TB_PRODUTO and creates it
                // again.
                Assert.StartsWith("cmd=>IF OBJECT_ID('tempdb..#TB_PRODUTO') IS NOT NULL DROP TABLE #TB_PRODUTO CREATE TABLE [#TB_PRODUTO]", lines[1]);
                // The parameterised insert then targets #TB_PRODUTO instead of TB_PRODUTO.
                Assert.Equal("cmd=>INSERT INTO #TB_PRODUTO ( Codigo ) VALUES ( @Codigo ) ;", lines[3]);
            }
        }

        [Fact]
        public void GetScriptSQLServer_sends_the_metadata_filter_with_the_given_parameter_value()
        {
            using (var sql = new SqlServerStandIn())
            {
                // The Parameters column holds the where clause and names @pLoja, which the caller
                // must supply.
                sql.WriteTable("IntegrationTable", "Id,IntegrationTypeId,NameFrom,TableNameTo,Parameters,isProcedure,Inactive\n1,1,PRODUTOS,TB_PRODUTO,LOJA = @pLoja,False,False\n");
                sql.WriteTable("IntegrationTableField", "Id,IntegrationTableId,FieldNameFrom,FieldNameTo,TypeFieldTo,ValueDefault,Mask\n1,1,PRODUTO,Codigo,System.Int32,,\n");
                sql.WriteTable("PRODUTOS", "PRODUTO\n10\n");

                // The filter value is passed as a SqlParameter after the two options.
                var lines = new StandInIntegration(sql.ConnectionString).GetScriptSQLServer(IntegrationType.ClientStoreSQlite, GenerateScriptTableTemporary.No, new SqlParameter("@pLoja", "01")).ToList();

                Assert.Equal(new[] { "cmt=>INSERT INTO TB_PRODUTO (Codigo) values (10) ", "cmd=>INSERT INTO TB_PRODUTO ( Codigo ) VALUES ( @Codigo ) ;", "param=>@Codigo=10", "exec=>" }, lines);
                // With a filter, the query goes through sp_executesql. Here the declared type is
                // varchar(2), matching the two-character value "01".
                Assert.Equal("sp_executesql 'Select PRODUTO from PRODUTOS  Where LOJA = @pLoja ', '@pLoja varchar(2)', @pLoja='01'", sql.Journal().Last());
            }
        }
    }
}
