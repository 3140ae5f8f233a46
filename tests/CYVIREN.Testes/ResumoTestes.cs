using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CYVIREN.Assistente.Chamado;
using CYVIREN.Assistente.PlugIn;
using CYVIREN.FrameWork.Contato;
using CYVIREN.FrameWork.UI.Contato;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Xunit;
using Grafico = CYVIREN.FrameWork.Grafico.ChartControl;

namespace CYVIREN.Testes
{
    /// <summary>
    /// The ticket summary (FRM_Chamados_Resumo, CYVIREN.Assistente.Chamado) opened from the plug-in's main window, with
    /// the report procedures of database/ through the SQL Server stand-in, and the contacts
    /// (CYVIREN.FrameWork.Contato, CYVIREN.FrameWork.UI.Contato) it finds the client's e-mail with.
    /// </summary>
    [Collection("Tela")]
    public class ResumoTestes
    {
        private readonly TelaPrincipal tela;

        public ResumoTestes(TelaPrincipal tela)
        {
            this.tela = tela;
            // Each test gets a new instance, so the App.config pointing at BancoTestes.Conexao and
            // the data below are rebuilt before every test. The contact tests rely on only contact
            // 7 being there at the start.
            Apoio.CriaAppConfig("<add key=\"ConnectionString\" value=\"" + BancoTestes.Conexao + "\" />");
            CriaDados();
        }

        #region Dados

