using APIResult.Entity;

namespace VALSATRA.Tests;

/// <summary>Saves a patient with results through APIResult.Entity, each test under a code of its own.</summary>
public static class Samples
{
    /// <summary>
    /// Taken once, so a run across midnight still uses one date for saving and looking up.
    /// </summary>
    public static readonly DateTime TestDate = DateTime.Today;

    /// <summary>
    /// The upper bound is exclusive, so codes run from 10000000 to 99999998.
    /// </summary>
    public static string NewCode() => Random.Shared.Next(10000000, 99999999).ToString();

    /// <summary>
    /// Today's date as ddMMyy before the code, so a code only needs to be unique within one day.
    /// </summary>
    public static string SampleId(string code) => $"{TestDate:ddMMyy}-{code}";

    public static void Save(string code, int year, params TbKetqua[] results)
    {
        using var context = new Solnefen_webContext();
        context.TbBenhnhans.Add(new TbBenhnhan
        {
            Sampleid = SampleId(code),
            Tenbenhnhan = "Trần Thị Mai",
            Namsinh = year,
            Gioitinh = "Nữ",
            Intime = DateTime.Now,
            TbKetquas = results.ToList()
        });
        context.SaveChanges();
    }

    public static TbKetqua Result(string testCode, string group, int groupOrder, int order) => new()
    {
        Maxetnghiem = testCode,
        Tenxetnghiem = "Test " + testCode,
        Ketqua = "Result " + testCode,
        Tennhomxn = group,
        Thutunhomxn = groupOrder,
        Thutusapxep = order
    };
}
