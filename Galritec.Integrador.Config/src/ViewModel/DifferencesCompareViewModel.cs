/*
 * Compares sales recorded in the ERP database with sales returned by the Zenratix cloud service
 * over a date range, and exposes ticket-level differences to a WPF view. SaleAnalysisCompare
 * drives the work. ValidateResource checks the dates and the connection. SyntheticErpSale and
 * SyntheticZenratixSale then fetch per-store, per-day totals for SaleSyntheticVo. Only when that
 * comparison reports rows are per-ticket data fetched with AnalyticalErpSale and
 * AnalyticalZenratixSale and compared by SaleAnalyticalVo into CompareResult. The ERP queries get
 * their store list and company condition from StoreFilter and CompanyFilter, which add
 * DbParameters to a list shared with the query call, while user-facing text gathers in Message
 * with a MessageCode.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Windows;
using Galritec.Cloud.Model;
using Galritec.Cloud.Model.Model.Sale;
using Galritec.Framework.Message;
using Galritec.Integrador.Config.Model;
using Galritec.Integrador.Config.Model.Sale;
using Galritec.Integrador.Config.Model.Sale.Analytical;
using Galritec.Integrador.Config.Model.VO;
using Galritec.Integrador.Config.Services;
using Galritec.Integrador.Framework;
using Galritec.Integrador.Framework.Concret.V1;

namespace Galritec.Integrador.Config.ViewModel
{
    public class DifferencesCompareViewModel : BaseViewModel, IDisposable
    {

        #region Properties
        /// <summary>
        /// Source of the ERP connection string and of the user model whose token and filter
        /// selections every query here uses.
        /// </summary>
        private DefaultSettings _DefaultSettings;
        public DefaultSettings DefaultSettings
        {
            get { return _DefaultSettings; }
            set { SetProperty(ref _DefaultSettings, value); }
        }

        /// <summary>
        /// Treats an empty value or "0" in LstMultiCompanySelectValue as no company selection, so
        /// CompanyFilter adds no company or network condition; any other value counts as a
        /// selection.
        /// </summary>
        private bool IsValidCompanySelectValue()
        {
            if (string.IsNullOrEmpty(ConnectedUser.LstMultiCompanySelectValue.Value)) return false;
            if (ConnectedUser.LstMultiCompanySelectValue.Value == "0") return false;
            return true;
        }

        /// <summary>
        /// Ticket-level differences from SaleAnalyticalVo, replaced through SetProperty so the
        /// bound view is notified. It is assigned only when the daily totals differ, so otherwise
        /// it keeps the result of an earlier run.
        /// </summary>
        private ObservableCollection<SaleAnalyticalCompareResult> _CompareResult;
        public ObservableCollection<SaleAnalyticalCompareResult> CompareResult
        {
            get => _CompareResult;
            set => SetProperty(ref _CompareResult, value);
        }

        /// <summary>
        /// Entries are only ever added in this class, never removed, so messages from earlier calls
        /// remain in the list.
        /// </summary>
        public List<string> Message { get; set; }
        /// <summary>
        /// Set to 16 by validation and connection failures and to 64 when a query returns no rows
        /// or no differences are found; the last assignment wins.
        /// </summary>
        public int MessageCode { get; set; }
        /// <summary>
        /// Prefixes every message with a newline, so ["A", "B"] yields "\nA\nB" and an empty list
        /// yields an empty string.
        /// </summary>
        public string ErrorMessage()
        {
            string result = "";
            foreach (string msg in Message)
            {
                result = result + "\n" + msg;
            }
            return result;
        }

        /// <summary>
        /// Same object as DefaultSettings.ManagerUserModel; its selection values drive
        /// CompanyFilter and the store-type condition in both ERP queries.
        /// </summary>
        public ManagerUserModel ConnectedUser { get; set; }

        #endregion Properties

        /// <summary>
        /// Static, so all instances write through one logger.
        /// </summary>
        private static ILogAppender logger = LogAppender.GetLog();
        private SchedulerManager _Scheduler = null;

        #region public Methods

        /// <summary>
        /// Takes the user model from the settings; an exception here is only written to TrackingLog
        /// and not rethrown.
        /// </summary>
        public DifferencesCompareViewModel(DefaultSettings settings)
        {
            try
            {
                DefaultSettings = settings;
                ConnectedUser = DefaultSettings.ManagerUserModel;
                Message = new List<string>();
            }
            catch (Exception ex)
            {
                TrackingLog.SaveLog($"Erro no LoadSettings=> {ex.GetCompleteExceptionMessage()}");
            }
        }

        /// <summary>
        /// Runs every check instead of stopping at the first, so one call can add several messages;
        /// the stores argument is not examined. Returns true only when Message is empty after the
        /// checks, which also counts entries left by earlier calls.
        /// </summary>
        private bool ValidateResource(string stores, string startdate, string enddate)
        {
            if (startdate.IsNullOrEmpty() || (enddate.IsNullOrEmpty()))
            {
                Message.Add("Utilize datas válidas.");
                MessageCode = 16;
            }
            // A missing date falls back to DateTime.Now only so the difference can still be
            // computed, since the missing-date message is already recorded. A date not in
            // dd/MM/yyyy form makes ParseExact throw, which reaches the catch in
            // SaleAnalysisCompare.
            var periodStart = startdate.IsNullOrEmpty() ? DateTime.Now : DateTime.ParseExact(startdate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            var periodEnd = enddate.IsNullOrEmpty() ? DateTime.Now : DateTime.ParseExact(enddate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            var diffDates = periodEnd - periodStart;

            // Days counts whole days between the two dates: a start on day 1 and an end on day 32
            // of a span gives 31 and passes, while an end one day later gives 32 and fails.
            if (diffDates.Days > 31)
            {
                Message.Add("Não é possível comparar um intervalo maior do que 30 dias.");
                MessageCode = 16;
            }

            // An end before the start gives a negative Days value; equal dates give 0 and are
            // accepted.
            if (diffDates.Days < 0)
            {
                Message.Add("A data final deve ser maior que a data inicial informada.");
                MessageCode = 16;
            }

            // Also fails when the user model has DatabaseAcess off, even if a connection string
            // exists.
            if (string.IsNullOrEmpty(DefaultSettings.GetConnectionString()) || !DefaultSettings.ManagerUserModel.DatabaseAcess)
            {
                Message.Add("Não foi possível conectar na base do ERP.");
                MessageCode = 16;
            }

            return Message.Any() ? false : true;
        }

        #region SqlHelper

        /// <summary>
        /// Builds a provider-specific parameter through a short-lived command on the same
        /// connection; only the parameter is kept, and a null value becomes an empty string.
        /// </summary>
        private static DbParameter CreateParameter(DbConnection connection, string name, string value)
        {
            using (DbCommand command = connection.CreateCommand())
            {
                DbParameter parameter = command.CreateParameter();
                parameter.ParameterName = name;
                parameter.Value = value ?? string.Empty;
                return parameter;
            }
        }

        private string StoreFilter(DbConnection connection, string stores, List<DbParameter> parameters)
        {
            // With no stores the list becomes the column itself, A.CODIGO_FILIAL IN
            // (A.CODIGO_FILIAL), which matches every row with a non-null store code, so no store
            // restriction applies.
            if (stores.IsNullOrEmpty()) return "A.CODIGO_FILIAL";
            List<string> names = new List<string>();
            foreach (string code in stores.Split(','))
            {
                string name = "@store" + names.Count;
                parameters.Add(CreateParameter(connection, name, code));
                names.Add(name);
            }
            return string.Join(", ", names);
        }

        /// <summary>
        /// Returns an extra WHERE fragment beginning with AND, or an empty string, and adds the
        /// matching parameter to parameters.
        /// </summary>
        private string CompanyFilter(DbConnection connection, List<DbParameter> parameters)
        {
            if (!IsValidCompanySelectValue()) return "";
            // Value "1" filters on the company number, with SQL converting the parameter to INT;
            // any other valid value filters on the store network using the trimmed selection.
            if (ConnectedUser.LstMultiCompanySelectValue.Value == "1")
            {
                parameters.Add(CreateParameter(connection, "@company", ConnectedUser.LstTypeMultiCompanySelectValue.Value));
                return " AND FB.EMPRESA = CONVERT(INT, @company)";
            }
            parameters.Add(CreateParameter(connection, "@network", ConnectedUser.LstTypeMultiCompanySelectValue.Value.Trim()));
            return " AND FB.REDE_LOJAS = @network ";
        }

        /// <summary>
        /// Reads ERP totals for the inclusive range startdate to enddate, one row per store and
        /// date. Both dates are written into the SQL as yyyyMMdd literals, while store and company
        /// values travel as parameters.
        /// </summary>
        private List<SaleSyntheticBdResult> SyntheticErpSale(string stores, DateTime startdate, DateTime enddate)
        {

            List<SaleSyntheticBdResult> result = new List<SaleSyntheticBdResult>();
            using (DbConnection myConnection = new DbConnGeneric().GetDbConnection(DefaultSettings.GetConnectionString()))
            {
                myConnection.OpenConnection();

                List<DbParameter> parameters = new List<DbParameter>();
                // StoreFilter and CompanyFilter run while this string is built, so parameters is
                // already filled when GetDataReader receives it. TotalSale is gross value minus
                // exchanges, item discounts and payment discounts, and quantities are net of
                // exchanged units.
                string comm = $@"
                SELECT 
                            A.CODIGO_FILIAL AS StoreCode, B.DATA AS SaleDate, CONVERT(NUMERIC(18, 2), SUM(A.QTDE_TOTAL - A.QTDE_TROCA_TOTAL)) AS TotalQuantitySale, 
                            SUM(A.VALOR_TIKET) AS SubTotalSale, SUM(A.VALOR_VENDA_BRUTA) - SUM(A.VALOR_TROCA) - SUM(A.DESCONTO) - SUM(B.DESCONTO_PGTO) AS TotalSale, 
                            CONVERT(NUMERIC(18, 2), SUM(A.QTDE_TROCA_TOTAL)) AS TotalQuantityDevol, 
                            SUM(A.VALOR_TROCA) AS TotalDevol 
                FROM LOJA_VENDA A 
                INNER JOIN LOJA_VENDA_PGTO B ON A.CODIGO_FILIAL_PGTO = B.CODIGO_FILIAL 
                       AND A.TERMINAL_PGTO = B.TERMINAL 
                       AND A.LANCAMENTO_CAIXA = B.LANCAMENTO_CAIXA 
                 INNER JOIN LOJA_OPERACOES_VENDA C ON A.OPERACAO_VENDA = C.OPERACAO_VENDA 
                 INNER JOIN LOJA_FORMAS_PGTO D ON B.COD_FORMA_PGTO = D.COD_FORMA_PGTO
                 INNER JOIN LOJAS_VAREJO FA ON A.CODIGO_FILIAL = FA.CODIGO_FILIAL 
                 INNER JOIN FILIAIS FB ON FA.FILIAL = FB.FILIAL 
                 WHERE B.DATA BETWEEN '{startdate.ToString("yyyyMMdd")}' AND '{enddate.ToString("yyyyMMdd")}' 
                 AND A.CODIGO_FILIAL IN (" + StoreFilter(myConnection, stores, parameters) + ") " + CompanyFilter(myConnection, parameters) + $"{(ConnectedUser.LstOptTypeStoreSelectValue != null && !string.IsNullOrEmpty(ConnectedUser.LstOptTypeStoreSelectValue.Value) ? $" AND FB.TIPO_FILIAL IN ({ConnectedUser.LstOptTypeStoreSelectValue.Value})" : "")}" +
                $"GROUP BY B.DATA, A.CODIGO_FILIAL ORDER BY A.CODIGO_FILIAL, B.DATA";
                DbDataReader myReader = SqlTableDumper.GetDataReader(myConnection, System.Data.CommandType.Text, comm, SqlTableDumper.commandTimeout, parameters.ToArray());
                // With no rows the method records message code 64 and returns an empty list, which
                // SaleAnalysisCompare still passes on to the comparison.
                if (myReader.HasRows)
                {
                    List<SaleItem> results = new List<SaleItem>();
                    while (myReader.Read())
                    {
                        results.Add(new SaleItem
                        {
                            StoreCode = myReader.GetString(0),
                            SaleDate = myReader.IsDBNull(1) ? new DateTime?() : myReader.GetDateTime(1),
                            TotalQuantitySale = myReader.IsDBNull(2) ? 0 : myReader.GetDecimal(2),
                            SubtotalSale = myReader.IsDBNull(3) ? 0 : myReader.GetDecimal(3),
                            TotalSale = myReader.IsDBNull(4) ? 0 : myReader.GetDecimal(4),
                            TotalQuantityDevol = myReader.IsDBNull(5) ? 0 : myReader.GetDecimal(5),
                            TotalDevol = myReader.IsDBNull(6) ? 0 : myReader.GetDecimal(6)
                        });
                    }
                    if (results.Any())
                    {
                        // Regroups rows by distinct store code in order of first appearance;
                        // because the query already sorts by store and date, the output keeps that
                        // order.
                        foreach (var code in results.Select(x => x.StoreCode).Distinct())
                        {
                            var items = results.FindAll(x => x.StoreCode == code);
                            foreach (var item in items)
                            {
                                result.Add(new SaleSyntheticBdResult
                                {
                                    StoresCode = item.StoreCode,
                                    SaleDate = item.SaleDate,
                                    TotalQuantitySale = item.TotalQuantitySale,
                                    SubTotalSale = item.SubtotalSale,
                                    TotalSale = item.TotalSale,
                                    TotalQuantityDevol = item.TotalQuantityDevol,
                                    TotalDevol = item.TotalDevol
                                });
                            }
                        }
                    }
                }
                else
                {
                    Console.WriteLine("No rows found.");
                    myReader.NextResult();
                    Message.Add("Não foram encontrados resultados para a consulta");
                    MessageCode = 64;
                    return new List<SaleSyntheticBdResult>();
                }
                myReader.Close();
            }

            return result;
        }

        #endregion SqlHelper

        /// <summary>
        /// Fetches the same per-store, per-day totals from the cloud service and flattens them to
        /// one row per store item.
        /// </summary>
        private List<SaleSyntheticApiResult> SyntheticZenratixSale(string store, DateTime startdate, DateTime enddate)
        {

            // Logs the user name, client id and only the length of the password.
            logger.Info("Inicializando o serviço ConfigServiceClient. " +
                $"Username: {DefaultSettings?.ManagerUserModel?.ClientToken?.RemoteUsername} " +
                $"PassLength : {DefaultSettings?.ManagerUserModel?.ClientToken?.RemotePassword?.Length} " +
                $"ClientId: {DefaultSettings?.ManagerUserModel?.ClientToken?.ClientId} ");

            ConfigServiceClient serviceClient = new ConfigServiceClient(
                DefaultSettings.ManagerUserModel.ClientToken.RemoteUsername,
                DefaultSettings.ManagerUserModel.ClientToken.RemotePassword,
                DefaultSettings.ManagerUserModel.ClientToken.ClientId, 600);

            logger.Info("Obtendo o total de Vendas");
            var sales = serviceClient.GetTotalSales(Convert.ToString(store), startdate, enddate);
            List<SaleSyntheticApiResult> result = new List<SaleSyntheticApiResult>();
            // A null response or a null store list gives an empty result instead of an error, so
            // the comparison runs against an empty cloud side.
            if (sales == null)
            {
                logger.Info("Erro - A api 'api/unicosale/GetTotalSales' retornou vazio");
                return result;
            }
            if (sales.Stores == null)
            {
                logger.Info("Fim - Não foi retornada qualquer loja para o filtro selecionado");
                return result;
            }
            logger.Info("Inicio - Obter resultado por loja");
            // Each item inherits the code of the store it belongs to; for two stores with three
            // daily items each, six rows result.
            foreach (Store st in sales.Stores)
            {
                logger.Info($"StoreCode: {st?.StoreCode}");
                var storeCode = st.StoreCode;
                foreach (var item in st.StoreItem)
                {
                    var saleDate = item.SaleDate;
                    result.Add(new SaleSyntheticApiResult
                    {
                        StoreCode = storeCode,
                        SaleDate = saleDate,
                        TotalQuantitySale = item.TotalQuantitySale,
                        SubTotalSale = item.SubtotalSale,
                        TotalSale = item.TotalSale,
                        TotalQuantityDevol = item.TotalQuantityDevol,
                        TotalDevol = item.TotalDevol
                    });
                }
            }
            logger.Info("Fim - Obtenção vendas sintéticas Zenratix");
            return result;
        }
        
        /// <summary>
        /// Reads one ungrouped row per ticket for the range, adding payment fields and a cancel
        /// flag for the ticket-level comparison. Unlike SyntheticErpSale, it checks the connection
        /// itself and adds no message when no rows are found.
        /// </summary>
        private List<SaleAnalyticalBdResult> AnalyticalErpSale(string store, DateTime startdate, DateTime enddate)
        {
            // Validações
            bool invalidConnectionString = string.IsNullOrEmpty(DefaultSettings.GetConnectionString()) || !DefaultSettings.ManagerUserModel.DatabaseAcess;
            if (invalidConnectionString)
            {
                Message.Add("Não foi possível conectar na base do ERP");
                MessageCode = 16;
                return new List<SaleAnalyticalBdResult>();
            }

            List<SaleAnalyticalBdResult> result = new List<SaleAnalyticalBdResult>();
            using (DbConnection myConnection = new DbConnGeneric().GetDbConnection(DefaultSettings.GetConnectionString()))
            {
                myConnection.OpenConnection();

                List<DbParameter> parameters = new List<DbParameter>();
                // Cancel is 1 when A.DATA_HORA_CANCELAMENTO holds a value and 0 otherwise, and the
                // ticket number is trimmed in SQL. Store and company filters are built as in
                // SyntheticErpSale, with parameters filled before the query runs.
                string comm = $@"
                SELECT 

                        RTRIM(LTRIM(A.TICKET)) AS SaleNumber, 
                        A.CODIGO_FILIAL AS StoreCode, 
                        B.DATA AS SaleDate, 
                        CONVERT(DECIMAL,(A.QTDE_TOTAL - A.QTDE_TROCA_TOTAL)) AS TotalQuantitySale, 
                        (A.VALOR_TIKET) AS SubTotalSale, 
                        (A.VALOR_VENDA_BRUTA) - (A.VALOR_TROCA) - (A.DESCONTO) - (B.DESCONTO_PGTO) AS TotalSale, 
                        CONVERT(DECIMAL,(A.QTDE_TROCA_TOTAL)) AS TotalQuantityDevol, 
                        (A.VALOR_TROCA) AS TotalDevol, 
                        A.VALOR_PAGO AS ValorPago, 
                        A.VALOR_VENDA_BRUTA AS ValorVendaBruta, 
                        A.DESCONTO AS Desconto, 
                        A.VALOR_TROCA AS ValorTroca, 
                        B.DESCONTO_PGTO AS DescontoPgto, 
                        CASE WHEN (A.DATA_HORA_CANCELAMENTO IS NULL) THEN 0 ELSE 1 END AS Cancel 
                 FROM LOJA_VENDA A 
                 INNER JOIN LOJA_VENDA_PGTO B ON A.CODIGO_FILIAL_PGTO = B.CODIGO_FILIAL 
                    AND A.TERMINAL_PGTO = B.TERMINAL 
                    AND A.LANCAMENTO_CAIXA = B.LANCAMENTO_CAIXA 
                INNER JOIN LOJA_OPERACOES_VENDA C ON A.OPERACAO_VENDA = C.OPERACAO_VENDA 
                INNER JOIN LOJA_FORMAS_PGTO D ON B.COD_FORMA_PGTO = D.COD_FORMA_PGTO
                INNER JOIN LOJAS_VAREJO FA ON A.CODIGO_FILIAL = FA.CODIGO_FILIAL 
                INNER JOIN FILIAIS FB ON FA.FILIAL = FB.FILIAL 
                WHERE B.DATA BETWEEN '{startdate.ToString("yyyyMMdd")}' AND '{enddate.ToString("yyyyMMdd")}' 
                AND A.CODIGO_FILIAL IN (" + StoreFilter(myConnection, store, parameters) + ") " + CompanyFilter(myConnection, parameters) + $"{(ConnectedUser.LstOptTypeStoreSelectValue != null && !string.IsNullOrEmpty(ConnectedUser.LstOptTypeStoreSelectValue.Value) ? $" AND FB.TIPO_FILIAL IN ({ConnectedUser.LstOptTypeStoreSelectValue.Value})" : "")}" +
                $"ORDER BY B.CODIGO_FILIAL, A.TICKET";
                DbDataReader myReader = SqlTableDumper.GetDataReader(myConnection, System.Data.CommandType.Text, comm, SqlTableDumper.commandTimeout, parameters.ToArray());
                if (myReader.HasRows)
                {
                    List<SaleItem> results = new List<SaleItem>();
                    while (myReader.Read())
                    {
                        // Column indexes follow the SELECT order; numeric NULLs become 0, and only
                        // a cancel value of 1 sets Cancel.
                        results.Add(new SaleItem
                        {
                            SaleNumber = myReader.GetString(0),
                            StoreCode = myReader.GetString(1),
                            SaleDate = myReader.IsDBNull(2) ? new DateTime?() : myReader.GetDateTime(2),
                            TotalQuantitySale = myReader.IsDBNull(3) ? 0 : myReader.GetDecimal(3),
                            SubtotalSale = myReader.IsDBNull(4) ? 0 : myReader.GetDecimal(4),
                            TotalSale = myReader.IsDBNull(5) ? 0 : myReader.GetDecimal(5),
                            TotalQuantityDevol = myReader.IsDBNull(6) ? 0 : myReader.GetDecimal(6),
                            TotalDevol = myReader.IsDBNull(7) ? 0 : myReader.GetDecimal(7),
                            ValorPago = myReader.IsDBNull(8) ? 0 : myReader.GetDecimal(8),
                            ValorVendaBruta = myReader.IsDBNull(9) ? 0 : myReader.GetDecimal(9),
                            Desconto = myReader.IsDBNull(10) ? 0 : myReader.GetDecimal(10),
                            ValorTroca = myReader.IsDBNull(11) ? 0 : myReader.GetDecimal(11),
                            DescontoPgto = myReader.IsDBNull(12) ? 0 : myReader.GetDecimal(12),
                            Cancel = (myReader.IsDBNull(13) ? 0 : myReader.GetInt32(13)) == 1 ? true : false
                        });
                    }
                    if (results.Any())
                    {
                        // Same regrouping by store code as in SyntheticErpSale; within each store
                        // the rows keep the query's ticket order.
                        foreach (var code in results.Select(x => x.StoreCode).Distinct())
                        {
                            var items = results.FindAll(x => x.StoreCode == code);
                            foreach (var item in items)
                            {
                                result.Add(new SaleAnalyticalBdResult
                                {
                                    SaleNumber = item.SaleNumber,
                                    StoreCode = item.StoreCode,
                                    SaleDate = item.SaleDate,
                                    TotalQuantitySale = item.TotalQuantitySale,
                                    SubTotalSale = item.SubtotalSale,
                                    TotalSale = item.TotalSale,
                                    TotalQuantityDevol = item.TotalQuantityDevol,
                                    TotalDevol = item.TotalDevol,
                                    ValorPago = item.ValorPago,
                                    ValorVendaBruta = item.ValorVendaBruta,
                                    Desconto = item.Desconto,
                                    ValorTroca = item.ValorTroca,
                                    DescontoPgto = item.DescontoPgto,
                                    Cancel = item.Cancel
                                });
                            }
                        }
                    }
                }
                else
                {
                    Console.WriteLine("No rows found.");
                    myReader.NextResult();
                }
                myReader.Close();
            }
            return result;
        }
     
        /// <summary>
        /// Fetches ticket-level sales from the cloud service and flattens stores, tickets and
        /// ticket items into one row per item. The store code comes from the store and the sale
        /// date from the ticket.
        /// </summary>
        private List<SaleAnalyticalApiResult> AnalyticalZenratixSale(string store, DateTime startdate, DateTime enddate)
        {

            ConfigServiceClient serviceClient = new ConfigServiceClient(
                DefaultSettings.ManagerUserModel.ClientToken.RemoteUsername,
                DefaultSettings.ManagerUserModel.ClientToken.RemotePassword,
                DefaultSettings.ManagerUserModel.ClientToken.ClientId, 30);

            var sales = serviceClient.GetSalesDaily(Convert.ToString(store), startdate, enddate);

            List<SaleAnalyticalApiResult> result = new List<SaleAnalyticalApiResult>();            
            foreach (Store st in sales.Stores)
            {
                var storeCode = st.StoreCode;
                foreach (var ticket in st.StoreTicket)
                {
                    var saleDate = ticket.SaleDate;
                    // A ticket with two items yields two rows sharing the ticket's store code and
                    // date.
                    foreach (var item in ticket.StoreTicketItem)
                    {
                        result.Add(new SaleAnalyticalApiResult
                        {
                            StoreCode = storeCode,
                            SaleDate = saleDate,
                            SaleNumber = item.SaleNumber,
                            TotalQuantitySale = item.TotalQuantitySale,
                            SubTotalSale = item.SubtotalSale,
                            TotalSale = item.TotalSale,
                            TotalQuantityDevol = item.TotalQuantityDevol,
                            TotalDevol = item.TotalDevol,
                            Confirmed = item.Confirmed,
                            Pending = item.Pending,
                            Cancel = item.Cancel
                        });
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Entry point for the view's compare command. parameter must be an object[] holding store
        /// codes, start date and end date in that order, with dates as dd/MM/yyyy text. Returns
        /// true only when the ticket-level comparison produced rows in CompareResult; failed
        /// validation, no differences and exceptions return false.
        /// </summary>
        public bool SaleAnalysisCompare(object parameter)
        {
            try
            {
                logger.Info("Início - SaleAnalysisCompare");
                // A null store makes store.ToString() throw, and a parameter of the wrong shape
                // fails the cast; both are caught below.
                var store = ((object[])parameter)[0];
                var startDate = ((object[])parameter)[1]?.ToString();
                var endDate = ((object[])parameter)[2]?.ToString();
                logger.Info($"Store: {store} - startDate: {startDate} - endDate: {endDate}");

                logger.Info("Validando os dados informados");
                if (!ValidateResource(store.ToString(), startDate, endDate))
                    return false;

                // Parsing repeats here because ValidateResource does not return the dates it
                // parsed.
                DateTime sDate = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                DateTime eDate = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);

                logger.Info("Obtendo as vendas do Erp");
                List<SaleSyntheticBdResult> erpSynthetic = SyntheticErpSale(store.ToString(), sDate, eDate);

                logger.Info("Obtendo as vendas do Zenratix");
                List<SaleSyntheticApiResult> zenratixSynthetic = SyntheticZenratixSale(store.ToString(), sDate, eDate);

                logger.Info("Inicializando a análise de vendas Sintéticas");
                SaleSyntheticVo synthetic = new SaleSyntheticVo(erpSynthetic, zenratixSynthetic);

                logger.Info("Comparando as vendas");
                // The ticket-level ERP query and cloud call run only when the per-day totals
                // differ.
                if (synthetic.CompareResult.Any())
                {
                    logger.Info("Obtendo as vendas do Erp analíticas");
                    List<SaleAnalyticalBdResult> erpAnalytical = AnalyticalErpSale(store.ToString(), sDate, eDate);
                    logger.Info("Obtendo as vendas do Zenratix analíticas");
                    List<SaleAnalyticalApiResult> zenratixAnalytical = AnalyticalZenratixSale(store.ToString(), sDate, eDate);
                    logger.Info("Inicializando a análise de vendas analíticas");
                    SaleAnalyticalVo analytical = new SaleAnalyticalVo(erpAnalytical, zenratixAnalytical);
                    logger.Info("Comparando as vendas analíticas");
                    CompareResult = new ObservableCollection<SaleAnalyticalCompareResult>(analytical.CompareResult);
                    // Daily totals can differ while ticket rows match; that case reports no
                    // differences, sets code 64 and returns false.
                    if (!CompareResult.Any())
                    {
                        logger.Info("SaleAnalysisCompare - A comparação não identificou diferenças");
                        Message.Add("A comparação não identificou diferenças");
                        MessageCode = 64;
                        return false;
                    }
                    logger.Info("SaleAnalysisCompare - Houve diferença de vendas");
                    return true;
                }
                logger.Info("SaleAnalysisCompare - A análise não identificou diferenças");
                Message.Add("A comparação não identificou diferenças");
                MessageCode = 64;
                return false;
            }
            catch (Exception ex)
            {
                // Any exception is shown in a message box and logged, and the method returns false
                // without adding to Message.
                MessageBox.Show($"Erro ao executar SaleAnalysisCompare \n\n {ex.Message}{ex.InnerException}", "Integrador", MessageBoxButton.OK, MessageBoxImage.Error);
                TrackingLog.SaveLog($"Error: { ex.ToString()}");
            }
            return false;

        }


        #endregion Public Methods

        #region Dispose

        /// <summary>
        /// Stops the scheduler only when _Scheduler holds one; otherwise Dispose does nothing.
        /// </summary>
        public void Dispose()
        {
            if (_Scheduler != null)
                _Scheduler.StopScheduler();
        }

        #endregion Dispose
    }
}
