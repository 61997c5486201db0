-- Schema of the Solnefen_web database: patients (tb_benhnhan), their results (tb_ketqua), the PDF
-- reports attached to results (tb_ketquapdf), and the two procedures that the site calls.
CREATE TABLE [dbo].[tb_benhnhan] (
    [sampleid] varchar(15) NOT NULL,
    [stt] varchar(15) NULL,
    [ngaychidinh] datetime NULL,
    [mabenhnhan] varchar(50) NULL,
    [sobienlai] varchar(50) NULL,
    [tenbenhnhan] nvarchar(50) NULL,
    [diachi] nvarchar(200) NULL,
    [namsinh] int NULL,
    [gioitinh] nvarchar(50) NULL,
    [chandoan] nvarchar(200) NULL,
    [tendoituong] nvarchar(50) NULL,
    [tennoichidinh] nvarchar(50) NULL,
    [tenbacsi] nvarchar(50) NULL,
    [email] nvarchar(200) NULL,
    [dienthoai] varchar(50) NULL,
    [thoigianlaymau] datetime NULL,
    [useri] varchar(10) NULL,
    [intime] datetime NULL,
    [dateinsert] datetime NOT NULL CONSTRAINT [DF_tb_benhnhan_dateinsert] DEFAULT (getdate()),
    CONSTRAINT [PK_tb_benhnhan] PRIMARY KEY CLUSTERED ([sampleid] ASC)
)
GO
CREATE NONCLUSTERED INDEX [IX_tb_benhnhan] ON [dbo].[tb_benhnhan] ([ngaychidinh] ASC)
GO
CREATE TABLE [dbo].[tb_ketqua] (
    [sampleid] varchar(15) NOT NULL,
    [maxetnghiem] varchar(30) NOT NULL,
    [tenxetnghiem] nvarchar(200) NOT NULL,
    [ketqua] nvarchar(200) NULL,
    [chisobinhthong] nvarchar(200) NULL,
    [donvi] nvarchar(50) NULL,
    [batthuong] bit NOT NULL,
    [tennhomxn] nvarchar(50) NULL,
    [thutunhomxn] int NULL,
    [thutusapxep] int NOT NULL,
    [indam] bit NOT NULL,
    [indamketqua] bit NOT NULL,
    [xetnghiemchinh] bit NOT NULL,
    [fontsize] tinyint NOT NULL CONSTRAINT [DF_tb_ketqua_fontsize] DEFAULT ((12)),
    [userupdate] varchar(50) NULL,
    [dateupdate] datetime NULL,
    [dateinsert] datetime NOT NULL CONSTRAINT [DF_tb_ketqua_dateinsert] DEFAULT (getdate()),
    [ttxn] int NULL,
    CONSTRAINT [PK_tb_ketqua] PRIMARY KEY CLUSTERED ([sampleid] ASC, [maxetnghiem] ASC),
    CONSTRAINT [FK_tb_ketqua_tb_benhnhan] FOREIGN KEY ([sampleid]) REFERENCES [dbo].[tb_benhnhan] ([sampleid])
)
GO
CREATE TABLE [dbo].[tb_ketquapdf] (
    [id] int IDENTITY(1,1) NOT NULL CONSTRAINT [PK_tb_ketquapdf] PRIMARY KEY CLUSTERED,
    [sampleid] varchar(15) NOT NULL,
    [maxetnghiem] varchar(30) NOT NULL,
    [pdfresult] varbinary(max) NOT NULL,
    [pdfname] varchar(255) NULL,
    [dateinsert] datetime NOT NULL CONSTRAINT [DF_tb_ketquapdf_dateinsert] DEFAULT (getdate()),
    CONSTRAINT [FK_tb_ketquapdf_tb_ketqua] FOREIGN KEY ([sampleid], [maxetnghiem]) REFERENCES [dbo].[tb_ketqua] ([sampleid], [maxetnghiem])
)
GO
-- One row per result of the sample, with the patient's columns and the result's PDF (NULL when it
-- has none), only where the year of birth matches; in group order, then in the order within it.
CREATE PROCEDURE [dbo].[sp_ViewResult]
    @sampleid varchar(50),
    @age int
AS
BEGIN
    SET NOCOUNT ON;
    SELECT b.sampleid, b.mabenhnhan, b.tenbenhnhan, b.diachi, b.gioitinh, b.namsinh, b.tenbacsi,
        b.chandoan, b.tennoichidinh, b.tendoituong, b.intime,
        k.maxetnghiem, k.tenxetnghiem, k.ketqua, k.chisobinhthong, k.donvi, k.batthuong, k.indam,
        k.indamketqua, k.xetnghiemchinh, k.ttxn, k.fontsize, k.tennhomxn, k.thutunhomxn, k.thutusapxep,
        p.pdfname, p.pdfresult
    FROM tb_benhnhan b
    INNER JOIN tb_ketqua k ON k.sampleid = b.sampleid
    LEFT JOIN tb_ketquapdf p ON p.sampleid = k.sampleid AND p.maxetnghiem = k.maxetnghiem
    WHERE b.sampleid = @sampleid AND b.namsinh = @age
    ORDER BY k.thutunhomxn, k.thutusapxep
END
GO
-- The PDF attached to one result of a sample.
CREATE PROCEDURE [dbo].[sp_viewPdf]
    @sampleID varchar(50),
    @maxetnghiem varchar(30)
AS
BEGIN
    SET NOCOUNT ON;
    SELECT maxetnghiem, pdfname, pdfresult
    FROM tb_ketquapdf
    WHERE sampleid = @sampleID AND maxetnghiem = @maxetnghiem
END
GO
