namespace VALSATRA.LISWeb.Models.TestingResult
{
    /// <summary>
    /// PdfData is what DownloadPdf sends back. When it is null, that action answers 404.
    /// </summary>
    public class TestDetailModel
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Result { get; set; }
        public string NormalRange { get; set; }
        public string Unit { get; set; }
        public bool BatThuong { get; set; }
        public bool Bold { get; set; }
        public bool BoldResult { get; set; }
        public bool TestMaster { get; set; }
        public int FontSize { get; set; }
        /// <summary>
        /// Nullable, so a missing test number stays distinct from zero.
        /// </summary>
        public int? TestNum { get; set; }
        public string PdfName { get; set; }
        public string PdfResult { get; set; }
        public byte[] PdfData { get; set; }
    }
}
