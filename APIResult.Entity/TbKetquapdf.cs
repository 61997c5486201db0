/*
 * Entity for table tb_ketquapdf: binary content in Pdfresult, tied to one TbKetqua by Sampleid and
 * Maxetnghiem.
 */
using System;

namespace APIResult.Entity;

public class TbKetquapdf
{
    public int Id { get; set; }

    public string Sampleid { get; set; } = null!;

    public string Maxetnghiem { get; set; } = null!;

    public byte[] Pdfresult { get; set; } = null!;

    public string? Pdfname { get; set; }

    public DateTime Dateinsert { get; set; }

    public virtual TbKetqua TbKetqua { get; set; } = null!;
}
