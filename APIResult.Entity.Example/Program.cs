// Example of APIResult.Entity as the API that writes results uses it: with the parameterless
// context (connection from appsettings.json) it saves a patient with five results in two groups,
// the first with a PDF, in one SaveChanges, then reads the patient back with results and PDFs.
// Usage: dotnet run --project APIResult.Entity.Example -- <report.pdf> [code] [year of birth]
using APIResult.Entity;
using Microsoft.EntityFrameworkCore;

var pdfPath = args[0];
var code = args.Length > 1 ? args[1] : DateTime.Now.ToString("HHmmss");
var year = args.Length > 2 ? int.Parse(args[2]) : 1990;
var sampleId = $"{DateTime.Today:ddMMyy}-{code}";

var glucose = Result("GLU", "Glucose", "7.8", "3.9 - 6.4", "mmol/L", true, "Sinh hóa", 1, 1);
glucose.TbKetquapdfs.Add(new TbKetquapdf { Pdfname = Path.GetFileNameWithoutExtension(pdfPath), Pdfresult = File.ReadAllBytes(pdfPath) });

using (var context = new Solnefen_webContext())
{
    context.TbBenhnhans.Add(new TbBenhnhan
    {
        Sampleid = sampleId,
        Mabenhnhan = "BN" + code,
        Tenbenhnhan = "Nguyễn Văn Bình",
        Namsinh = year,
        Gioitinh = "Nam",
        Diachi = "12 Lê Lợi, Quận 1",
        Tenbacsi = "BS. Trần Thị Hoa",
        Chandoan = "Khám sức khỏe",
        Tennoichidinh = "Khoa Khám bệnh",
        Tendoituong = "Dịch vụ",
        Ngaychidinh = DateTime.Today,
        Intime = DateTime.Now,
        TbKetquas =
        {
            glucose,
            Result("URE", "Urê", "5.2", "2.5 - 7.5", "mmol/L", false, "Sinh hóa", 1, 2),
            Result("CRE", "Creatinin", "88", "62 - 120", "µmol/L", false, "Sinh hóa", 1, 3),
            Result("HGB", "Hemoglobin", "145", "130 - 170", "g/L", false, "Huyết học", 2, 1),
            Result("WBC", "Bạch cầu", "11.2", "4.0 - 10.0", "G/L", true, "Huyết học", 2, 2)
        }
    });
    context.SaveChanges();
}

using (var context = new Solnefen_webContext())
{
    var patient = context.TbBenhnhans
        .Include(b => b.TbKetquas).ThenInclude(k => k.TbKetquapdfs)
        .Single(b => b.Sampleid == sampleId);
    Console.WriteLine($"{patient.Sampleid} {patient.Tenbenhnhan} {patient.Namsinh} dateinsert {patient.Dateinsert:yyyy-MM-dd HH:mm:ss}");
    foreach (var result in patient.TbKetquas)
    {
        Console.WriteLine($"  {result.Maxetnghiem} {result.Tenxetnghiem} = {result.Ketqua} {result.Donvi} fontsize {result.Fontsize} dateinsert {result.Dateinsert:yyyy-MM-dd HH:mm:ss}");
        foreach (var pdf in result.TbKetquapdfs)
        {
            Console.WriteLine($"    PDF id {pdf.Id} {pdf.Pdfname}.pdf {pdf.Pdfresult.Length} bytes");
        }
    }

    Console.WriteLine($"Site: http://127.0.0.1:8080/ket-qua-xet-nghiem/{DateTime.Today:dd-MM-yyyy}/{code}/{year}");
}

static TbKetqua Result(string testCode, string name, string value, string range, string unit, bool abnormal, string group, int groupOrder, int order) => new()
{
    Maxetnghiem = testCode,
    Tenxetnghiem = name,
    Ketqua = value,
    Chisobinhthong = range,
    Donvi = unit,
    Batthuong = abnormal,
    Tennhomxn = group,
    Thutunhomxn = groupOrder,
    Thutusapxep = order,
    Ttxn = order
};
