using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using VALSATRA.Common.Converter;
using VALSATRA.Data;
using VALSATRA.LISWeb.Configuration;
using VALSATRA.LISWeb.Models.TestingResult;
using VALSATRA.LISWeb.Repositories.Home;

namespace VALSATRA.LISWeb.Services.Home
{
    public class HomeService : IHomeService
    {
        private readonly IHomeRepository _homeRepository = new HomeRepository();

        public TestDetailModel GetTestDetailModel(string sampleID, string testCode)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(sampleID) || string.IsNullOrWhiteSpace(testCode))
                    return null;

                DataSet ds = _homeRepository.GetResultPdf(sampleID, testCode);
                if (ds == null || ds.Tables.Count <= 0 || ds.Tables[0].Rows.Count == 0)
                    return null;

                var row = ds.Tables[0].AsEnumerable().FirstOrDefault();

                return new TestDetailModel
                {
                    Id = StringConverter.ToString(row["maxetnghiem"]),
                    PdfName = StringConverter.ToString(row["pdfname"]),
                    PdfResult = row["pdfresult"] != DBNull.Value ? Convert.ToBase64String((byte[])row["pdfresult"]) : null,
                    PdfData = row["pdfresult"] != DBNull.Value ? (byte[])row["pdfresult"] : null
                };
            }
            catch (SqlException)
            {
                throw;
            }
            catch
            {
                return null;
            }
        }

        public TestingResultDTO GetTestingResults(string testingDate, string testingCode, string age)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(testingDate) || string.IsNullOrWhiteSpace(testingCode))
                {
                    return null;
                }
                DataSet ds = _homeRepository.GetTestingResults(testingDate, testingCode, age);
                if (ds == null || ds.Tables.Count <= 0 || ds.Tables[0].Rows.Count == 0)
                {
                    return null;
                }
                var firstRow = ds.Tables[0].AsEnumerable().FirstOrDefault();
                var dto = new TestingResultDTO
                {
                    CustomerInfo = new CustomerModel
                    {
                        SampleID = StringConverter.ToString(firstRow["sampleid"]),
                        Id = StringConverter.ToString(firstRow["mabenhnhan"]),
                        Name = StringConverter.ToString(firstRow["tenbenhnhan"]),
                        Address = StringConverter.ToString(firstRow["diachi"]),
                        Sex = StringConverter.ToString(firstRow["gioitinh"]),
                        YearOfBirth = NumberConverter.ToInt(firstRow["namsinh"]),
                        Doctor = StringConverter.ToString(firstRow["tenbacsi"]),
                        Diagnose = StringConverter.ToString(firstRow["chandoan"]),
                        Departement = StringConverter.ToString(firstRow["tennoichidinh"]),
                        ServiceType = StringConverter.ToString(firstRow["tendoituong"]),
                        Intime = (DateTime)firstRow["intime"],
                    },
                    TestResults = new List<TestModel>()
                };
                var testGroups = ds.Tables[0].Rows.Cast<DataRow>()
                    .GroupBy(r => new { Id = StringConverter.ToString(r["thutunhomxn"]), Name = StringConverter.ToString(r["tennhomxn"]) }).Select(g => new TestModel
                    {
                        Id = g.Key.Id,
                        Name = g.Key.Name,
                        Tests = g.Select(r => new TestDetailModel
                        {
                            Id = StringConverter.ToString(r["maxetnghiem"]),
                            Name = StringConverter.ToString(r["tenxetnghiem"]),
                            NormalRange = StringConverter.ToString(r["chisobinhthong"]),
                            Result = StringConverter.ToString(r["ketqua"]),
                            Unit = StringConverter.ToString(r["donvi"]),
                            BatThuong = (bool)r["batthuong"],
                            Bold = (bool)r["indam"],
                            BoldResult = (bool)r["indamketqua"],
                            TestMaster = (bool)r["xetnghiemchinh"],
                            TestNum = r["ttxn"] == DBNull.Value ? default(int?) : NumberConverter.ToInt(r["ttxn"]),
                            FontSize = NumberConverter.ToInt(r["fontsize"]),
                            PdfName = StringConverter.ToString(r["pdfname"]),
                            PdfResult = r["pdfresult"] != DBNull.Value ? Convert.ToBase64String((byte[])r["pdfresult"]) : null
                        }).ToList()
                    });
                dto.TestResults = testGroups.ToList();
                return dto;
            }
            catch (SqlException)
            {
                throw;
            }
            catch
            {
                return null;
            }
        }
    }
}
