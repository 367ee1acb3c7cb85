using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows;
using Galritec.Integrador.Framework;

namespace Galritec.Integrador.Config.ViewModel
{
    /// <summary>
    /// Items of one ERP receipt (store, ticket and sale date) from LOJA_VENDA_PRODUTO, read with the
    /// ERP connection of the user selected in the main window.
    /// </summary>
    public class TicketDetailsViewModel
    {
        private DataView _Items;

        public DateTime SaleDate { get; set; }
        public string Store { get; set; }
        public string SaleNumber { get; set; }

        /// <summary>
        /// Read on first use, once the window binds it.
        /// </summary>
        public DataView Items => _Items ?? (_Items = LoadItems(((AdmUsersViewModel)Application.Current.MainWindow.DataContext).DefaultSettings.GetConnectionString()));

        private DataView LoadItems(string connectionString)
        {
            using (DbConnection connection = new DbConnGeneric().GetDbConnection(connectionString))
            {
                connection.OpenConnection();
                var table = new DataTable();
                table.Load(SqlTableDumper.GetDataReader(connection, CommandType.Text,
                    @"SELECT A.ITEM AS ItemNumber, A.PRODUTO AS ProductCode, A.CODIGO_BARRA AS ProductBarcode, A.QTDE AS Quantity, A.PRECO_LIQUIDO AS Price, A.QTDE * A.PRECO_LIQUIDO AS ItemValue
                      FROM LOJA_VENDA_PRODUTO A
                      WHERE A.CODIGO_FILIAL = @store AND A.TICKET = @ticket AND A.DATA_VENDA = @date
                      ORDER BY A.ITEM",
                    SqlTableDumper.commandTimeout, new SqlParameter("@store", Store), new SqlParameter("@ticket", SaleNumber), new SqlParameter("@date", SaleDate)));
                return table.DefaultView;
            }
        }
    }
}
