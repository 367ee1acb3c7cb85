/*
 * Builds SelectItem lists from database lookups and runs a background check for a newer client
 * version. Each list method opens its own connection from GetConnectionString only when a server
 * is set and either Windows authentication or a username and password are present, runs one fixed
 * query, and turns each row into a SelectItem. In most of these methods, Display joins the trimmed
 * value and the description. UpdateThread polls ClientUpdate about every 900 seconds while the
 * thread in _UpdateThread is running, and makes NewVersionVisibility visible when an update is
 * found.
 */
namespace Galritec.Integrador.Framework
{
    using Galritec.Integrador.Framework;
    using System;
    using System.Data;
    using System.Linq;
    using System.Threading;
    using System.Data.SqlClient;
    using Galritec.Cloud.Model;
    using System.Collections.Generic;
    using Galritec.ServiceClient;
    using System.Runtime.CompilerServices;
    using Windows = System.Windows;
    using System.Windows;
    using Newtonsoft.Json;

    public class ManagerUserViewModel : DefaultSettings
    {
        private Windows.Visibility _NewVersionVisibility = Windows.Visibility.Collapsed;
        private int _IdUserRelation;

        public int IdUserRelation
        {
            get { return _IdUserRelation; }
            set { _IdUserRelation = value; }
        }

        /// <summary>
        /// UpdateThread keeps looping only while this thread's state is Running or Background, so
        /// it must be assigned before that method starts; a null value makes the first check throw.
        /// </summary>
        private Thread _UpdateThread { get; set; }

        [JsonIgnore]
        public GalritecServiceClient Client
        {
            // With no client assigned, each read builds a new GalritecServiceClient from
            // ManagerUserModel's remote URL and token credentials, and that client is not stored
            // in _Client.
            get { return _Client != null ? _Client : new GalritecServiceClient(ManagerUserModel.RemoteUrl, ManagerUserModel.ClientToken.RemoteUsername, ManagerUserModel.ClientToken.RemotePassword, 30); }
            set { _Client = value; }
        }
        private GalritecServiceClient _Client;
        public Windows.Visibility NewVersionVisibility
        {
            get { return _NewVersionVisibility; }
            set { SetProperty(ref _NewVersionVisibility, value, "NewVersionVisibility"); }
        }

        /// <summary>
        /// Option "0" returns a single preselected "(Nenhum)" item without touching the database,
        /// "1" lists rows from EMPRESA, and any other non-empty value lists rows from LOJAS_REDE; a
        /// null or empty option returns an empty list.
        /// </summary>
        public List<SelectItem> GetListValuesComboboxByCompanyOrRede(string pOptMultiCompanyValue)
        {
            List<SelectItem> lstMasterCompanyByOptionChoise = new List<SelectItem>();
            if (string.IsNullOrEmpty(pOptMultiCompanyValue)) return lstMasterCompanyByOptionChoise;
            if (pOptMultiCompanyValue == "0")
            {
                lstMasterCompanyByOptionChoise.Add(new SelectItem { Value = "0", Display = "(Nenhum)", IsSelected = true });
                return lstMasterCompanyByOptionChoise;
            }

            // Without a server or usable credentials, the method returns an empty list and does
            // not try to connect.
            if (!string.IsNullOrWhiteSpace(LocalServer) && (LocalWindowsAuthentication || (!string.IsNullOrWhiteSpace(LocalUsername) && !string.IsNullOrWhiteSpace(LocalPassword))))
            {

                string connectionString = GetConnectionString();

                using (var connection = new SqlConnection(connectionString))
                {
                    // Any failure while opening, querying or reading is swallowed, so the caller
                    // gets whatever items were added before the error, possibly none.
                    try
                    {
                        SqlHelper.OpenConnection(connection);
                        using (var command = connection.CreateCommand())
                        {
                            command.CommandTimeout = 60;
                            command.CommandText = pOptMultiCompanyValue == "1" ?
                                "SELECT [Value] = EMPRESA,  [Display] = DESC_EMPRESA FROM EMPRESA ORDER BY DESC_EMPRESA ASC" :
                                "SELECT [Value] = REDE_LOJAS, [Display] = DESC_REDE_LOJAS FROM LOJAS_REDE ORDER BY DESC_REDE_LOJAS ASC";

                            DataTable dt = new DataTable();
                            dt.Load(command.ExecuteReader());

                            foreach (DataRow dr in dt.Rows)
                            {
                                string value = dr["Value"].ToString();
                                // Value keeps its original padding while Display trims it: Value
                                // "01 " and description " ABC" give Display "01 - ABC".
                                string display = string.Format("{0} - {1}", value.Trim(), dr["Display"].ToString().TrimStart());

                                lstMasterCompanyByOptionChoise.Add(new SelectItem { Value = value, Display = display });
                            }
                        }
                        connection.Close();
                    }
                    catch { }
                }
            }

            return lstMasterCompanyByOptionChoise;
        }

