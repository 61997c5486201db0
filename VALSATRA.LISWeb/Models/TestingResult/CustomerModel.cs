using System;
using System.Web;

namespace VALSATRA.LISWeb.Models.TestingResult
{
    /// <summary>
    /// Value-type fields default to 0 and DateTime.MinValue when not filled.
    /// </summary>
    public class CustomerModel
    {
        public string SampleID { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public int YearOfBirth { get; set; }
        public string Address { get; set; }
        public string Sex { get; set; }
        public string Doctor { get; set; }
        public string Diagnose { get; set; }
        public string ServiceType { get; set; }
        public string Departement { get; set; }
        public DateTime Intime { get; set; }
    }
}
