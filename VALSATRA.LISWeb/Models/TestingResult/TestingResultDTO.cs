using System.Collections.Generic;

namespace VALSATRA.LISWeb.Models.TestingResult
{
    /// <summary>
    /// One customer together with all of that customer's test groups.
    /// </summary>
    public class TestingResultDTO
    {
        public CustomerModel CustomerInfo { get; set; }
        public List<TestModel> TestResults { get; set; }
    }
}
