using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using VALSATRA.Common.Converter;
using VALSATRA.LISWeb.Configuration;
using VALSATRA.LISWeb.Models.TestingResult;
using VALSATRA.Data;

namespace VALSATRA.LISWeb.Repositories.Home
{
    public class HomeRepository : IHomeRepository
    {
        /// <summary>
        /// One connection is opened per repository instance and shared by both queries.
        /// </summary>
        private readonly SqlConnection _conn = SqlDataConfiguration.GetConnection();
        public DataSet GetResultPdf(string sampleId, string testCode)
        {
            return SqlDb.ExecuteDataset(_conn, CommandType.StoredProcedure, "sp_viewPdf", new[] {
                    new SqlParameter("@sampleID", sampleId),
                    new SqlParameter("@maxetnghiem", testCode)
                });
        }

        /// <summary>
        /// Only two-digit day and month are accepted, with "/" or "-" as separator and no
        /// surrounding spaces. A null or unparseable date returns an empty DataSet with no tables,
        /// and the database is never queried.
        /// </summary>
        public DataSet GetTestingResults(string testingDate, string testingCode, string age)
        {
            var formats = new[] { "dd/MM/yyyy", "dd-MM-yyyy" };
            if (DateTime.TryParseExact(testingDate, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var parsedDate))
            {
                // The sample id is the date as ddMMyy, a hyphen, then the code. For example, code
                // "A1" becomes "<ddMMyy>-A1".
                string tmpSampleid = $"{parsedDate:ddMMyy}-{testingCode}";
                return SqlDb.ExecuteDataset(_conn, CommandType.StoredProcedure, "sp_ViewResult", new[] {
                    new SqlParameter("@sampleid", tmpSampleid),
                    new SqlParameter("@age", age)
                });
            }
            return new DataSet();
        }
    }
}
