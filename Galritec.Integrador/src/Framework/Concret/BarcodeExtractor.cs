/*
 * Builds and runs a SQL Server query that lists product barcodes changed since a start time and
 * writes them to Barcode.csv in the working folder. BuildQuery composes the statement and caches
 * it in the query field. Extract hands that cached text to SqlTableDumper, so BuildQuery must run
 * first on the same instance. Constructor settings decide whether e-commerce dimension and price
 * columns are added, and the company and custom product filters come from the sync's manager user.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Galritec.Integrador.Framework.Concret
{
    internal class BarcodeExtractor : IExtractor
    {
        bool _uploadEcommerceData;
        string _ecommercePriceTable;
        string query;

        /// <summary>
        /// A true uploadEcommerceData adds width, height, length and weight columns. A non-blank
        /// ecommercePriceTable adds OriginalPrice and CurrentPrice columns read from that price
        /// table.
        /// </summary>
        public BarcodeExtractor(bool uploadEcommerceData, string ecommercePriceTable)
        {
            _uploadEcommerceData = uploadEcommerceData;
            _ecommercePriceTable = ecommercePriceTable;
        }

        public IList<string> BuildQuery(ExtractionParameter parameter)
        {
            query = BuildBarcodeQuery(parameter);
            return new List<string> { query };
        }

        /// <summary>
        /// Runs the query cached by the last BuildQuery and returns SqlTableDumper's result
        /// unchanged.
        /// </summary>
        public int Extract(ExtractionParameter parameter)
        {
            var result = SqlTableDumper.DumpTableToFile(parameter.ConnectionString, query, $"{parameter.WorkingFolder}\\{"Barcode.csv"}");
            return result;
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null gives null, which interpolation renders as an empty string.
        /// </summary>
        private static string EscapeSql(object value)
        {
            return value?.ToString()?.Replace("'", "''");
        }

        private string BuildBarcodeQuery(ExtractionParameter parameter)
        {
            var ecommerceProductBarcodeFields = "";
            if (_uploadEcommerceData)
                ecommerceProductBarcodeFields += ", B.LARGURA AS EcommerceWidth, B.ALTURA AS EcommerceHeight, B.COMPRIMENTO AS EcommerceLength, B.PESO AS EcommerceWeight";

            var includePrices = !string.IsNullOrWhiteSpace(_ecommercePriceTable);
            // Only the text before the first hyphen is kept, so "12-Retail" becomes "12". The
            // field itself is overwritten, and because the trimmed value has no hyphen, later
            // calls leave it unchanged.
            if(includePrices)
                _ecommercePriceTable = _ecommercePriceTable.Contains("-") ? _ecommercePriceTable.Split('-')[0] : _ecommercePriceTable;

            // The barcode's TAMANHO picks one character of PONTEIRO_PRECO_TAM, which names price
            // slot 1 to 4. For example, pointer "1122" with TAMANHO 3 gives slot 2; any other
            // character gives NULL. VARIA_PRECO_COR = 1 reads colour table D, otherwise C.
            // CurrentPrice prefers a non-zero PRECO_LIQUIDOn and otherwise applies
            // PROMOCAO_DESCONTO as a percentage, so 100 with 15 gives 85.00.
            if (includePrices)
                ecommerceProductBarcodeFields +=
                    ", OriginalPrice = CASE SUBSTRING(B.PONTEIRO_PRECO_TAM, A.TAMANHO, 1) WHEN '1' THEN CASE WHEN B.VARIA_PRECO_COR = 1 THEN D.PRECO1 ELSE C.PRECO1 END WHEN '2' THEN CASE WHEN B.VARIA_PRECO_COR = 1 THEN D.PRECO2 ELSE C.PRECO2 END WHEN '3' THEN CASE WHEN B.VARIA_PRECO_COR = 1 THEN D.PRECO3 ELSE C.PRECO3 END WHEN '4' THEN CASE WHEN B.VARIA_PRECO_COR = 1 THEN D.PRECO4 ELSE C.PRECO4 END END " +
                    ", CurrentPrice = CONVERT(NUMERIC(14, 2), ROUND(CASE SUBSTRING(B.PONTEIRO_PRECO_TAM, A.TAMANHO, 1) WHEN '1' THEN (CASE WHEN B.VARIA_PRECO_COR = 1 THEN CASE WHEN ISNULL(D.PRECO_LIQUIDO1, 0) != 0 THEN D.PRECO_LIQUIDO1 ELSE D.PRECO1 * (1 - (ISNULL(D.PROMOCAO_DESCONTO, 0) / 100)) END ELSE CASE WHEN ISNULL(C.PRECO_LIQUIDO1, 0) != 0 THEN C.PRECO_LIQUIDO1 ELSE C.PRECO1 * (1 - (ISNULL(C.PROMOCAO_DESCONTO, 0) / 100)) END END) WHEN '2' THEN (CASE WHEN B.VARIA_PRECO_COR = 1 THEN CASE WHEN ISNULL(D.PRECO_LIQUIDO2, 0) != 0 THEN D.PRECO_LIQUIDO2 ELSE D.PRECO2 * (1 - (ISNULL(D.PROMOCAO_DESCONTO, 0) / 100)) END ELSE CASE WHEN ISNULL(C.PRECO_LIQUIDO2, 0) != 0 THEN C.PRECO_LIQUIDO2 ELSE C.PRECO2 * (1 - (ISNULL(C.PROMOCAO_DESCONTO, 0) / 100)) END END) WHEN '3' THEN (CASE WHEN B.VARIA_PRECO_COR = 1 THEN CASE WHEN ISNULL(D.PRECO_LIQUIDO3, 0) != 0 THEN D.PRECO_LIQUIDO3 ELSE D.PRECO3 * (1 - (ISNULL(D.PROMOCAO_DESCONTO, 0) / 100)) END ELSE CASE WHEN ISNULL(C.PRECO_LIQUIDO3, 0) != 0 THEN C.PRECO_LIQUIDO3 ELSE C.PRECO3 * (1 - (ISNULL(C.PROMOCAO_DESCONTO, 0) / 100)) END END) WHEN '4' THEN (CASE WHEN B.VARIA_PRECO_COR = 1 THEN CASE WHEN ISNULL(D.PRECO_LIQUIDO4, 0) != 0 THEN D.PRECO_LIQUIDO4 ELSE D.PRECO4 * (1 - (ISNULL(D.PROMOCAO_DESCONTO, 0) / 100)) END ELSE CASE WHEN ISNULL(C.PRECO_LIQUIDO4, 0) != 0 THEN C.PRECO_LIQUIDO4 ELSE C.PRECO4 * (1 - (ISNULL(C.PROMOCAO_DESCONTO, 0) / 100)) END END) END, 2)) ";


            // LEFT JOINs keep barcodes that have no price row, with NULL prices. A row qualifies
            // when the barcode, price or colour price has a transfer date at or after StartTime.
            // Company value "1" filters B.EMPRESA as an integer; any other value filters the
            // trimmed B.REDE_LOJAS.
            var result =
                $@"SELECT 
                                                  A.PRODUTO AS ProductCode, 
                                                  A.CODIGO_BARRA AS ProductBarcode, 
                                                  A.COR_PRODUTO AS Variation1, 
                                                  A.GRADE AS Variation2, 
                                                  A.TAMANHO AS BarcodeOrder, 
                                                  A.INATIVO AS Inactive{ecommerceProductBarcodeFields} FROM PRODUTOS_BARRA A INNER JOIN PRODUTOS B ON A.PRODUTO = B.PRODUTO LEFT JOIN PRODUTOS_PRECOS C ON C.CODIGO_TAB_PRECO = '{EscapeSql(_ecommercePriceTable)}' AND A.PRODUTO = C.PRODUTO LEFT JOIN PRODUTOS_PRECO_COR D ON D.CODIGO_TAB_PRECO = '{EscapeSql(_ecommercePriceTable)}' AND A.PRODUTO = D.PRODUTO AND A.COR_PRODUTO = D.COR_PRODUTO WHERE B.INATIVO = 0 AND (A.DATA_PARA_TRANSFERENCIA >= '{EscapeSql(parameter.StartTime)}' OR C.DATA_PARA_TRANSFERENCIA >= '{EscapeSql(parameter.StartTime)}' OR D.DATA_PARA_TRANSFERENCIA >= '{EscapeSql(parameter.StartTime)}') {(
                                                                            parameter.Sync.ManagerUser.IsCompanyByProduct
                                                                                ? ""
                                                                                : !parameter.IsValidCompanySelectValue()
                                                                                    ? ""
                                                                                    : $"{(parameter.Sync.ManagerUser.LstMultiCompanySelectValue.Value == "1" ? $" AND B.EMPRESA = CONVERT(INT, '{EscapeSql(parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value)}')" : $" AND B.REDE_LOJAS = '{EscapeSql(parameter.Sync.ManagerUser.LstTypeMultiCompanySelectValue.Value.Trim())}'")}"
                                                                                )}";
            // The statement ends in its WHERE clause, so AND can be appended. Item2 is inserted as
            // written and must already be valid SQL, such as a quoted string.
            if (!string.IsNullOrWhiteSpace(parameter.Sync.ManagerUser.ProductCustomQuery?.Item1))
            {
                result = $"{result} AND B.{parameter.Sync.ManagerUser.ProductCustomQuery.Item1} = {parameter.Sync.ManagerUser.ProductCustomQuery.Item2}";
            }

            return result;
        }
    }
}
