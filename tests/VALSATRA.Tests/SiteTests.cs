using System.Net;

namespace VALSATRA.Tests;

/// <summary>
/// The site's jobs through the running site on http://127.0.0.1:8080/; the home page is tested in a
/// browser, tests/browser.
/// </summary>
public class SiteTests
{
    /// <summary>
    /// Redirects are not followed, so MailTests can read the Location header.
    /// </summary>
    public static readonly HttpClient Client = new(new HttpClientHandler { AllowAutoRedirect = false })
    {
        BaseAddress = new Uri("http://127.0.0.1:8080/")
    };

    public static async Task<string> Page(string path)
    {
        var response = await Client.GetAsync(path);
        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        // Decoded so that assertions can use Vietnamese text as written, whether the view encodes
        // it as entities or not.
        return WebUtility.HtmlDecode(await response.Content.ReadAsStringAsync());
    }

    /// <summary>
    /// The URL date is dd-MM-yyyy while the sample id uses ddMMyy. Both come from TestDate.
    /// </summary>
    private static string LookupPath(string code, int year) => $"ket-qua-xet-nghiem/{Samples.TestDate:dd-MM-yyyy}/{code}/{year}";

    [Fact]
    public async Task Lookup_ShowsPatientAndTestsInGroupOrder_WithAbnormalBoldAndPdfLink_ToManyVisitorsAtOnce()
    {
        var code = Samples.NewCode();
        var glucose = Samples.Result("GLU", "Sinh hóa", 2, 1);
        glucose.Batthuong = true;
        glucose.TbKetquapdfs.Add(new() { Pdfname = "glu", Pdfresult = new byte[] { 1, 2, 3 } });
        var hemoglobin = Samples.Result("HGB", "Huyết học", 1, 2);
        // Huyết học has group order 1 and Sinh hóa 2. Saved in another order, the page must still
        // show WBC (1), HGB (2), then GLU.
        var leukocytes = Samples.Result("WBC", "Huyết học", 1, 1);
        // Indam gives the leftbold class. Batthuong gives the batthuong cell that holds the PDF
        // link.
        leukocytes.Indam = true;
        Samples.Save(code, 1975, glucose, hemoglobin, leukocytes);

        var page = await Page(LookupPath(code, 1975));

        Assert.Contains("Trần Thị Mai", page);
        Assert.Contains($"<label id=\"lblSampleID\">{Samples.SampleId(code)}</label>", page);
        Assert.True(page.IndexOf("Test WBC") < page.IndexOf("Test HGB") && page.IndexOf("Test HGB") < page.IndexOf("Test GLU"));
        Assert.True(page.IndexOf("Huyết học</td>") < page.IndexOf("Sinh hóa</td>"));
        Assert.Contains("<td class=\"leftbold\">Test WBC</td>", page);
        Assert.Contains("<td class=\"left\">Test HGB</td>", page);
        // The whitespace is matched exactly, so reformatting this part of the view breaks the
        // assertion.
        Assert.Contains($"<td class=\"batthuong\">\r\n                                    <a href=\"/file/download/{Samples.SampleId(code)}/GLU\"", page);
        Assert.Contains("<label>Result HGB</label>", page);

        // Ten separate clients ask at once, so concurrent lookups must each get the full page.
        var visitors = Enumerable.Range(0, 10).Select(_ => new HttpClient { BaseAddress = Client.BaseAddress });
        var pages = await Task.WhenAll(visitors.Select(visitor => visitor.GetStringAsync(LookupPath(code, 1975))));
        Assert.All(pages, sameTime => Assert.Contains(Samples.SampleId(code), sameTime));
    }

    [Fact]
    public async Task Lookup_WithWrongYearUnknownCodeOrBadDate_ShowsNoResultPageInLayout()
    {
        var code = Samples.NewCode();
        Samples.Save(code, 1990, Samples.Result("GLU", "Sinh hóa", 1, 1));

        // Covers a wrong birth year, a code never saved, and a day that does not exist.
        foreach (var path in new[] { LookupPath(code, 1991), LookupPath(Samples.NewCode(), 1990), $"ket-qua-xet-nghiem/31-02-2026/{code}/1990" })
        {
            var page = await Page(path);
            Assert.Contains("<h1>Không có kết quả</h1>", page);
            Assert.Contains("<h1>DEMO CLINIC</h1>", page);
        }
    }

    [Fact]
    public async Task Download_GivesThePdfNamedAfterIt_AndAResultWithoutPdfGives404()
    {
        var code = Samples.NewCode();
        var pdf = new byte[] { 0x25, 0x50, 0x44, 0x46, 0x2D, 0x31, 0x00, 0xFF };
        var withPdf = Samples.Result("GLU", "Sinh hóa", 1, 1);
        withPdf.TbKetquapdfs.Add(new() { Pdfname = "ket-qua-glucose", Pdfresult = pdf });
        Samples.Save(code, 1990, withPdf, Samples.Result("URE", "Sinh hóa", 1, 2));

        var response = await Client.GetAsync($"file/download/{Samples.SampleId(code)}/GLU");

        Assert.Equal("application/pdf", response.Content.Headers.ContentType?.MediaType);
        Assert.Equal("ket-qua-glucose.pdf", response.Content.Headers.ContentDisposition?.FileName);
        Assert.Equal(pdf, await response.Content.ReadAsByteArrayAsync());
        // URE was saved without a PDF.
        Assert.Equal(HttpStatusCode.NotFound, (await Client.GetAsync($"file/download/{Samples.SampleId(code)}/URE")).StatusCode);
    }

    [Fact]
    public async Task AboutUs_ShowsTheCompanyInTheLayout()
    {
        var page = await Page("Company/AboutUs");

        Assert.Contains("<title>DEMO CLINIC - Giới thiệu</title>", page);
        Assert.Contains("<b>Fax:</b> 028 3838 0001", page);
    }

    [Fact]
    public async Task ContactUs_ShowsItsTitleAndTheContactForm()
    {
        var page = await Page("Company/ContactUs");

        Assert.Contains("<title>DEMO CLINIC - Liên Hệ</title>", page);
        Assert.Contains("<form method=\"post\" action=\"/Company/SendMailToUs\">", page);
        Assert.Contains("name=\"message\"", page);
    }

    [Fact]
    public async Task GeneratePdf_AnswersItsPage()
    {
        // Even an empty form must get a 200 page.
        var response = await Client.PostAsync("File/GeneratePdf", new FormUrlEncodedContent(new Dictionary<string, string>()));

        Assert.Equal(HttpStatusCode.OK, response.StatusCode);
        Assert.Contains("PHIẾU KẾT QUẢ XÉT NGHIỆM", WebUtility.HtmlDecode(await response.Content.ReadAsStringAsync()));
    }
}