        /// <summary>
        /// Client 1 (this machine's MAC) with two departments' equipment and client 2 with one.
        /// The period tested is October and November 2026, and the previous one runs from 01/08 to
        /// 30/09. Client 1 has 2 tickets in that previous period and 7 in the tested one: Problemas
        /// 3, 4 and 6, Tarefa 5, Dúvidas 7 and 8, and Monitoramento 9. Ticket 10 is client 2's and
        /// ticket 11 falls after the period. Backups run on 01/11 and 02/11, and one more on 05/12
        /// falls outside.
        /// </summary>
        private static void CriaDados()
        {
            // Tables that point at others come first: ticket–equipment links before tickets and
            // equipment, backup logs before equipment, contact links before contacts and clients.
            foreach (string tabela in new[] { "tblChamado_Equipamento", "tblChamado", "tblChamado_Categoria", "tblEquipamento_Backup_Log", "tblEquipamento",
                                              "tblCliente_Endereco", "tblCliente_MAC", "tblCliente_Contato", "tblContato", "tblCliente" })
                BancoTestes.Executa("DELETE FROM dbo." + tabela);
            // Client 1's Pes_Fantasia is the name the charts, the backup grid and the PDF's file
            // name carry.
            BancoTestes.Executa("INSERT INTO dbo.tblCliente (Pes_Codigo, Pes_Razao, Pes_Fantasia, Pes_TipoPessoa, Pes_DataCadastro, Use_CodigoResponsavel, Pes_DataAtualizacao, Pes_TipoContribuinte, Pes_Ativo) VALUES (1, @p0, @p1, 'J', GETDATE(), 1, GETDATE(), 1, 'S'), (2, 'Outro', 'OUTRO', 'J', GETDATE(), 1, GETDATE(), 1, 'S')",
                "Padaria Pão Quente Ltda", "PADARIA PÃO QUENTE");
            // Only client 1 is tied to this machine's MAC. The assertions expect client 2's ticket
            // 10 and its SERVIDOR backup in no chart or grid.
            BancoTestes.Executa("INSERT INTO dbo.tblCliente_MAC (ClM_MAC, Pes_Codigo) VALUES (@p0, 1)", BancoTestes.MacDesteEquipamento());
            // Codes 1 to 4 are the third column of each ticket row below.
            BancoTestes.Executa("INSERT INTO dbo.tblChamado_Categoria (ChC_Codigo, ChC_Descricao) VALUES (1, 'Problema'), (2, 'Tarefa'), (3, 'Duvida'), (4, 'Monitoramento')");
            // Equipment reaches its client through End_Codigo: 100 is client 1's and 200 is client
            // 2's.
            BancoTestes.Executa("INSERT INTO dbo.tblCliente_Endereco (Pes_Codigo, End_Codigo, ClE_Complemento) VALUES (1, 100, 1), (2, 200, 1)");
            // Financeiro and Vendas are the departments the department chart groups client 1's
            // tickets by.
            BancoTestes.Executa("INSERT INTO dbo.tblEquipamento (Equ_Codigo, End_Codigo, Equ_Nome, Equ_Departamento) VALUES (10, 100, 'CAIXA-01', 'Financeiro'), (11, 100, 'BALCAO', 'Vendas'), (12, 200, 'SERVIDOR', 'TI')");

            // Ticket, client, category, opening, channel, minutes of service, minutes to start, equipment.
            object[][] chamados =
            {
                new object[] { 1, 1, 1, new DateTime(2026, 9, 10, 9, 0, 0), null, null, null, null },
                new object[] { 2, 1, 2, new DateTime(2026, 9, 20, 9, 0, 0), null, null, null, null },
                new object[] { 3, 1, 1, new DateTime(2026, 10, 5, 9, 0, 0), 1, 30, 10, 10 },
                new object[] { 4, 1, 1, new DateTime(2026, 10, 15, 9, 0, 0), 1, 90, 20, 10 },
                new object[] { 5, 1, 2, new DateTime(2026, 10, 20, 9, 0, 0), 2, 45, null, 11 },
                new object[] { 6, 1, 1, new DateTime(2026, 11, 3, 9, 0, 0), null, null, null, 10 },
                new object[] { 7, 1, 3, new DateTime(2026, 11, 10, 9, 0, 0), 2, 15, null, null },
                new object[] { 8, 1, 3, new DateTime(2026, 11, 11, 9, 0, 0), 2, 25, null, null },
                new object[] { 9, 1, 4, new DateTime(2026, 11, 25, 9, 0, 0), 0, null, null, null },
                new object[] { 10, 2, 1, new DateTime(2026, 11, 12, 9, 0, 0), 1, 60, 5, 12 },
                new object[] { 11, 1, 1, new DateTime(2026, 12, 2, 9, 0, 0), 1, 10, 5, 10 }
            };
            foreach (object[] c in chamados)
            {
                DateTime abertura = (DateTime)c[3];
                // The start of service is the opening plus the minutes to start, or null without
                // them: ticket 3 opens 05/10 09:00 and starts at 09:10.
                BancoTestes.Executa("INSERT INTO dbo.tblChamado (Cha_Codigo, Pes_CodigoCliente, Cha_Assunto, Cha_Contato, Cha_Telefone, Cha_Email, ChC_Codigo, Cha_Status, Cha_Data, Cha_DataAbertura, Cha_Canal, Cha_TempoAtendimento, Cha_DataInicioAtendimento) VALUES (@p0, @p1, @p2, 'Ana', '', '', @p3, 3, @p4, @p4, @p5, @p6, @p7)",
                    c[0], c[1], "Chamado " + c[0], c[2], abertura, c[4], c[5], c[6] == null ? null : (object)abertura.AddMinutes((int)c[6]));
                // Tickets 7, 8 and 9 have no equipment and so count in no department. October
                // shows Financeiro 2 (tickets 3, 4) and Vendas 1 (ticket 5), and November shows
                // Financeiro 1 (ticket 6).
                if (c[7] != null)
                    BancoTestes.Executa("INSERT INTO dbo.tblChamado_Equipamento (HelpDesk_ID, Equ_Codigo) VALUES (@p0, @p1)", c[0], c[7]);
            }

            // Equipment 10's runs of 01/11 and 02/11 are the ones the backup grid averages. The
            // large numbers of the 05/12 run would show in the averages if the period were not
            // applied.
            BancoTestes.Executa("INSERT INTO dbo.tblEquipamento_Backup_Log (Equ_Codigo, EBL_NomeTarefa, EBL_DataExecucao, EBL_TempoDecorrido, EBL_NumeroArquivosCopiados, EBL_NumeroArquivosErro, EBL_ArquivoRetorno) VALUES "
                + "(10, 'Diario', '2026-11-01T22:00:00', 3600, 100, 1, 'C:\\Backup\\log1.txt'), (10, 'Diario', '2026-11-02T22:00:00', 5400, 200, 3, 'C:\\Backup\\log2.txt'), "
                + "(10, 'Diario', '2026-12-05T22:00:00', 60, 9999, 99, 'C:\\Backup\\log3.txt'), (12, 'Noturno', '2026-11-01T23:00:00', 60, 5, 0, 'C:\\Backup\\log4.txt')");

            // Client 2's accounts contact; client 1 has none yet.
            BancoTestes.Executa("INSERT INTO dbo.tblContato (Con_Codigo, Con_Descricao, Con_Tipo, Con_ProcurarPor) VALUES (7, 'contas@outro.example', 'EMAIL', @p0)", Prestacao);
            // Client 2's contact has the same purpose as client 1's will, so every lookup must
            // filter by client as well.
            BancoTestes.Executa("INSERT INTO dbo.tblCliente_Contato (Pes_Codigo, Con_Codigo) VALUES (2, 7)");
        }

