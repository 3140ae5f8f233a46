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

-- Tickets (003): the tables the ticket module's LINQ to SQL mappings declare (ChamadoMapping.cs,
-- Contexto.designer.cs, dscChamado.Designer.cs, tblChamado.cs, tblCliente_Auxiliar.cs,
-- tblProblema_Grupo.cs, tblTempoXPrioridadeGUT.cs), with the columns their attributes declare,
-- plus the MAC-to-client table and the procedure IDAL_Chamado.SelecionaIDCliente calls.

CREATE TABLE dbo.tblCliente (
    Pes_Codigo INT NOT NULL PRIMARY KEY,
    Pes_Razao NVARCHAR(50) NOT NULL,
    Pes_Fantasia NVARCHAR(50) NULL,
    Pes_TipoPessoa CHAR(1) NOT NULL,
    Pes_RGInscricao NVARCHAR(15) NULL,
    Pes_CPFCNPJ NVARCHAR(18) NULL,
    Pes_DataNatividade DATETIME NULL,
    Pes_Observacao NVARCHAR(500) NULL,
    Pes_DataCadastro DATETIME NOT NULL,
    Use_CodigoResponsavel INT NOT NULL,
    Pes_DataAtualizacao DATETIME NOT NULL,
    Pes_InscricaoEstadualST NVARCHAR(18) NULL,
    Pes_InscricaoMunicipal NVARCHAR(18) NULL,
    Pes_CNAE NVARCHAR(10) NULL,
    Pes_CRT INT NULL,
    Pes_InscricaoSUFRAMA NVARCHAR(12) NULL,
    Pes_TipoContribuinte INT NOT NULL,
    Pes_Ativo CHAR(1) NOT NULL
)
GO

CREATE TABLE dbo.tblCliente_Auxiliar (
    Pes_Codigo INT NOT NULL PRIMARY KEY,
    ClA_Sponsor NVARCHAR(50) NULL,
    ClA_EmailSponsor NVARCHAR(200) NULL,
    ClA_Mensagem NVARCHAR(500) NULL,
    Pes_CodigoUsuarioGerenteConta INT NULL,
    ClA_HorarioFuncionamento NVARCHAR(50) NULL,
    ClA_UsaSOOriginal NVARCHAR(50) NULL,
    ClA_UsaOfficeOriginal NVARCHAR(50) NULL,
    ClA_PrincipaisSoftwares NVARCHAR(MAX) NULL,
    ClA_ValorNegocio NVARCHAR(MAX) NULL,
    ClA_Resumo NVARCHAR(MAX) NULL,
    ClA_SolucaoAntivirus NVARCHAR(MAX) NULL
)
GO

CREATE TABLE dbo.tblContato (
    Con_Codigo INT NOT NULL PRIMARY KEY,
    Con_Descricao NVARCHAR(250) NOT NULL,
    Con_Tipo NVARCHAR(25) NOT NULL,
    Con_ProcurarPor NVARCHAR(30) NULL
)
GO

CREATE TABLE dbo.tblCliente_Contato (
    Pes_Codigo INT NOT NULL,
    Con_Codigo INT NOT NULL,
    PRIMARY KEY (Pes_Codigo, Con_Codigo)
)
GO

-- Which client a network adapter (by MAC address) belongs to: read by SP_tblClientes_DevolveIdCliente.
CREATE TABLE dbo.tblCliente_MAC (
    ClM_MAC NVARCHAR(17) NOT NULL PRIMARY KEY,
    Pes_Codigo INT NOT NULL
)
GO

CREATE TABLE dbo.tblProblema_Grupo (
    PrG_Codigo INT NOT NULL PRIMARY KEY,
    PrG_Descricao NVARCHAR(50) NOT NULL,
    PrG_Ativo CHAR(1) NOT NULL
)
GO

CREATE TABLE dbo.tblProblema_SubGrupo (
    PrS_Codigo INT NOT NULL PRIMARY KEY,
    PrG_Codigo INT NOT NULL,
    PrS_Descricao NVARCHAR(50) NOT NULL,
    PrS_Ativo CHAR(1) NOT NULL,
    PrS_Questionamentos NVARCHAR(MAX) NULL,
    Pes_CodigoCliente INT NULL,
    PrS_NotaGravidade INT NULL,
    PrS_NotaTendencia INT NULL,
    PrS_NotaUrgencia INT NULL
)
GO

