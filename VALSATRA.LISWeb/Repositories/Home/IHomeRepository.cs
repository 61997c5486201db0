using System.Data;
using VALSATRA.LISWeb.Models.TestingResult;

namespace VALSATRA.LISWeb.Repositories.Home
{
    /// <summary>
    /// Both methods return raw DataSets; mapping to models happens elsewhere.
    /// </summary>
    public interface IHomeRepository
    {
        DataSet GetTestingResults(string testingDate, string testingCode, string age);
        DataSet GetResultPdf(string sampleId, string testCode);
    }
}