        /// <summary>
        /// The Con_ProcurarPor value the client's e-mail is looked up by.
        /// </summary>
        private const string Prestacao = "PRESTAÇÃO DE CONTAS";

        /// <summary>The contacts' business layer as the summary screen sets it up.</summary>
        private static IBLL_Contato Contatos()
        {
            IBLL_Contato contatos = new BLL_Contato();
            contatos.pStringConexao = BancoTestes.Conexao;
            contatos.pDALContato = new DAL_Contato();
            return contatos;
        }

        /// <summary>The client's contacts looked for by what they are for, as the summary looks for its e-mail.</summary>
        private static string[] ContatosDoCliente(IBLL_Contato contatos, int cliente, string procurarPor)
        {
            // Both conditions must hold, and the client's code is passed as text.
            CYVIREN.FrameWork.Biblioteca.Dynamic.GrupoBusca grupo = new CYVIREN.FrameWork.Biblioteca.Dynamic.GrupoBusca_E(new[] { "cliente_contatoPes_Codigo", "Con_ProcurarPor" },
                new[] { CYVIREN.FrameWork.Biblioteca.Dynamic.PredicadoDinamico.ModoBusca.Igual, CYVIREN.FrameWork.Biblioteca.Dynamic.PredicadoDinamico.ModoBusca.Igual },
                new[] { CYVIREN.FrameWork.Biblioteca.Dynamic.PredicadoDinamico.TipoBusca.And, CYVIREN.FrameWork.Biblioteca.Dynamic.PredicadoDinamico.TipoBusca.And },
                new object[] { cliente.ToString(), procurarPor });
            IBindingList lista = contatos.SelecionaDados(new[] { grupo }, new ENT_Contato(), typeof(BindingList<ENT_Contato>));
            // A null list means the query failed, and pErro becomes the assertion's message.
            Assert.True(lista != null, contatos.pErro);
            // Each contact becomes "code type description", so a whole list compares in one
            // assertion.
            return lista.Cast<ENT_Contato>().Select(c => c.pCon_Codigo + " " + c.pCon_Tipo + " " + c.pCon_Descricao).ToArray();
        }

        #endregion

        #region Tela

        /// <summary>
        /// Opens the summary from the main window's menu, sets the period to October and November
        /// 2026 and updates every tab.
        /// </summary>
        private static FRM_Chamados_Resumo AbreResumo(FRM_Principal principal)
        {
            ((ToolStripMenuItem)Apoio.Item(principal, "miResumoChamados")).PerformClick();
            // Single fails when no summary is open or more than one is, which is why Fecha waits
            // for each one to close.
            FRM_Chamados_Resumo resumo = Application.OpenForms.OfType<FRM_Chamados_Resumo>().Single();
            CYVIREN.FrameWork.DateEdit.DateEdit periodo = Apoio.Controle<CYVIREN.FrameWork.DateEdit.DateEdit>(resumo, "dePeriodos");
            // Two months, 01/10 to 30/11. The previous period compared against them runs from
            // 01/08 to 30/09.
            periodo.pDataInicial = new DateTime(2026, 10, 1);
            periodo.pDataFinal = new DateTime(2026, 11, 30);
            // Checked so that one click updates every tab the tests read.
            Apoio.Controle<CheckEdit>(resumo, "ceAtualizarTodos").Checked = true;
            Apoio.Controle<Button>(resumo, "btnAtualizar").PerformClick();
            return resumo;
        }