CREATE TABLE dbo.tblTempoXPrioridadeGUT (
    TxP_ID INT NOT NULL PRIMARY KEY,
    TxP_PrioridadeDe INT NOT NULL,
    TxP_PrioridadeAte INT NOT NULL,
    TxP_PrazoAtendimentoEmMinutos INT NOT NULL
)
GO

CREATE TABLE dbo.tblChamado_Categoria (
    ChC_Codigo INT NOT NULL PRIMARY KEY,
    ChC_Descricao NVARCHAR(200) NOT NULL
)
GO

CREATE TABLE dbo.tblChamado (
    Cha_Codigo INT NOT NULL PRIMARY KEY,
    Pes_CodigoCliente INT NOT NULL,
    Cha_Assunto NVARCHAR(MAX) NOT NULL,
    Cha_Contato NVARCHAR(MAX) NOT NULL,
    Cha_Telefone NVARCHAR(MAX) NOT NULL,
    Cha_Email NVARCHAR(MAX) NOT NULL,
    ChC_Codigo INT NOT NULL,
    Cha_Status INT NOT NULL,
    Cha_Data DATETIME NOT NULL,
    Cha_Flag INT NULL,
    Cha_Canal INT NULL,
    Cha_DataAbertura DATETIME NOT NULL,
    Cha_TipoUltimaInteracao INT NULL,
    Cha_TempoAtendimento INT NULL,
    Cha_DataReabertura DATETIME NULL,
    Cha_DataInicioAtendimento DATETIME NULL,
    Cha_QtdeReaberturas INT NULL,
    ChA_DataAgendamento DATETIME NULL,
    ChA_ObservacaoAgendamento NVARCHAR(500) NULL,
    Pes_CodigoTecnicoDirecionado NVARCHAR(500) NULL,
    Pes_NomeTecnicoDirecionado NVARCHAR(MAX) NULL,
    ChA_VisitaPresencial CHAR(1) NULL,
    Cha_NotaGravidade INT NULL,
    Cha_NotaUrgencia INT NULL,
    Cha_NotaTendencia INT NULL
)
GO

CREATE TABLE dbo.tblChamado_Equipamento (
    HelpDesk_ID INT NOT NULL,
    Equ_Codigo INT NOT NULL,
    PRIMARY KEY (HelpDesk_ID, Equ_Codigo)
)
GO

CREATE TABLE dbo.tblChamado_GrupoProblema (
    HelpDesk_ID INT NOT NULL,
    PrG_Codigo INT NOT NULL,
    PRIMARY KEY (HelpDesk_ID, PrG_Codigo)
)
GO

CREATE TABLE dbo.tblChamado_SubGrupoProblema (
    HelpDesk_ID INT NOT NULL,
    PrS_Codigo INT NOT NULL,
    PRIMARY KEY (HelpDesk_ID, PrS_Codigo)
)
GO

CREATE TABLE dbo.tblChamado_Interacao (
    Cha_Codigo INT NOT NULL,
    ChI_Codigo INT NOT NULL,
    ChI_Comentario NVARCHAR(MAX) NOT NULL,
    ChI_Autor NVARCHAR(120) NOT NULL,
    ChI_Tipo INT NOT NULL,
    ChI_Data DATETIME NOT NULL,
    PRIMARY KEY (Cha_Codigo, ChI_Codigo)
)
GO

-- The client of the machine's MAC address (IDAL_Chamado.SelecionaIDCliente), or -2 when the MAC
-- is not registered ("Equipamento não autorizado a gerenciar chamados").
CREATE PROCEDURE dbo.SP_tblClientes_DevolveIdCliente
    @IdCliente INT OUTPUT,
    @MAC NVARCHAR(17)
AS
    SELECT @IdCliente = ISNULL((SELECT Pes_Codigo FROM dbo.tblCliente_MAC WHERE ClM_MAC = @MAC), -2)
GO

-- Client addresses (DAL.SelecionaCodigoCliente): the App.config's Identificacao is the client's
-- CPF/CNPJ (tblCliente.Pes_CPFCNPJ) and its Complemento the number of one of the client's
-- addresses; the equipment's address is tblEquipamento.End_Codigo.
CREATE TABLE dbo.tblCliente_Endereco (
    Pes_Codigo INT NOT NULL,
    End_Codigo INT NOT NULL,
    ClE_Complemento INT NOT NULL,
    PRIMARY KEY (Pes_Codigo, End_Codigo)
)
GO

CREATE TABLE dbo.tblEquipamento (
    Equ_Codigo INT NOT NULL PRIMARY KEY,
    End_Codigo INT NOT NULL
)
GO