        /// <summary>
        /// Lists rows from LOJA_VENDEDORES for one CODIGO_FILIAL. The guard reads
        /// ManagerUserModel's settings, including DatabaseAcess, instead of this object's own
        /// connection fields. No exception is caught here, so connection and query failures reach
        /// the caller.
        /// </summary>
        private List<SelectItem> GetListValuesComboboxByEcommerceEmployeeDefault(string pStoreCode)
        {
            var lstEcommerceEmployeeDefaultMaster = new List<SelectItem>();

            if (string.IsNullOrEmpty(pStoreCode)) return lstEcommerceEmployeeDefaultMaster;

            if (ManagerUserModel.DatabaseAcess && !string.IsNullOrWhiteSpace(ManagerUserModel.LocalServer) && (ManagerUserModel.LocalWindowsAuthentication || (!string.IsNullOrWhiteSpace(ManagerUserModel.LocalUsername) && !string.IsNullOrWhiteSpace(ManagerUserModel.LocalPassword))))
            {

                string connectionString = GetConnectionString();
                using (var connection = new SqlConnection(connectionString))
                {
                    SqlHelper.OpenConnection(connection);
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandTimeout = 60;
                        command.CommandText = "SELECT [Value] = VENDEDOR,  [Display] = VENDEDOR + ' - ' + VENDEDOR_APELIDO FROM LOJA_VENDEDORES(NOLOCK) WHERE CODIGO_FILIAL = @CODIGO_FILIAL ORDER BY VENDEDOR, VENDEDOR_APELIDO ASC";
                        command.Parameters.AddWithValue("CODIGO_FILIAL", string.IsNullOrEmpty(pStoreCode) ? null : pStoreCode);

                        DataTable dt = new DataTable();
                        dt.Load(command.ExecuteReader());

                        foreach (DataRow dr in dt.Rows)
                        {
                            string value = dr["Value"].ToString();
                            // The query already builds Display as code plus nickname, so the code
                            // appears twice: VENDEDOR "12" with nickname "ABC" becomes "12 - 12 -
                            // ABC".
                            string display = string.Format("{0} - {1}", value.Trim(), dr["Display"].ToString().TrimStart());

                            lstEcommerceEmployeeDefaultMaster.Add(new SelectItem { Value = value, Display = display });
                        }
                    }
                    connection.Close();
                }
            }

            return lstEcommerceEmployeeDefaultMaster;
        }

        /// <summary>
        /// Unlike the other lists, this one starts with a preselected "(Nenhum)" item whose Value
        /// is empty. Each TIPO_FILIAL is trimmed and used as both Value and Display.
        /// </summary>
        public List<SelectItem> GetListValuesComboboxByStore()
        {
            List<SelectItem> lstValue = new List<SelectItem>();
            if (!string.IsNullOrWhiteSpace(LocalServer) && (LocalWindowsAuthentication || (!string.IsNullOrWhiteSpace(LocalUsername) && !string.IsNullOrWhiteSpace(LocalPassword))))
            {

                string connectionString = GetConnectionString();

                using (var connection = new SqlConnection(connectionString))
                {
                    SqlHelper.OpenConnection(connection);
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandTimeout = 60;
                        command.CommandText = "select [Value] = TIPO_FILIAL,[Display]=TIPO_FILIAL from FILIAL_TIPOS(Nolock) Order By 1 ";


                        DataTable dt = new DataTable();
                        dt.Load(command.ExecuteReader());

                        // The placeholder is added only after the query succeeds; when the
                        // credential check fails, the list comes back empty without it.
                        lstValue.Add(new SelectItem { Value = "", Display = "(Nenhum)", IsSelected = true });

                        foreach (DataRow dr in dt.Rows)
                        {
                            var vl = dr["Value"].ToString().Trim();
                            string display = string.Format("{0}", vl);

                            lstValue.Add(new SelectItem { Value = vl, Display = display });
                        }
                    }
                    connection.Close();
                }
            }

