using APIResult.Entity;
using Microsoft.EntityFrameworkCore;

namespace VALSATRA.Tests;

public class EntityTests
{
    [Fact]
    public void PatientSavedWithAllResultsAtOnce_IsReadBackWithResultsAndPdf_AndTheDatabaseFillsDefaults()
    {
        var code = Samples.NewCode();
        // Holds 0x00 and 0xFF, so the round trip shows the bytes are stored as binary, not text.
        var pdf = new byte[] { 0x25, 0x50, 0x44, 0x46, 0x00, 0xFF };
        var result = Samples.Result("HGB", "Huyết học", 2, 1);
        result.TbKetquapdfs.Add(new TbKetquapdf { Pdfname = "hgb", Pdfresult = pdf });
        Samples.Save(code, 1980, Samples.Result("GLU", "Sinh hóa", 1, 1), Samples.Result("URE", "Sinh hóa", 1, 2),
            Samples.Result("CRE", "Sinh hóa", 1, 3), result, Samples.Result("WBC", "Huyết học", 2, 2));

        using var context = new Solnefen_webContext();
        var patient = context.TbBenhnhans.Include(b => b.TbKetquas).ThenInclude(k => k.TbKetquapdfs)
            .Single(b => b.Sampleid == Samples.SampleId(code));

        Assert.Equal("Trần Thị Mai", patient.Tenbenhnhan);
        // Samples never sets Dateinsert or Fontsize, so both values must come from database
        // defaults.
        Assert.True(patient.Dateinsert > DateTime.Now.AddMinutes(-5));
        Assert.Equal(5, patient.TbKetquas.Count);
        Assert.All(patient.TbKetquas, saved => Assert.Equal(12, saved.Fontsize));
        var savedPdf = Assert.Single(patient.TbKetquas.Single(k => k.Maxetnghiem == "HGB").TbKetquapdfs);
        Assert.True(savedPdf.Id > 0);
        Assert.Equal(pdf, savedPdf.Pdfresult);
    }

    [Fact]
    public void ResultOfAnUnknownSample_IsRefusedByTheForeignKey()
    {
        using var context = new Solnefen_webContext();
        var result = Samples.Result("GLU", "Sinh hóa", 1, 1);
        // A fresh code has no saved patient, so this Sampleid matches no TbBenhnhan row.
        result.Sampleid = Samples.SampleId(Samples.NewCode());
        context.TbKetquas.Add(result);

        Assert.Throws<DbUpdateException>(() => context.SaveChanges());
    }
}
