/*
 * One customer row for an ExcelAttribute report, with CPF and RG captions on two document strings.
 * BirthDate is nullable, so rows without a date keep null.
 */
namespace Galritec.Cloud.Model.Report
{
    using System;

    using global::Galritec.Framework.Reporting.Excel;

    public class CustomerTenantViewModel
    {
        [ExcelAttribute("CPF", 0)]
        public string Document { get; set; }

        [ExcelAttribute("Nome", 0)]
        public string CustomerName { get; set; }
        
        [ExcelAttribute("RG", 0)]
        public string CustomerDocument2 { get; set; } //Registro Geral

        [ExcelAttribute("Data de nascimento", 0)]
        public DateTime? BirthDate { get; set; }

        [ExcelAttribute("Profissão", 0)]
        public string Job { get; set; }
    }
}