            return lstValue;
        }

        /// <summary>
        /// Lists LOJAS_VAREJO ordered by FILIAL. Because the SQL Display already starts with
        /// CODIGO_FILIAL, the final text shows the code twice, as in "001 - 001 - name"; failures
        /// are not caught.
        /// </summary>
        private List<SelectItem> GetListValuesComboboxByEcommerceGetStore()
        {
            List<SelectItem> lstValue = new List<SelectItem>();
            if (!string.IsNullOrWhiteSpace(LocalServer) && (LocalWindowsAuthentication || (!string.IsNullOrWhiteSpace(LocalUsername) && !string.IsNullOrWhiteSpace(LocalPassword))))
            {
                string connectionString = GetConnectionString();

                using (var connection = new SqlConnection(connectionString))
                {
                    SqlHelper.OpenConnection(connection);
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandTimeout = 60;
                        command.CommandText = " Select  [Value] = CODIGO_FILIAL, [Display] = CODIGO_FILIAL + ' - ' + FILIAL From LOJAS_VAREJO(NOLOCK) Order by FILIAL Asc";

                        DataTable dt = new DataTable();
                        dt.Load(command.ExecuteReader());

                        foreach (DataRow dr in dt.Rows)
                        {
                            string value = dr["Value"].ToString();
                            string display = string.Format("{0} - {1}", value.Trim(), dr["Display"].ToString().TrimStart());

                            lstValue.Add(new SelectItem { Value = value, Display = display });
                        }
                    }
                    connection.Close();
                }
            }
            return lstValue;
        }

        /// <summary>
        /// Lists TIPO_PEDIDO rows from LOJA_PEDIDO_TIPO ordered by description; failures propagate
        /// to the caller.
        /// </summary>
        private List<SelectItem> GetListValuesComboboxByEcommerceTypeSale()
        {
            List<SelectItem> lstValue = new List<SelectItem>();
            if (!string.IsNullOrWhiteSpace(LocalServer) && (LocalWindowsAuthentication || (!string.IsNullOrWhiteSpace(LocalUsername) && !string.IsNullOrWhiteSpace(LocalPassword))))
            {
                string connectionString = GetConnectionString();

                using (var connection = new SqlConnection(connectionString))
                {
                    SqlHelper.OpenConnection(connection);
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandTimeout = 60;
                        command.CommandText = "SELECT [Value] = TIPO_PEDIDO,  [Display] = DESC_TIPO_PEDIDO FROM LOJA_PEDIDO_TIPO(NOLOCK) ORDER BY DESC_TIPO_PEDIDO ASC";

                        DataTable dt = new DataTable();
                        dt.Load(command.ExecuteReader());

                        foreach (DataRow dr in dt.Rows)
                        {
                            string value = dr["Value"].ToString();
                            string display = string.Format("{0} - {1}", value.Trim(), dr["Display"].ToString().TrimStart());

                            lstValue.Add(new SelectItem { Value = value, Display = display });
                        }
                    }
                    connection.Close();
                }
            }
            return lstValue;
        }

        private List<SelectItem> GetListValuesComboboxByEcommerceTypeOperationSale()
        {
            List<SelectItem> lstValue = new List<SelectItem>();
            // Besides the usual credential check, this list is loaded only when
            // AppSettingsJaldaNia.TypeDatabase is SQLServer; otherwise it stays empty.
            if (!string.IsNullOrWhiteSpace(LocalServer) && (LocalWindowsAuthentication || (!string.IsNullOrWhiteSpace(LocalUsername) && !string.IsNullOrWhiteSpace(LocalPassword))) && AppSettingsJaldaNia.TypeDatabase == AppSettingsJaldaNia.TypeConnection.SQLServer)
            {
                string connectionString = GetConnectionString();

                using (var connection = new SqlConnection(connectionString))
                {
                    SqlHelper.OpenConnection(connection);
                    using (var command = connection.CreateCommand())
                    {
                        command.CommandTimeout = 60;
                        command.CommandText = "SELECT [Value] = OPERACAO_VENDA,  [Display] = DESC_OPERACAO_VENDA FROM LOJA_OPERACOES_VENDA (NOLOCK) ORDER BY DESC_OPERACAO_VENDA ASC";

                        DataTable dt = new DataTable();
                        dt.Load(command.ExecuteReader());

                        foreach (DataRow dr in dt.Rows)
                        {
                            string value = dr["Value"].ToString();
                            string display = string.Format("{0} - {1}", value.Trim(), dr["Display"].ToString().TrimStart());

                            lstValue.Add(new SelectItem { Value = value, Display = display });
                        }
                    }
                    connection.Close();
                }
            }
            return lstValue;
        }
        public void UpdateThread()
        {
            int _TimeIntervalInSeconds = 900;
            // Starting 890 seconds in the past makes the first check happen after about 10
            // seconds; each later check waits the full 900 seconds, counted from the end of the
            // previous check.
            DateTime _LastCheckUpdate = DateTime.Now.AddSeconds(-890);

            // Both loops stop once the thread state is no longer Running or Background. The inner
            // wait, which sleeps one second at a time, also ends early if the clock moves back
            // before _LastCheckUpdate.
            while (_UpdateThread.ThreadState.InList(ThreadState.Running, ThreadState.Background))
            {
                while (_UpdateThread.ThreadState.InList(ThreadState.Running, ThreadState.Background) && DateTime.Now >= _LastCheckUpdate && DateTime.Now.Subtract(_LastCheckUpdate).TotalSeconds < _TimeIntervalInSeconds) Thread.Sleep(1000);
                // The timestamp is set before the check and again after it, so the next 900
                // seconds count from when the check finishes, however long it takes.
                _LastCheckUpdate = DateTime.Now;

                try
                {
                    ClientUpdate.Staging = ManagerUserModel.Staging;
                    // Only a positive result changes the visibility, and this loop never sets it
                    // back to Collapsed. Any exception from the check is swallowed, so polling
                    // continues.
                    if (ClientUpdate.CheckForUpdate(false)) NewVersionVisibility = Windows.Visibility.Visible;
                }
                catch { }

                _LastCheckUpdate = DateTime.Now;
            }
        }
    }
}