        private static void Fecha(Form tela)
        {
            if (!tela.IsDisposed)
                tela.Close();
            // Waits until no summary is open, so the next test's Single finds only its own.
            Apoio.Aguarda(() => !Application.OpenForms.OfType<FRM_Chamados_Resumo>().Any(), 3000);
        }

        private static void Aba(Form tela, string nome)
        {
            // Printing acts on the tab selected here.
            Apoio.Controle<XtraTabControl>(tela, "TC_Principal").SelectedTabPage = Apoio.Controle<XtraTabPage>(tela, nome);
        }

        /// <summary>
        /// Each series of the chart that has values as "argument=value, ...", after its name when
        /// comNome.
        /// </summary>
        private static string[] Series(Form tela, string nome, bool comNome = false)
        {
            // Series whose points have no values are left out, and only the first value of each
            // point is shown, as in "Problemas=3, Tarefas=1".
            return Apoio.Controle<Grafico>(tela, nome).Series.Cast<DevExpress.XtraCharts.Series>()
                .Where(s => s.Points.Cast<DevExpress.XtraCharts.SeriesPoint>().Any(p => p.Values.Length > 0))
                .Select(s => (comNome ? s.Name + ": " : "") + string.Join(", ", s.Points.Cast<DevExpress.XtraCharts.SeriesPoint>().Select(p => p.Argument + "=" + p.Values[0]))).ToArray();
        }

        private static int ImagensPdf(string pdf)
        {
            // pdfimages -list prints two header lines and then one line per image. Blank lines are
            // not counted.
            ProcessStartInfo inicio = new ProcessStartInfo("pdfimages", "-list \"" + pdf + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process pdfimages = Process.Start(inicio))
                return pdfimages.StandardOutput.ReadToEnd().Split('\n').Skip(2).Count(l => l.Trim().Length > 0);
        }

        #endregion

