-- Schema of the tables and functions the project's mappings and SQL use, with the columns the
-- code declares. T-SQL, in its plainest form; the SQL Server stand-in (stubs/SqlServer) loads it.

CREATE TABLE dbo.tblContaCloud (
    CCl_Codigo INT NOT NULL PRIMARY KEY,
    CCl_Identificacao NVARCHAR(50) NOT NULL,
    CCl_Observacao NVARCHAR(MAX) NULL,
    CCl_ArquivoToken VARBINARY(MAX) NULL,
    CCl_EnderecoFTP NVARCHAR(MAX) NULL,
    CCl_UsuarioFTP NVARCHAR(50) NULL,
    CCl_SenhaFTP NVARCHAR(50) NULL,
    CCl_Tipo NCHAR(10) NULL
)
GO

CREATE TABLE dbo.tblEnderecos (
    End_Codigo INT NOT NULL PRIMARY KEY,
    End_Logradouro NVARCHAR(100) NOT NULL,
    End_Numero NVARCHAR(5) NOT NULL,
    End_Complemento NVARCHAR(25) NULL,
    End_Referencia NVARCHAR(50) NULL,
    End_CEP NVARCHAR(9) NULL,
    Bai_Codigo INT NOT NULL,
    End_PaginaGuia NVARCHAR(20) NULL,
    End_DataAtualizacao DATETIME NOT NULL,
    End_Ativo CHAR(1) NOT NULL,
    End_TipoResidencia INT NOT NULL
)
GO

CREATE TABLE dbo.tblDeploy_Repositorio (
    Rep_ID INT NOT NULL PRIMARY KEY,
    Rep_Descricao NVARCHAR(100) NOT NULL,
    End_Codigo INT NOT NULL,
    DiretorioPacotesMSI NVARCHAR(MAX) NOT NULL,
    DiretorioLogErrosPacotesMSI NVARCHAR(MAX) NULL
)
GO

CREATE TABLE dbo.tblDeploy_Instalacao (
    Ins_ID INT NOT NULL PRIMARY KEY,
    Ins_Descricao NVARCHAR(100) NOT NULL,
    Rep_ID INT NOT NULL
)
GO

CREATE TABLE dbo.tblDeploy_Pacote (
    Pac_ID INT NOT NULL PRIMARY KEY,
    Pac_Nome NVARCHAR(150) NOT NULL,
    Pac_Versao NVARCHAR(50) NULL,
    Pac_NomeMsi NVARCHAR(100) NOT NULL,
    Pac_ParametrosMsi NVARCHAR(500) NULL,
    Pac_PrecisaInteracaoUsuario CHAR(1) NOT NULL,
    Pac_GeraNomeArquivoLogComHostName CHAR(1) NOT NULL,
    Pac_GeraLogSomenteErros CHAR(1) NOT NULL,
    Pac_NomeArquivoLogInstalacao NVARCHAR(100) NULL,
    Pac_Quiet CHAR(1) NOT NULL,
    Pac_TipoInterface INT NOT NULL,
    Pac_TipoReinicializacao INT NOT NULL,
    CCl_Codigo INT NULL,
    Pac_ArquivoSuplementarPatchCompleta NVARCHAR(MAX) NULL
)
GO

CREATE TABLE dbo.tblDeploy_Instalacao_Pacote (
    Ins_ID INT NOT NULL,
    Pac_ID INT NOT NULL,
    Ordem INT NULL,
    PRIMARY KEY (Ins_ID, Pac_ID)
)
GO

-- Adds business days to a date (FuncoesData.AcrescentaDiasUteis), skipping Saturdays and Sundays.
-- DATEDIFF(day, 0, @DataAtual) % 7 is the weekday counted from Monday (0).
CREATE FUNCTION dbo.Func_AdicionaDiasUteis(@DataAtual DATETIME, @DiasUteisAcrescentar INT)
RETURNS DATETIME
AS
BEGIN
    RETURN DATEADD(day, (@DiasUteisAcrescentar / 5) * 7 + @DiasUteisAcrescentar % 5
        + CASE WHEN DATEDIFF(day, 0, @DataAtual) % 7 + @DiasUteisAcrescentar % 5 >= 5 THEN 2 ELSE 0 END, @DataAtual)
END
GO
