using System.Collections.Generic;

namespace VALSATRA.LISWeb.Models.TestingResult
{
    /// <summary>
    /// Groups test details under one named entry. Tests is null until assigned.
    /// </summary>
    public class TestModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public List<TestDetailModel> Tests { get; set; }
    }
}
