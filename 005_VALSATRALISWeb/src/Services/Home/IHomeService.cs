using VALSATRA.LISWeb.Models.TestingResult;

namespace VALSATRA.LISWeb.Services.Home
{
    public interface IHomeService
    {
        TestingResultDTO GetTestingResults(string testingDate, string testingCode, string age);
        TestDetailModel GetTestDetailModel(string sampleID, string testCode);
    }
}
