/*
 * Entity for table tb_benhnhan, keyed by Sampleid, holding mostly nullable text and date columns
 * plus the TbKetqua rows that share its Sampleid.
 */
using System;
using System.Collections.Generic;

namespace APIResult.Entity;

public class TbBenhnhan
{
    /// <summary>
    /// Primary key; null! only suppresses nullable warnings, so a new instance holds null until
    /// assigned.
    /// </summary>
    public string Sampleid { get; set; } = null!;

    public string? Stt { get; set; }

    public DateTime? Ngaychidinh { get; set; }

    public string? Mabenhnhan { get; set; }

    public string? Sobienlai { get; set; }

    public string? Tenbenhnhan { get; set; }

    public string? Diachi { get; set; }

    public int? Namsinh { get; set; }

    public string? Gioitinh { get; set; }

    public string? Chandoan { get; set; }

    public string? Tendoituong { get; set; }

    public string? Tennoichidinh { get; set; }

    public string? Tenbacsi { get; set; }

    public string? Email { get; set; }

    public string? Dienthoai { get; set; }

    public DateTime? Thoigianlaymau { get; set; }

    public string? Useri { get; set; }

    public DateTime? Intime { get; set; }

    public DateTime Dateinsert { get; set; }

    /// <summary>
    /// Starts as an empty HashSet so related rows can be added without a null check; EF fills it
    /// when related rows are loaded.
    /// </summary>
    public virtual ICollection<TbKetqua> TbKetquas { get; set; } = new HashSet<TbKetqua>();
}
