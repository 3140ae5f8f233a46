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

-- The other contacts' links the contacts module (008) maps: users, companies, carriers,
-- suppliers and accountants.
CREATE TABLE dbo.tblUsuario_Contato (
    Pes_Codigo INT NOT NULL,
    Con_Codigo INT NOT NULL,
    PRIMARY KEY (Pes_Codigo, Con_Codigo)
)
GO

CREATE TABLE dbo.tblEmpresa_Contato (
    Pes_Codigo INT NOT NULL,
    Con_Codigo INT NOT NULL,
    PRIMARY KEY (Pes_Codigo, Con_Codigo)
)
GO

CREATE TABLE dbo.tblTransportador_Contato (
    Pes_Codigo INT NOT NULL,
    Con_Codigo INT NOT NULL,
    PRIMARY KEY (Pes_Codigo, Con_Codigo)
)
GO

CREATE TABLE dbo.tblFornecedor_Contato (
    Pes_Codigo INT NOT NULL,
    Con_Codigo INT NOT NULL,
    PRIMARY KEY (Pes_Codigo, Con_Codigo)
)
GO

CREATE TABLE dbo.tblContabilista_Contato (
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

-- The ticket categories the dashboard (FRM_Chamados_Resumo) and the summary procedure compare by name.
INSERT INTO dbo.tblChamado_Categoria (ChC_Codigo, ChC_Descricao) VALUES
    (1, N'Problema'), (2, N'Tarefa'), (3, N'Duvida'), (4, N'Monitoramento')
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

-- Equipment. The agent service (013, CYVIREN.Apoio.DAL) creates it at its client's address on its
-- first inventory (Equ_Codigo = the highest + 1) and keeps the inventory's own data in the columns
-- after Equ_Departamento: Equ_Nome is the host name, Equ_TAG the asset tag (kept when the hardware
-- has none), Equ_DataMonitoramento the last time the service answered, Equ_ConectarSocket 'S' when
-- the equipment must keep a socket connection, Equ_SocketConectado its socket state ('S'/'N').
CREATE TABLE dbo.tblEquipamento (
    Equ_Codigo INT NOT NULL PRIMARY KEY,
    End_Codigo INT NOT NULL,
    Equ_Nome NVARCHAR(60) NOT NULL,
    Equ_Departamento NVARCHAR(50) NULL,
    Equ_ServiceTAG NVARCHAR(50) NULL,
    Equ_TAG NVARCHAR(50) NULL,
    Equ_Fabricante NVARCHAR(100) NULL,
    Equ_Modelo NVARCHAR(100) NULL,
    Equ_Processador NVARCHAR(100) NULL,
    Equ_MemoriaMB INT NULL,
    Equ_VersaoAssistente NVARCHAR(20) NULL,
    Equ_SO NVARCHAR(100) NULL,
    Equ_OSArquitetura NVARCHAR(20) NULL,
    Equ_Usuario NVARCHAR(100) NULL,
    Equ_IDTeamViewer NVARCHAR(20) NULL,
    Equ_IDAnyDesk NVARCHAR(20) NULL,
    Equ_DataInventario DATETIME NULL,
    Equ_DataMonitoramento DATETIME NULL,
    Equ_ConectarSocket CHAR(1) NULL,
    Equ_SocketConectado CHAR(1) NULL
)
GO

-- The equipment's network adapters, replaced by each inventory; the service finds its equipment
-- by one of this machine's MAC addresses (as Windows writes them, e.g. 02:FC:00:00:00:01).
CREATE TABLE dbo.tblEquipamento_Rede (
    EqR_Codigo INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Equ_Codigo INT NOT NULL,
    EqR_Descricao NVARCHAR(200) NULL,
    EqR_MAC NVARCHAR(17) NULL,
    EqR_IP NVARCHAR(200) NULL,
    EqR_Atividade CHAR(1) NOT NULL
)
GO

-- The rest of the inventory, one row per item: EqI_Categoria is Inicializacao, Compartilhamento,
-- Seguranca, Disco, Software, LogEventos, StatusHardware or WindowsUpdate; an inventory replaces
-- the rows of each category it collected.
CREATE TABLE dbo.tblEquipamento_Inventario (
    EqI_Codigo INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Equ_Codigo INT NOT NULL,
    EqI_Categoria NVARCHAR(30) NOT NULL,
    EqI_Item NVARCHAR(MAX) NULL,
    EqI_Descricao NVARCHAR(MAX) NULL
)
GO

-- Which parts of the inventory the service collects on the equipment ('S'/'N'); without a row it
-- collects all but the event log and Windows Update.
CREATE TABLE dbo.tblEquipamento_OpcoesInventario (
    Equ_Codigo INT NOT NULL PRIMARY KEY,
    EqO_Inicializacao CHAR(1) NOT NULL,
    EqO_Compartilhamentos CHAR(1) NOT NULL,
    EqO_Mapeamento CHAR(1) NOT NULL,
    EqO_Firewall CHAR(1) NOT NULL,
    EqO_AntiVirus CHAR(1) NOT NULL,
    EqO_AntiSpyware CHAR(1) NOT NULL,
    EqO_Software CHAR(1) NOT NULL,
    EqO_Impressoras CHAR(1) NOT NULL,
    EqO_Discos CHAR(1) NOT NULL,
    EqO_LogEventos CHAR(1) NOT NULL,
    EqO_Email CHAR(1) NOT NULL,
    EqO_WindowsUpdate CHAR(1) NOT NULL
)
GO

-- Notices for the equipment's user (ENT_Informes); the service marks them shown ('S') once it has
-- popped them up.
CREATE TABLE dbo.tblInformes (
    Inf_Codigo INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Equ_Codigo INT NOT NULL,
    Inf_MensagemCompleta NVARCHAR(800) NOT NULL,
    Inf_Visualizado CHAR(1) NOT NULL
)
GO

-- The service's timer intervals in milliseconds: monitoring, socket keep-alive and scheduled
-- actions. The service reads the first row.
CREATE TABLE dbo.tblAssistente_Timers (
    Tim_Codigo INT NOT NULL PRIMARY KEY,
    Tim_Monitoramento INT NOT NULL,
    Tim_SocketKeepAlive INT NOT NULL,
    Tim_Acoes INT NOT NULL
)
GO

INSERT INTO dbo.tblAssistente_Timers (Tim_Codigo, Tim_Monitoramento, Tim_SocketKeepAlive, Tim_Acoes) VALUES (1, 60000, 30000, 60000)
GO

-- Actions the technicians can schedule: a command with its parameters, run after downloading
-- Aco_ArquivoSuplementarPatchCompleta from the cloud account CCl_Codigo (tblContaCloud) into
-- Aco_ArquivoSuplementarDiretorioExecucao; 'S'/'N' flags.
CREATE TABLE dbo.tblAcao (
    Aco_Codigo INT NOT NULL PRIMARY KEY,
    Aco_Descricao NVARCHAR(100) NOT NULL,
    Aco_ComandoExecutar NVARCHAR(MAX) NOT NULL,
    Aco_ParametrosComando NVARCHAR(MAX) NULL,
    Aco_ArquivoSuplementarPatchCompleta NVARCHAR(MAX) NULL,
    Aco_ArquivoSuplementarDiretorioExecucao NVARCHAR(MAX) NULL,
    Aco_ExecutaComoServico CHAR(1) NOT NULL,
    Aco_RetornaResultado CHAR(1) NOT NULL,
    CCl_Codigo INT NULL
)
GO

-- An action scheduled on an equipment; pending while EqA_DataExecucao is NULL. The service stores
-- the run's date and its result file (EqA_ArquivoRetorno, '' when the action gave no output).
CREATE TABLE dbo.tblEquipamento_Acao (
    EqA_Codigo INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Equ_Codigo INT NOT NULL,
    Aco_Codigo INT NOT NULL,
    EqA_DiretorioGerarArquivoRetorno NVARCHAR(MAX) NULL,
    EqA_UsuarioAcao NVARCHAR(100) NULL,
    EqA_SenhaAcao NVARCHAR(100) NULL,
    EqA_SobreporDownload CHAR(1) NOT NULL,
    EqA_DataExecucao DATETIME NULL,
    EqA_ArquivoRetorno NVARCHAR(MAX) NULL
)
GO

-- VPN addresses an equipment pings; VPN_DataUltimaResposta is the last time one answered.
CREATE TABLE dbo.tblVPN_Monitorada (
    VPN_ID INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Equ_Codigo INT NOT NULL,
    VPN_Descricao NVARCHAR(100) NOT NULL,
    VPN_Endereco NVARCHAR(100) NOT NULL,
    VPN_DataUltimaResposta DATETIME NULL
)
GO

-- Backup log (013's agent service, ENT_Backup_Log via GravaLogBackup): one row per backup task
-- run on the service's equipment. EBL_TempoDecorrido is the run's elapsed TimeSpan stored as whole
-- seconds; EBL_ArquivoRetorno is the path of the log (or error side) file read. Read by
-- SP_Equipamento_Relatorio_Backups.
CREATE TABLE dbo.tblEquipamento_Backup_Log (
    EBL_Codigo INT IDENTITY(1,1) NOT NULL PRIMARY KEY,
    Equ_Codigo INT NOT NULL,
    EBL_NomeTarefa NVARCHAR(MAX) NULL,
    EBL_DataExecucao DATETIME NOT NULL,
    EBL_TempoDecorrido INT NULL,
    EBL_NumeroArquivosCopiados INT NULL,
    EBL_NumeroArquivosErro INT NULL,
    EBL_ArquivoRetorno NVARCHAR(MAX) NULL
)
GO

-- Ticket dashboard (FRM_Chamados_Resumo) reports. Each takes the period [@DataInicial,
-- @DataFinal] and a client (NULL: every client) and returns the columns of its
-- SP_*Result class (003); the columns IDAL_Chamado reads with .Value are never NULL.

-- Summary tab (MonitoramentoResumo_Seleciona): per client with tickets opened in the period or in
-- the previous one ("ANT": as many days just before @DataInicial), the tickets of each period in
-- total and per category name (compared case-insensitively, as SQL Server's default collation
-- does), Dif* = period minus previous period, the client's equipment (tblEquipamento at the
-- client's addresses) and Indice = tickets of the period per equipment (0 without equipment).
CREATE PROCEDURE dbo.SP_Chamados_ResumoAtendimento
    @DataInicial DATETIME,
    @DataFinal DATETIME,
    @Pes_CodigoCliente INT
AS
    SELECT r.Pes_Codigo, r.Pes_Fantasia,
        CAST(CASE WHEN r.QtdeEquipamentos = 0 THEN 0
                  ELSE CAST(r.TotalGeralPeriodo AS DECIMAL(38,20)) / r.QtdeEquipamentos END AS DECIMAL(38,20)) AS Indice,
        r.QtdeEquipamentos AS Con_QtdeEquipamentosInicio,
        r.TotalGeralPeriodoANT, r.TotalGeralPeriodo,
        CAST(r.TotalGeralPeriodo - r.TotalGeralPeriodoANT AS DECIMAL(38,16)) AS DifTotalGeral,
        r.TotalProblemasPeriodoANT, r.TotalProblemasPeriodo,
        CAST(r.TotalProblemasPeriodo - r.TotalProblemasPeriodoANT AS DECIMAL(38,16)) AS DifTotalProblemas,
        r.TotalTarefasPeriodoANT, r.TotalTarefasPeriodo,
        CAST(r.TotalTarefasPeriodo - r.TotalTarefasPeriodoANT AS DECIMAL(38,16)) AS DifTotalTarefas,
        r.TotalDuvidaPeriodoANT, r.TotalDuvidaPeriodo,
        CAST(r.TotalDuvidaPeriodo - r.TotalDuvidaPeriodoANT AS DECIMAL(38,16)) AS DifTotalDuvida,
        r.TotalMonitoramentoPeriodoANT, r.TotalMonitoramentoPeriodo,
        CAST(r.TotalMonitoramentoPeriodo - r.TotalMonitoramentoPeriodoANT AS DECIMAL(38,16)) AS DifTotalMonitoramento
    FROM (SELECT c.Pes_CodigoCliente AS Pes_Codigo, cl.Pes_Fantasia,
              (SELECT COUNT(*) FROM dbo.tblCliente_Endereco ce
                   JOIN dbo.tblEquipamento e ON e.End_Codigo = ce.End_Codigo
               WHERE ce.Pes_Codigo = c.Pes_CodigoCliente) AS QtdeEquipamentos,
              CAST(SUM(CASE WHEN c.Cha_DataAbertura < @DataInicial THEN 1 ELSE 0 END) AS INT) AS TotalGeralPeriodoANT,
              CAST(SUM(CASE WHEN c.Cha_DataAbertura >= @DataInicial THEN 1 ELSE 0 END) AS INT) AS TotalGeralPeriodo,
              CAST(SUM(CASE WHEN c.Cha_DataAbertura < @DataInicial AND UPPER(cc.ChC_Descricao) = 'PROBLEMA' THEN 1 ELSE 0 END) AS INT) AS TotalProblemasPeriodoANT,
              CAST(SUM(CASE WHEN c.Cha_DataAbertura >= @DataInicial AND UPPER(cc.ChC_Descricao) = 'PROBLEMA' THEN 1 ELSE 0 END) AS INT) AS TotalProblemasPeriodo,
              CAST(SUM(CASE WHEN c.Cha_DataAbertura < @DataInicial AND UPPER(cc.ChC_Descricao) = 'TAREFA' THEN 1 ELSE 0 END) AS INT) AS TotalTarefasPeriodoANT,
              CAST(SUM(CASE WHEN c.Cha_DataAbertura >= @DataInicial AND UPPER(cc.ChC_Descricao) = 'TAREFA' THEN 1 ELSE 0 END) AS INT) AS TotalTarefasPeriodo,
              CAST(SUM(CASE WHEN c.Cha_DataAbertura < @DataInicial AND UPPER(cc.ChC_Descricao) = 'DUVIDA' THEN 1 ELSE 0 END) AS INT) AS TotalDuvidaPeriodoANT,
              CAST(SUM(CASE WHEN c.Cha_DataAbertura >= @DataInicial AND UPPER(cc.ChC_Descricao) = 'DUVIDA' THEN 1 ELSE 0 END) AS INT) AS TotalDuvidaPeriodo,
              CAST(SUM(CASE WHEN c.Cha_DataAbertura < @DataInicial AND UPPER(cc.ChC_Descricao) = 'MONITORAMENTO' THEN 1 ELSE 0 END) AS INT) AS TotalMonitoramentoPeriodoANT,
              CAST(SUM(CASE WHEN c.Cha_DataAbertura >= @DataInicial AND UPPER(cc.ChC_Descricao) = 'MONITORAMENTO' THEN 1 ELSE 0 END) AS INT) AS TotalMonitoramentoPeriodo
          FROM dbo.tblChamado c
              LEFT JOIN dbo.tblCliente cl ON cl.Pes_Codigo = c.Pes_CodigoCliente
              LEFT JOIN dbo.tblChamado_Categoria cc ON cc.ChC_Codigo = c.ChC_Codigo
          WHERE c.Cha_DataAbertura >= DATEADD(day, -(DATEDIFF(day, @DataInicial, @DataFinal) + 1), @DataInicial)
              AND c.Cha_DataAbertura <= @DataFinal
              AND (@Pes_CodigoCliente IS NULL OR c.Pes_CodigoCliente = @Pes_CodigoCliente)
          GROUP BY c.Pes_CodigoCliente, cl.Pes_Fantasia) r
    ORDER BY r.Pes_Fantasia, r.Pes_Codigo
GO

-- Evolution tab (Chamados_EvolucaoAtendimento_Categoria): tickets opened in the period per
-- client, year and month of opening and category name.
CREATE PROCEDURE dbo.SP_Chamados_Relatorio_EvolucaoAtendimentoPorCategoria
    @DataInicial DATETIME,
    @DataFinal DATETIME,
    @Pes_CodigoCliente INT
AS
    SELECT c.Pes_CodigoCliente AS Pes_Codigo, cl.Pes_Fantasia,
        MONTH(c.Cha_DataAbertura) AS Mes, YEAR(c.Cha_DataAbertura) AS Ano,
        cc.ChC_Descricao AS Categoria, COUNT(*) AS TotalChamados
    FROM dbo.tblChamado c
        JOIN dbo.tblChamado_Categoria cc ON cc.ChC_Codigo = c.ChC_Codigo
        LEFT JOIN dbo.tblCliente cl ON cl.Pes_Codigo = c.Pes_CodigoCliente
    WHERE c.Cha_DataAbertura BETWEEN @DataInicial AND @DataFinal
        AND (@Pes_CodigoCliente IS NULL OR c.Pes_CodigoCliente = @Pes_CodigoCliente)
    GROUP BY c.Pes_CodigoCliente, cl.Pes_Fantasia, YEAR(c.Cha_DataAbertura), MONTH(c.Cha_DataAbertura), cc.ChC_Descricao
    ORDER BY cl.Pes_Fantasia, c.Pes_CodigoCliente, Ano, Mes, Categoria
GO

-- Departments tab (Chamados_EvolucaoAtendimento_Departamento): tickets opened in the period per
-- client, year and month of opening and department of the ticket's equipment
-- (tblChamado_Equipamento -> tblEquipamento.Equ_Departamento); a ticket counts once per
-- department, and equipment without a department is left out.
CREATE PROCEDURE dbo.SP_Chamados_Relatorio_EvolucaoAtendimentoPorDepartamento
    @DataInicial DATETIME,
    @DataFinal DATETIME,
    @Pes_CodigoCliente INT
AS
    SELECT c.Pes_CodigoCliente AS Pes_Codigo, cl.Pes_Fantasia,
        MONTH(c.Cha_DataAbertura) AS Mes, YEAR(c.Cha_DataAbertura) AS Ano,
        e.Equ_Departamento AS Departamento, COUNT(DISTINCT c.Cha_Codigo) AS TotalChamados
    FROM dbo.tblChamado c
        JOIN dbo.tblChamado_Equipamento ce ON ce.HelpDesk_ID = c.Cha_Codigo
        JOIN dbo.tblEquipamento e ON e.Equ_Codigo = ce.Equ_Codigo
        LEFT JOIN dbo.tblCliente cl ON cl.Pes_Codigo = c.Pes_CodigoCliente
    WHERE c.Cha_DataAbertura BETWEEN @DataInicial AND @DataFinal
        AND (@Pes_CodigoCliente IS NULL OR c.Pes_CodigoCliente = @Pes_CodigoCliente)
        AND e.Equ_Departamento IS NOT NULL
    GROUP BY c.Pes_CodigoCliente, cl.Pes_Fantasia, YEAR(c.Cha_DataAbertura), MONTH(c.Cha_DataAbertura), e.Equ_Departamento
    ORDER BY cl.Pes_Fantasia, c.Pes_CodigoCliente, Ano, Mes, Departamento
GO

-- SLA tab (Chamados_EvolucaoAtendimento_Canal): tickets opened in the period per client, month of
-- opening (the result has no year) and channel (Cha_Canal, NULL as 0 sistema): the count, the
-- total and the average minutes of service (Cha_TempoAtendimento) and the average minutes from
-- opening to Cha_DataInicioAtendimento; the averages are whole minutes, as T-SQL's AVG of an
-- INT, over the tickets that have the value (NULL when none has).
CREATE PROCEDURE dbo.SP_Chamados_Relatorio_EvolucaoAtendimentoPorCanal
    @DataInicial DATETIME,
    @DataFinal DATETIME,
    @Pes_CodigoCliente INT
AS
    SELECT c.Pes_CodigoCliente AS Pes_Codigo, cl.Pes_Fantasia,
        MONTH(c.Cha_DataAbertura) AS Mes, ISNULL(c.Cha_Canal, 0) AS Canal, COUNT(*) AS TotalChamados,
        CAST(SUM(c.Cha_TempoAtendimento) / NULLIF(COUNT(c.Cha_TempoAtendimento), 0) AS INT) AS MediaTempoAtendimento,
        CAST(SUM(c.Cha_TempoAtendimento) AS INT) AS TotalTempoAtendimento,
        CAST(SUM(DATEDIFF(minute, c.Cha_DataAbertura, c.Cha_DataInicioAtendimento))
             / NULLIF(COUNT(c.Cha_DataInicioAtendimento), 0) AS INT) AS MediaInicioAtendimento
    FROM dbo.tblChamado c
        LEFT JOIN dbo.tblCliente cl ON cl.Pes_Codigo = c.Pes_CodigoCliente
    WHERE c.Cha_DataAbertura BETWEEN @DataInicial AND @DataFinal
        AND (@Pes_CodigoCliente IS NULL OR c.Pes_CodigoCliente = @Pes_CodigoCliente)
    GROUP BY c.Pes_CodigoCliente, cl.Pes_Fantasia, MONTH(c.Cha_DataAbertura), ISNULL(c.Cha_Canal, 0)
    ORDER BY cl.Pes_Fantasia, c.Pes_CodigoCliente, Mes, Canal
GO

-- Backups tab (Backups_Relatorios): per equipment (of the client's addresses) and task name, the
-- averages over the runs executed in the period of the files copied, the errors and the elapsed
-- time, this one as text "hh:mm:ss" (NULL when no run has a time); whole numbers, as T-SQL's AVG
-- of an INT, 0 when no run has the count.
CREATE PROCEDURE dbo.SP_Equipamento_Relatorio_Backups
    @DataInicial DATETIME,
    @DataFinal DATETIME,
    @Pes_CodigoCliente INT
AS
    SELECT cl.Pes_Fantasia, e.Equ_Codigo, e.Equ_Nome, b.EBL_NomeTarefa,
        b.MediaCopiados, b.MediaErrosReparados,
        CAST(CASE WHEN b.MediaSegundos < 36000 THEN '0' ELSE '' END + CAST(b.MediaSegundos / 3600 AS VARCHAR(10))
             + ':' + RIGHT('0' + CAST(b.MediaSegundos % 3600 / 60 AS VARCHAR(2)), 2)
             + ':' + RIGHT('0' + CAST(b.MediaSegundos % 60 AS VARCHAR(2)), 2) AS NVARCHAR(4000)) AS MediaTempo
    FROM (SELECT l.Equ_Codigo, l.EBL_NomeTarefa,
              CAST(ISNULL(SUM(l.EBL_NumeroArquivosCopiados) / NULLIF(COUNT(l.EBL_NumeroArquivosCopiados), 0), 0) AS INT) AS MediaCopiados,
              CAST(ISNULL(SUM(l.EBL_NumeroArquivosErro) / NULLIF(COUNT(l.EBL_NumeroArquivosErro), 0), 0) AS INT) AS MediaErrosReparados,
              CAST(SUM(l.EBL_TempoDecorrido) / NULLIF(COUNT(l.EBL_TempoDecorrido), 0) AS INT) AS MediaSegundos
          FROM dbo.tblEquipamento_Backup_Log l
          WHERE l.EBL_DataExecucao BETWEEN @DataInicial AND @DataFinal
          GROUP BY l.Equ_Codigo, l.EBL_NomeTarefa) b
        JOIN dbo.tblEquipamento e ON e.Equ_Codigo = b.Equ_Codigo
        LEFT JOIN dbo.tblCliente_Endereco ce ON ce.End_Codigo = e.End_Codigo
        LEFT JOIN dbo.tblCliente cl ON cl.Pes_Codigo = ce.Pes_Codigo
    WHERE @Pes_CodigoCliente IS NULL OR ce.Pes_Codigo = @Pes_CodigoCliente
    ORDER BY cl.Pes_Fantasia, e.Equ_Nome, b.EBL_NomeTarefa
GO
