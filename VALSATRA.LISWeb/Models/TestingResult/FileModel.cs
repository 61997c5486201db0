namespace VALSATRA.LISWeb.Models.TestingResult
{
    /// <summary>
    /// Pairs a stored file's bytes with its name and key.
    /// </summary>
    public class FileModel
    {
        public int Id {  get; set; }
        public string FileName { get; set; }
        public byte[] FileData { get; set; }
    }
}
