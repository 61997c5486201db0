/*
 * Declares two lookups: testing results filtered by date, code and age, and one sample's detail
 * for a test code.
 */
using System.Runtime.Remoting.Messaging;
using VALSATRA.LISWeb.Models.TestingResult;

namespace VALSATRA.LISWeb.Services.Home
{
    public interface IHomeService
    {
        TestingResultDTO GetTestingResults(string testingDate, string testingCode, string age);
        TestDetailModel GetTestDetailModel(string sampleID, string testCode);
    }
}
