/*
 * Maps three entity classes onto the SQL Server tables tb_benhnhan, tb_ketqua and tb_ketquapdf
 * through Entity Framework Core. If the caller passes no configured options, the context builds
 * its own connection string from four encrypted values in appsettings.json, decrypting each with
 * EnDeCrypt.DecryptString. OnModelCreating sets keys, column names, lengths,
 * varchar-versus-nvarchar choices and server-side defaults. It also links the tables in a chain:
 * one TbBenhnhan has many TbKetqua through Sampleid, and one TbKetqua has many TbKetquapdf through
 * the pair Sampleid and Maxetnghiem.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using VALSATRA.Common.StringCryptography;

namespace APIResult.Entity;

public class Solnefen_webContext : DbContext
{
    /// <summary>
    /// Leaves the options empty, so OnConfiguring reaches the branch that reads appsettings.json
    /// and connects by itself.
    /// </summary>
    public Solnefen_webContext()
    {
    }

    /// <summary>
    /// Used when options come from outside, for example from dependency injection; if they already
    /// name a provider, IsConfigured is true and OnConfiguring changes nothing.
    /// </summary>
    public Solnefen_webContext(DbContextOptions<Solnefen_webContext> options)
        : base(options)
    {
    }

    public virtual DbSet<TbBenhnhan> TbBenhnhans { get; set; }

    public virtual DbSet<TbKetqua> TbKetquas { get; set; }

    public virtual DbSet<TbKetquapdf> TbKetquapdfs { get; set; }

    protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
    {
        // Options supplied through the constructor take precedence, and the file-based connection
        // below is built only when nothing was configured before.
        if (!optionsBuilder.IsConfigured)
        {
            // The file is read from the application's base directory, not the working directory.
            // Because it is optional, a missing file yields an empty configuration instead of an
            // exception.
            var configuration = new ConfigurationBuilder()
            .SetBasePath(AppDomain.CurrentDomain.BaseDirectory)
            .AddJsonFile("appsettings.json", optional: true, reloadOnChange: true)
            .Build();
            // Server, database, user and password are each stored encrypted under the
            // ConnectionStrings section and decrypted one by one before being combined.
            var ServerName = EnDeCrypt.DecryptString(configuration.GetConnectionString("DataSource"));
            var DBName = EnDeCrypt.DecryptString(configuration.GetConnectionString("DataBase"));
            var UserName = EnDeCrypt.DecryptString(configuration.GetConnectionString("UserID"));
            var Password = EnDeCrypt.DecryptString(configuration.GetConnectionString("Password"));
            // The parts are inserted as they are. For example, server "srv" and database "db" give
            // "Data Source=srv; Initial Catalog=db; User Id=…; Password=…".
            string connectionString = $"Data Source={ServerName}; Initial Catalog={DBName}; User Id={UserName}; Password={Password}";
            optionsBuilder.UseSqlServer(connectionString);
        }
    }

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<TbBenhnhan>(entity =>
        {
            // Sampleid alone is the key, so each tb_benhnhan row has a distinct value of at most
            // 15 characters.
            entity.HasKey(e => e.Sampleid);
            entity.ToTable("tb_benhnhan");

            // A non-unique index named IX_tb_benhnhan on the ngaychidinh column.
            entity.HasIndex(e => e.Ngaychidinh, "IX_tb_benhnhan");

            // IsUnicode(false) maps the column to varchar rather than nvarchar. The same length
            // and encoding are repeated for Sampleid in tb_ketqua and tb_ketquapdf so the foreign
            // key columns match.
            entity.Property(e => e.Sampleid).HasMaxLength(15).IsUnicode(false).HasColumnName("sampleid");
            entity.Property(e => e.Chandoan).HasMaxLength(200).HasColumnName("chandoan");
            // Dateinsert is a non-nullable DateTime with a SQL default. If it still holds
            // default(DateTime) on insert, EF leaves the column out and the server's getdate()
            // fills it; any other value is written as given.
            entity.Property(e => e.Dateinsert).HasDefaultValueSql("(getdate())").HasColumnType("datetime").HasColumnName("dateinsert");
            entity.Property(e => e.Diachi).HasMaxLength(200).HasColumnName("diachi");
            entity.Property(e => e.Dienthoai).HasMaxLength(50).IsUnicode(false).HasColumnName("dienthoai");
            entity.Property(e => e.Email).HasMaxLength(200).HasColumnName("email");
            entity.Property(e => e.Gioitinh).HasMaxLength(50).HasColumnName("gioitinh");
            entity.Property(e => e.Intime).HasColumnType("datetime").HasColumnName("intime");
            entity.Property(e => e.Mabenhnhan).HasMaxLength(50).IsUnicode(false).HasColumnName("mabenhnhan");
            entity.Property(e => e.Namsinh).HasColumnName("namsinh");
            entity.Property(e => e.Ngaychidinh).HasColumnType("datetime").HasColumnName("ngaychidinh");
            entity.Property(e => e.Sobienlai).HasMaxLength(50).IsUnicode(false).HasColumnName("sobienlai");
            entity.Property(e => e.Stt).HasMaxLength(15).IsUnicode(false).HasColumnName("stt");
            entity.Property(e => e.Tenbacsi).HasMaxLength(50).HasColumnName("tenbacsi");
            entity.Property(e => e.Tenbenhnhan).HasMaxLength(50).HasColumnName("tenbenhnhan");
            entity.Property(e => e.Tendoituong).HasMaxLength(50).HasColumnName("tendoituong");
            entity.Property(e => e.Tennoichidinh).HasMaxLength(50).HasColumnName("tennoichidinh");
            entity.Property(e => e.Thoigianlaymau).HasColumnType("datetime").HasColumnName("thoigianlaymau");
            entity.Property(e => e.Useri).HasMaxLength(10).IsUnicode(false).HasColumnName("useri");
        });

        modelBuilder.Entity<TbKetqua>(entity =>
        {
            // Composite key: a Sampleid may appear many times, but each (Sampleid, Maxetnghiem)
            // pair only once.
            entity.HasKey(e => new { e.Sampleid, e.Maxetnghiem });

            entity.ToTable("tb_ketqua");

            entity.Property(e => e.Sampleid).HasMaxLength(15).IsUnicode(false).HasColumnName("sampleid");
            entity.Property(e => e.Maxetnghiem).HasMaxLength(30).IsUnicode(false).HasColumnName("maxetnghiem");
            entity.Property(e => e.Batthuong).HasColumnName("batthuong");
            entity.Property(e => e.Chisobinhthong).HasMaxLength(200).HasColumnName("chisobinhthong");
            entity.Property(e => e.Dateinsert).HasDefaultValueSql("(getdate())").HasColumnType("datetime").HasColumnName("dateinsert");
            entity.Property(e => e.Dateupdate).HasColumnType("datetime").HasColumnName("dateupdate");
            entity.Property(e => e.Donvi).HasMaxLength(50).HasColumnName("donvi");
            // The same insert rule applies here: a Fontsize left at 0 is treated as unset, so the
            // new row stores 12.
            entity.Property(e => e.Fontsize).HasDefaultValueSql("((12))").HasColumnName("fontsize");
            entity.Property(e => e.Indam).HasColumnName("indam");
            entity.Property(e => e.Indamketqua).HasColumnName("indamketqua");
            entity.Property(e => e.Ketqua).HasMaxLength(200).HasColumnName("ketqua");
            entity.Property(e => e.Tennhomxn).HasMaxLength(50).HasColumnName("tennhomxn");
            entity.Property(e => e.Tenxetnghiem).HasMaxLength(200).HasColumnName("tenxetnghiem");
            entity.Property(e => e.Thutunhomxn).HasColumnName("thutunhomxn");
            entity.Property(e => e.Thutusapxep).HasColumnName("thutusapxep");
            entity.Property(e => e.Userupdate).HasMaxLength(50).IsUnicode(false).HasColumnName("userupdate");
            entity.Property(e => e.Xetnghiemchinh).HasColumnName("xetnghiemchinh");

            // Each tb_ketqua row points to one tb_benhnhan through Sampleid. ClientSetNull adds no
            // cascading delete in the database, so tb_ketqua rows that reference a tb_benhnhan row
            // keep blocking its delete until they are removed.
            entity.HasOne(d => d.Sample).WithMany(p => p.TbKetquas)
                .HasForeignKey(d => d.Sampleid)
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_tb_ketqua_tb_benhnhan");
        });

        modelBuilder.Entity<TbKetquapdf>(entity =>
        {
            // No HasKey is given, so EF uses the int Id property as the primary key by convention
            // and lets the database generate its values.
            entity.ToTable("tb_ketquapdf");

            entity.Property(e => e.Id).HasColumnName("id");
            entity.Property(e => e.Maxetnghiem).HasMaxLength(30).IsUnicode(false).HasColumnName("maxetnghiem");
            entity.Property(e => e.Pdfresult).HasColumnName("pdfresult");
            entity.Property(e => e.Pdfname).HasMaxLength(255).IsUnicode(false).HasColumnName("pdfname");
            entity.Property(e => e.Sampleid).HasMaxLength(15).IsUnicode(false).HasColumnName("sampleid");
            entity.Property(e => e.Dateinsert).HasDefaultValueSql("(getdate())").HasColumnName("dateinsert").HasColumnType("datetime");
            // The foreign key lists Sampleid then Maxetnghiem, the same order as TbKetqua's
            // composite key. Each tb_ketquapdf row therefore refers to exactly one tb_ketqua row,
            // and several can refer to the same one.
            entity.HasOne(d => d.TbKetqua).WithMany(p => p.TbKetquapdfs)
                .HasForeignKey(d => new { d.Sampleid, d.Maxetnghiem })
                .OnDelete(DeleteBehavior.ClientSetNull)
                .HasConstraintName("FK_tb_ketquapdf_tb_ketqua");
        });
    }
}
