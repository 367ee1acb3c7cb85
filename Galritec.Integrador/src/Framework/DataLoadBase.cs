/*
 * Holds a list of T records, optionally filled from a JSON file at construction, and writes
 * DataTable rows into a SQL Server table with SqlBulkCopy; subclasses supply the load itself
 * through ExecuteDataLoad.
 */
namespace Galritec.Integrador.Framework
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using Newtonsoft.Json;
    using System.Text;

    public abstract class DataLoadBase<T> where T : class, new()
    {
        public string TableNameTemporary { get; set; }

        /// <summary>
        /// Used as the SqlBulkCopy BatchSize, so rows go to the server 5000 at a time unless
        /// changed.
        /// </summary>
        private int _maxRecords = 5000;

        public int MaxRecords
        {
            get { return _maxRecords; }
            set { _maxRecords = value; }
        }

        public int TimeoutBulkCopyTimeout { get; set; }

        public int CommandTimeout { get; set; }

        private List<T> _lst;
        private string _pathJson;

        /// <summary>
        /// A null or empty path leaves the list empty; otherwise the file is read at once and any
        /// read or parse failure escapes the constructor. Timeouts are set afterwards, in seconds:
        /// 14400 for bulk copy and 60 for commands.
        /// </summary>
        public DataLoadBase(string PathJson)
        {
            _lst = new List<T>();

            if (!String.IsNullOrEmpty(PathJson))
            {
                _pathJson = PathJson;
                LoadJson();
            }

            TimeoutBulkCopyTimeout = 14400;
            CommandTimeout = 60;
        }

        public List<T> ListTemporary
        {
            get { return _lst; }
            set { _lst = value; }
        }

        private void LoadJson()
        {
            // The empty list only tells Json.NET the target type; the file is decoded with the
            // platform default encoding.
            _lst = JsonConvert.DeserializeAnonymousType(File.ReadAllText(_pathJson, Encoding.Default), new List<T>());
        }

        public abstract bool ExecuteDataLoad(string pConnectionString);

        public virtual void ClearListDataLoad()
        {
            _lst.Clear();
        }

        public void LoadBulkInsert(SqlConnection pConnection, DataTable pDataTable, string pTableNameTemporary)
        {
            try
            {
                using (SqlBulkCopy bulk = new SqlBulkCopy(pConnection))
                {
                    bulk.BatchSize = MaxRecords;
                    bulk.BulkCopyTimeout = TimeoutBulkCopyTimeout;
                    bulk.DestinationTableName = pTableNameTemporary;

                    // Each source column maps to a destination column of the same name, so the
                    // target table needs matching column names.
                    foreach (DataColumn column in pDataTable.Columns)
                        bulk.ColumnMappings.Add(column.ToString(), column.ToString());

                    bulk.WriteToServer(pDataTable);
                    bulk.Close();
                }
                // Rows are cleared only after a successful write; the columns stay, so the same
                // DataTable can be filled again.
                pDataTable.Rows.Clear();
            }
            catch (Exception ex)
            {
                throw new Exception("Falha ao realizar o LoadBulkInsert + " + ex.Message);
            }
        }
    }
}