        [Fact]
        public void CadaAbaMostraOsNumerosDoPeriodo()
        {
            tela.Executa(principal =>
            {
                FRM_Chamados_Resumo resumo = AbreResumo(principal);
                using (Mensagens mensagens = new Mensagens())
                    try
                    {
                        // Comparison: the previous period (silver) against this one (green), per client.
                        Assert.Equal(new[] { "PADARIA PÃO QUENTE=2", "PADARIA PÃO QUENTE=7" }, Series(resumo, "graficoComparativo"));
                        // The comparison series hold client 1's 2 tickets of the previous period
                        // (1 and 2) and its 7 of this one (3 to 9). Client 2's ticket 10 and
                        // ticket 11, after 30/11, count in neither. The second series' name ends
                        // with each category against the previous period: Problemas 3 against
                        // ticket 1's 1 gives 200%, and Dúvidas and Monitoramento, with none
                        // before, give 100%. The evolution chart splits the 7 into October 3
                        // (tickets 3, 4, 5) and November 4 (6 to 9).
                        Assert.EndsWith("Total Problemas: 3 > 200%\r\nTotal Tarefas: 1 < %\r\nTotal Dúvidas: 2 > 100%\r\nTotal Monitoramento: 1 > 100%", Apoio.Controle<Grafico>(resumo, "graficoComparativo").Series[1].Name);
                        // Proportion: this period's tickets per category.
                        Assert.Equal(new[] { "Problemas=3, Tarefas=1, Dúvidas=2, Monitoramento=1" }, Series(resumo, "graficoProporcao"));
                        // Evolution: the total and each category per month.
                        Assert.Equal(new[] { "Total Chamados: 10 Outubro/2026=3, 11 Novembro/2026=4", "Total Tarefas: 10 Outubro/2026=1", "Total Dúvidas: 11 Novembro/2026=2",
                                             "Total Monitoramento: 11 Novembro/2026=1", "Total Problemas: 10 Outubro/2026=2, 11 Novembro/2026=1" }, Series(resumo, "graficoEvolucao", true));
                        // Departments: one series per month, the tickets per department of their equipment.
                        Assert.Equal(new[] { "Total Chamados - 10 Outubro/2026: Financeiro=2, Vendas=1", "Total Chamados - 11 Novembro/2026: Financeiro=1" }, Series(resumo, "graficoDepartamento", true));

                        // SLA: per month and channel, the count and the times.
                        var prazos = ((IEnumerable<ENT_Chamado_EvolucaoAtendimento_Canal>)Apoio.Controle<DevExpress.XtraGrid.GridControl>(resumo, "grid").DataSource)
                            .Select(p => p.pMes + " " + p.pCanal + " " + p.pTotalChamados + " " + p.pMediaTempoAtendimento + " " + p.pTotalTempoAtendimento + " " + p.pMediaTempoInicioAtendimento);
                        // Channel 1 appears as EMAIL and 2 as TELEFONE, and both 0 and no channel
                        // appear as SISTEMA, so November's 2 are tickets 6 and 9. October's EMAIL
                        // is tickets 3 and 4, with (30 + 90) / 2 = 60 minutes of service out of
                        // 120 and (10 + 20) / 2 = 15 minutes to start. Ticket 5 has no start time
                        // and shows 00:00:00. November's TELEFONE is (15 + 25) / 2 = 20 out of 40.
                        Assert.Equal(new[] { "10 Outubro EMAIL 2 01:00:00 02:00:00 00:15:00", "10 Outubro TELEFONE 1 00:45:00 00:45:00 00:00:00",
                                             "11 Novembro SISTEMA 2 00:00:00 00:00:00 00:00:00", "11 Novembro TELEFONE 2 00:20:00 00:40:00 00:00:00" }, prazos);

                        // Backups: the averages of the runs in the period, per equipment and task.
                        var backups = ((IEnumerable<ENT_RelatorioBackups>)Apoio.Controle<DevExpress.XtraGrid.GridControl>(resumo, "gridBackup").DataSource)
                            .Select(b => b.pPes_FantasiaCliente + " " + b.pEqu_Nome + " " + b.pEBL_NomeTarefa + " " + b.pMediaCopiados + " " + b.pMediaErrosReparados + " " + b.pMediaTempo);
                        // Equipment 10's two runs in the period give (100 + 200) / 2 = 150 copied,
                        // (1 + 3) / 2 = 2 errors and (3600 + 5400) / 2 = 4500 seconds, 01:15:00.
                        // Its 05/12 run is after the period, and SERVIDOR's run is client 2's.
                        Assert.Equal(new[] { "PADARIA PÃO QUENTE CAIXA-01 Diario 150 2 01:15:00" }, backups);
                        // The refresh showed no message.
                        Assert.Empty(mensagens.Textos);
                    }
                    finally
                    {
                        // Closed in finally, so a failed assertion does not leave the summary open
                        // for the next test.
                        Fecha(resumo);
                    }
            });
        }


        [Fact]
        public void ImprimeOGraficoEAGradeDaAba()
        {
            string grafico = null, backups = null;
            tela.Executa(principal =>
            {
                FRM_Chamados_Resumo resumo = AbreResumo(principal);
                // Answers Yes to each print confirmation, which both prints need.
                using (Mensagens mensagens = new Mensagens(DialogResult.Yes))
                    try
                    {
                        Button imprimir = Apoio.Controle<Button>(resumo, "btnImprimir");
                        Aba(resumo, "TP_GraficoComparativo");
                        // Each print is read back as a PDF. The chart's must hold exactly one
                        // picture, and the grid's must hold the backup row as text.
                        grafico = Apoio.ImprimeNaVisualizacao(imprimir.PerformClick);
                        Aba(resumo, "TP_Backups");
                        backups = Apoio.ImprimeNaVisualizacao(imprimir.PerformClick);
                        Assert.Equal(new[] { "Deseja imprimir o gráfico/relatório atual?", "Deseja imprimir o gráfico/relatório atual?" }, mensagens.Textos);
                    }
                    finally
                    {
                        Fecha(resumo);
                    }
            });
            // The chart prints as its picture; the grid as the standard report, titled by its tab.
            Assert.Equal(1, ImagensPdf(grafico));
            string texto = string.Join("\n", ImpressaoTestes.TextoPdf(backups));
            Assert.Contains("Relatório Rotinas de Backup - ", texto);
            Assert.Contains("Desenvolvido por CYVIREN Brasil", texto);
            // The same numbers as the backup grid, in the printed report's column order, with
            // equipment before client.
            Assert.Matches(@"CAIXA-01\s+PADARIA PÃO QUENTE\s+Diario\s+150\s+2\s+01:15:00", texto);
        }

