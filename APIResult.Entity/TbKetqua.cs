/*
 * Entity for table tb_ketqua, identified by the pair Sampleid and Maxetnghiem, referring to its
 * TbBenhnhan and owning any TbKetquapdf rows.
 */
using System;
using System.Collections.Generic;

namespace APIResult.Entity;

public class TbKetqua
{
    public string Sampleid { get; set; } = null!;

    public string Maxetnghiem { get; set; } = null!;

    public string Tenxetnghiem { get; set; } = null!;

    public string? Ketqua { get; set; }

    public string? Chisobinhthong { get; set; }

    public string? Donvi { get; set; }

    public bool Batthuong { get; set; }

    public string? Tennhomxn { get; set; }

    public int? Thutunhomxn { get; set; }

    public int Thutusapxep { get; set; }

    public bool Indam { get; set; }

    public bool Indamketqua { get; set; }

    public bool Xetnghiemchinh { get; set; }

    /// <summary>
    /// Stored as tinyint; the context gives it a database default of 12.
    /// </summary>
    public byte Fontsize { get; set; }

    public string? Userupdate { get; set; }

    public DateTime? Dateupdate { get; set; }

    public DateTime Dateinsert { get; set; }

    /// <summary>
    /// The context does not configure this property, so EF maps it by convention to a nullable int
    /// column named Ttxn.
    /// </summary>
    public int? Ttxn { get; set; }

    /// <summary>
    /// Resolved through Sampleid; it stays null unless loaded or assigned.
    /// </summary>
    public virtual TbBenhnhan Sample { get; set; } = null!;

    public virtual ICollection<TbKetquapdf> TbKetquapdfs { get; set; } = new HashSet<TbKetquapdf>();
}
