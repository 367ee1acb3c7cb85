/*
 * Plain holder of a value, its display text and a selected flag.
 */
namespace Galritec.Integrador.Framework
{
    using Newtonsoft.Json;
    using System.Data.SqlClient;
    using Galritec.Cloud.Model;

    public class SelectItemOld
    {
        public string Value { get; set; }
        public string Display { get; set; }
        public bool IsSelected { get; set; }
    }
}