        [Fact]
        public void ContatosSelecionaIncluiAlteraEExclui()
        {
            IBLL_Contato contatos = Contatos();
            BindingList<ENT_Contato> novos = new BindingList<ENT_Contato>
            {
                new ENT_Contato { pCon_Tipo = ENT_Contato.TipoContato.EMAIL, pCon_Descricao = "Financeiro@Padaria.example", pCon_ProcurarPor = Prestacao },
                new ENT_Contato { pCon_Tipo = ENT_Contato.TipoContato.TELEFONE_COMERCIAL, pCon_Descricao = "(11) 5555-0101", pCon_ProcurarPor = "COBRANÇA" }
            };
            // Manutencao fills in each new entity's code, which the links below use.
            Assert.True(contatos.Manutencao(novos), contatos.pErro);
            // New codes follow the highest one.
            Assert.Equal(new[] { 8, 9 }, novos.Select(c => c.pCon_Codigo));
            // The enum's underscore is stored as a space.
            Assert.Equal("TELEFONE COMERCIAL", BancoTestes.Consulta("SELECT Con_Tipo FROM dbo.tblContato WHERE Con_Codigo = 9"));
            // The links to client 1 are written straight to the table, and the lookups below go
            // through them.
            BancoTestes.Executa("INSERT INTO dbo.tblCliente_Contato (Pes_Codigo, Con_Codigo) VALUES (1, 8), (1, 9)");

            // Contact 9 is for COBRANÇA and contact 7 belongs to client 2, so only contact 8
            // matches.
            Assert.Equal(new[] { "8 EMAIL Financeiro@Padaria.example" }, ContatosDoCliente(contatos, 1, Prestacao));
            Assert.Equal(new[] { "7 EMAIL contas@outro.example" }, ContatosDoCliente(contatos, 2, Prestacao));

            novos[0].pCon_Descricao = "contas@padaria.example";
            // Saved again with its code 8, the contact is changed in place rather than added.
            Assert.True(contatos.Manutencao(new BindingList<ENT_Contato> { novos[0] }), contatos.pErro);
            Assert.Equal(new[] { "8 EMAIL contas@padaria.example" }, ContatosDoCliente(contatos, 1, Prestacao));

            // Deleting takes the contact's link to the client with it.
            Assert.True(contatos.Excluir(new BindingList<ENT_Contato> { novos[0] }), contatos.pErro);
            Assert.Empty(ContatosDoCliente(contatos, 1, Prestacao));
            Assert.Equal(0L, Convert.ToInt64(BancoTestes.Consulta("SELECT COUNT(*) FROM dbo.tblCliente_Contato WHERE Con_Codigo = 8")));
            // Contacts 7 and 9 remain.
            Assert.Equal(2L, Convert.ToInt64(BancoTestes.Consulta("SELECT COUNT(*) FROM dbo.tblContato")));
        }

        [Fact]
        public void ContatoSemDescricaoNaoEGravado()
        {
            IBLL_Contato contatos = Contatos();
            BindingList<ENT_Contato> novos = new BindingList<ENT_Contato>
            {
                new ENT_Contato { pCon_Tipo = ENT_Contato.TipoContato.EMAIL, pCon_Descricao = "caixa@padaria.example" },
                new ENT_Contato { pCon_Tipo = ENT_Contato.TipoContato.RADIO, pCon_Descricao = "" }
            };
            // The whole list is rejected: not even the valid first contact is saved, so only
            // contact 7 stays.
            Assert.False(contatos.Manutencao(novos));
            Assert.StartsWith("Informe uma descrição válida para o contato.", contatos.pErro);
            Assert.Equal(1L, Convert.ToInt64(BancoTestes.Consulta("SELECT COUNT(*) FROM dbo.tblContato")));
        }

        [Fact]
        public void RelatorioMensalExportaOPdfEPreparaOEmailDoCliente()
        {
            // Client 1's accounts contact, which the draft must be addressed to.
            BancoTestes.Executa("INSERT INTO dbo.tblContato (Con_Codigo, Con_Descricao, Con_Tipo, Con_ProcurarPor) VALUES (8, 'Financeiro@Padaria.example', 'EMAIL', @p0)", Prestacao);
            BancoTestes.Executa("INSERT INTO dbo.tblCliente_Contato (Pes_Codigo, Con_Codigo) VALUES (1, 8)");
            // The file is named after client 1's Pes_Fantasia. Deleting it first keeps a PDF from
            // an earlier run from passing.
            string pdf = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PADARIA PÃO QUENTE - Relatórios de Atendimento.pdf");
            File.Delete(pdf);
            string rascunhos = Path.Combine(Path.GetTempPath(), "CYVIREN");
            // Set one second back, so a draft written at once still passes the LastWriteTime
            // filter on rascunhos, while drafts from earlier runs are left out.
            DateTime inicio = DateTime.Now.AddSeconds(-1);
            tela.Executa(principal =>
            {
                FRM_Chamados_Resumo resumo = AbreResumo(principal);
                using (Mensagens mensagens = new Mensagens())
                    try
                    {
                        // The client list stays hidden and empty in this build; the test gives it
                        // the client, as the screen's lookup would be filled.
                        LookUpEdit cliente = Apoio.Controle<LookUpEdit>(resumo, "leCliente");
                        // Display and value are both the name, so EditValue takes the name and not
                        // the code.
                        cliente.Properties.DisplayMember = cliente.Properties.ValueMember = "pNomeRazao";
                        cliente.Properties.DataSource = new BindingList<ENT_Cliente> { new ENT_Cliente { pId = 1, pNomeRazao = "PADARIA PÃO QUENTE" } };
                        cliente.EditValue = "PADARIA PÃO QUENTE";
                        // The button is hidden: its handler runs as its click would.
                        typeof(FRM_Chamados_Resumo).GetMethod("btnEnviaEmail_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(resumo, new object[] { resumo, EventArgs.Empty });
                        Assert.Empty(mensagens.Textos);
                    }
                    finally
                    {
                        Fecha(resumo);
                    }
            });
            // Every section, each after its description.
            string texto = string.Join("\n", ImpressaoTestes.TextoPdf(pdf));
            // The section descriptions exactly as the PDF writes them.
            foreach (string secao in new[] { "Grático de Evolução de Atendimentos", "Gráfico Comparativo de Atendimentos", "Gráfico Proporcional por Categoria", "Gráfico sumarizado de solicitações",
                                             "prazos médios para inicio e atendimento", "Relatório de rotinas de backup." })
                Assert.Contains(secao, texto);
            Assert.Matches(@"CAIXA-01\s+PADARIA PÃO QUENTE\s+Diario\s+150", texto);
            // Four pictures, one per chart section. The backup section was matched as text above.
            Assert.Equal(4, ImagensPdf(pdf));

            // The draft for the mail program: to the client's accounts contact, with the PDF.
            string rascunho = File.ReadAllText(new DirectoryInfo(rascunhos).GetFiles("Email_*.eml").Where(f => f.LastWriteTime >= inicio).OrderBy(f => f.LastWriteTime).Last().FullName);
            Assert.Contains("To: financeiro@padaria.example", rascunho);
            // The attachment's name is written as a UTF-8 base64 encoded word, since it has
            // non-ASCII letters.
            Assert.Contains("filename=\"=?utf-8?B?" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(Path.GetFileName(pdf))) + "?=\"", rascunho);
        }
    }
}
