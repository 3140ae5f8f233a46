using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CYVIREN.Assistente.Chamado;
using CYVIREN.Assistente.PlugIn;
using DevExpress.XtraEditors;
using Xunit;
using VisaoGrade = CYVIREN.FrameWork.GridControl.GridView;

namespace CYVIREN.Testes
{
    /// <summary>
    /// Tickets (CYVIREN.Assistente.Chamado) as the user works them: the search screen opened from the plug-in's main
    /// window, the registration screen it opens, the database through the SQL Server stand-in and
    /// the e-mails through the local SMTP server.
    /// </summary>
    [Collection("Tela")]
    public class ChamadoTestes
    {
        private readonly TelaPrincipal tela;

        public ChamadoTestes(TelaPrincipal tela)
        {
            this.tela = tela;
            // The screens read this config: the test database, and the support e-mail sent without
            // SSL to the local SMTP server on port 8025.
            Apoio.CriaAppConfig("<add key=\"ConnectionString\" value=\"" + BancoTestes.Conexao + "\" />"
                + "<add key=\"EnderecoEmailSuporte\" value=\"suporte@localhost\" /><add key=\"EnderecoSmtpEmailSuporte\" value=\"127.0.0.1\" />"
                + "<add key=\"PortaSmtpEmailSuporte\" value=\"8025\" /><add key=\"UseSslSmtpEmailSuporte\" value=\"false\" />");
            // xUnit builds a new instance for every test, so each test starts from the same data.
            CriaDados();
        }

        #region Dados

        /// <summary>
        /// Client 1 with this machine's MAC, phone and sponsor; a catalogue of its own, a common
        /// and another client's entry; the SLA table; tickets 1..7 (6 and 7 closed, 2 and 4 waiting
        /// for the client), one interaction each.
        /// </summary>
        private static void CriaDados()
        {
            // Dependent tables come before the tables they point to, and clients come last.
            foreach (string tabela in new[] { "tblChamado_Interacao", "tblChamado_GrupoProblema", "tblChamado_SubGrupoProblema", "tblChamado", "tblChamado_Categoria",
                                              "tblProblema_SubGrupo", "tblProblema_Grupo", "tblTempoXPrioridadeGUT", "tblCliente_MAC", "tblCliente_Contato", "tblContato", "tblCliente_Auxiliar", "tblCliente" })
                BancoTestes.Executa("DELETE FROM dbo." + tabela);
            BancoTestes.Executa("INSERT INTO dbo.tblCliente (Pes_Codigo, Pes_Razao, Pes_Fantasia, Pes_TipoPessoa, Pes_DataCadastro, Use_CodigoResponsavel, Pes_DataAtualizacao, Pes_TipoContribuinte, Pes_Ativo) VALUES (1, @p0, @p1, 'J', GETDATE(), 1, GETDATE(), 1, 'S'), (2, 'Outro', 'OUTRO', 'J', GETDATE(), 1, GETDATE(), 1, 'S')",
                "Padaria Pão Quente Ltda", "PADARIA PÃO QUENTE");
            BancoTestes.Executa("INSERT INTO dbo.tblCliente_Auxiliar (Pes_Codigo, ClA_EmailSponsor) VALUES (1, @p0)", "dono@padaria.example");
            BancoTestes.Executa("INSERT INTO dbo.tblContato (Con_Codigo, Con_Descricao, Con_Tipo) VALUES (1, @p0, 'EMAIL'), (2, @p1, 'TELEFONE COMERCIAL')", "caixa@padaria.example", "(11) 5555-0101");
            BancoTestes.Executa("INSERT INTO dbo.tblCliente_Contato (Pes_Codigo, Con_Codigo) VALUES (1, 1), (1, 2)");
            // The programs identify the client by this machine's MAC. Without this row the tickets
            // screen refuses to open (see EquipamentoNaoCadastradoNaoGerenciaChamados).
            BancoTestes.Executa("INSERT INTO dbo.tblCliente_MAC (ClM_MAC, Pes_Codigo) VALUES (@p0, 1)", BancoTestes.MacDesteEquipamento());
            BancoTestes.Executa("INSERT INTO dbo.tblChamado_Categoria (ChC_Codigo, ChC_Descricao) VALUES (1, 'PROBLEMA'), (2, 'DÚVIDA')");
            // SLA bands: a GUT score from -2 to 3 allows 120 minutes, and from 4 to 16 allows 1500
            // minutes. Ticket 1's score of -2 falls in the first band, shown as "2 horas".
            BancoTestes.Executa("INSERT INTO dbo.tblTempoXPrioridadeGUT (TxP_ID, TxP_PrioridadeDe, TxP_PrioridadeAte, TxP_PrazoAtendimentoEmMinutos) VALUES (1, -2, 3, 120), (2, 4, 16, 1500)");
            BancoTestes.Executa("INSERT INTO dbo.tblProblema_Grupo (PrG_Codigo, PrG_Descricao, PrG_Ativo) VALUES (17, 'GERAL', 'S'), (18, 'IMPRESSÃO', 'S')");
            // Subgroup 5 belongs to client 1, subgroup 6 to no client, and subgroup 7 to client 2.
            // The catalogue must therefore list only 5 and 6. Subgroup 5's scores 7/4/3 are the
            // ones a new ticket copies.
            BancoTestes.Executa("INSERT INTO dbo.tblProblema_SubGrupo (PrS_Codigo, PrG_Codigo, PrS_Descricao, PrS_Ativo, Pes_CodigoCliente, PrS_NotaGravidade, PrS_NotaUrgencia, PrS_NotaTendencia) VALUES "
                + "(5, 18, 'IMPRESSORA NÃO IMPRIME', 'S', 1, 7, 4, 3), (6, 18, 'TONER ACABOU', 'S', NULL, 5, 2, 1), (7, 18, 'PLOTTER', 'S', 2, 8, 5, 5)");
            for (int i = 1; i <= 7; i++)
            {
                // Each ticket opens one day after the previous one.
                DateTime abertura = new DateTime(2026, 12, 1, 9, 0, 0).AddDays(i);
                BancoTestes.Executa("INSERT INTO dbo.tblChamado (Cha_Codigo, Pes_CodigoCliente, Cha_Assunto, Cha_Contato, Cha_Telefone, Cha_Email, ChC_Codigo, Cha_Status, Cha_Data, Cha_DataAbertura, Cha_NotaGravidade, Cha_NotaUrgencia, Cha_NotaTendencia) VALUES (@p0, 1, @p1, 'Ana', '(11) 5555-0101', 'ana@padaria.example', 1, @p2, @p3, @p3, @p4, @p5, @p6)",
                    i, "Chamado " + i, i >= 6 ? 3 : (i % 2 == 0 ? 2 : 1), abertura, i == 1 ? (object)8 : null, i == 1 ? (object)5 : null, i == 1 ? (object)5 : null);
                // The interaction number equals the ticket number. The text "Abertura do chamado
                // i" is what the detail and print checks look for.
                BancoTestes.Executa("INSERT INTO dbo.tblChamado_Interacao (Cha_Codigo, ChI_Codigo, ChI_Comentario, ChI_Autor, ChI_Tipo, ChI_Data) VALUES (@p0, @p1, @p2, 'Suporte', 1, @p3)", i, i, "Abertura do chamado " + i, abertura);
            }
        }

        #endregion

        #region Telas

        /// <summary>Opens the search through the main window's menu and waits for its first search.</summary>
        private static FRM_PesquisaChamado AbrePesquisa(FRM_Principal principal)
        {
            ((ToolStripMenuItem)Apoio.Item(principal, "miChamados")).PerformClick();
            // Single fails if an earlier test left a search open, which is why Fecha waits until
            // every screen is gone.
            FRM_PesquisaChamado pesquisa = Application.OpenForms.OfType<FRM_PesquisaChamado>().Single();
            // The wait also ends if the form disposed itself, as when the equipment is refused.
            Assert.True(Apoio.Aguarda(() => pesquisa.IsDisposed || Visao(pesquisa).RowCount > 0), "no ticket was listed");
            return pesquisa;
        }

        private static VisaoGrade Visao(Form tela)
        {
            return (VisaoGrade)Apoio.Controle<DevExpress.XtraGrid.GridControl>(tela, "grid").MainView;
        }

        private static int[] Numeros(Form tela)
        {
            VisaoGrade visao = Visao(tela);
            // Numbers are returned in the grid's row order.
            return Enumerable.Range(0, visao.RowCount).Select(i => ((ENT_HelpDesk)visao.GetRow(i)).pId.Value).ToArray();
        }

        private static void Foca(FRM_PesquisaChamado pesquisa, int numero)
        {
            // IndexOf gives -1 when the number is not listed, and then no row is focused.
            Visao(pesquisa).FocusedRowHandle = Array.IndexOf(Numeros(pesquisa), numero);
        }

        private static void Fecha(Form tela)
        {
            // The screen may already have closed itself.
            if (!tela.IsDisposed)
                tela.Close();
            // Waits up to 3000 ms for both screens to close, so the next test's Single finds
            // exactly one.
            Apoio.Aguarda(() => !Application.OpenForms.OfType<FRM_CadastroChamado>().Any() && !Application.OpenForms.OfType<FRM_PesquisaChamado>().Any(), 3000);
        }

        private static T Campo<T>(Control tela, string nome) where T : Control
        {
            return Apoio.Controle<T>(tela, nome);
        }

        #endregion

        [Fact]
        public void PesquisaPorStatusNumeroPaginaEInteracoes()
        {
            tela.Executa(principal =>
            {
                FRM_PesquisaChamado pesquisa = AbrePesquisa(principal);
                try
                {
                    // The default status filter: the client's pending tickets.
                    Assert.Equal(new[] { 1, 2, 3, 4, 5 }, Numeros(pesquisa));
                    ENT_HelpDesk primeiro = (ENT_HelpDesk)Visao(pesquisa).GetRow(0);
                    Assert.Equal("PADARIA PÃO QUENTE", primeiro.pCliente);
                    Assert.Equal("PROBLEMA", primeiro.pCategoria);
                    // With ticket 1's scores of 8/5/5 the search shows a GUT of -2. That falls in
                    // the -2..3 band, and 120 minutes reads "2 horas".
                    Assert.Equal(-2, primeiro.pCha_NotaGUT);
                    Assert.Equal("2 horas", primeiro.pTxP_PrazoInicioAtendimentoSLAExibir);
                    Assert.True(Math.Abs((primeiro.pDataServidor - DateTime.Now).TotalMinutes) < 1);

                    // By number: a closed ticket is found too.
                    ((ToolStripControlHost)Apoio.Item(pesquisa, "txtID")).Control.Text = "6";
                    Apoio.Item(pesquisa, "btnBuscar").PerformClick();
                    Assert.Equal(new[] { 6 }, Numeros(pesquisa));
                    ((ToolStripControlHost)Apoio.Item(pesquisa, "txtID")).Control.Text = "";
                    // Clearing the number brings back the status filter before paging.
                    Apoio.Item(pesquisa, "btnBuscar").PerformClick();

                    // Two per page: the next page shows the next tickets.
                    ((ToolStripControlHost)Apoio.Item(pesquisa, "txtRegistrosporPagina")).Control.Text = "2";
                    // Typing the page size searches again without Buscar. The 5 pending tickets at
                    // 2 per page make 3 pages.
                    Assert.Equal(new[] { 1, 2 }, Numeros(pesquisa));
                    Assert.Equal("Página 1 de 3", Apoio.Item(pesquisa, "lblPagina").Text);
                    Apoio.Item(pesquisa, "btnProximo").PerformClick();
                    Assert.Equal(new[] { 3, 4 }, Numeros(pesquisa));

                    // The row's + shows its interactions under the rows.
                    DataGridView linhas = Apoio.Controle<DataGridView>(pesquisa, "linhas");
                    // Column 0 of row 1 on page 2 is the + of ticket 4.
                    Apoio.Clica(linhas, 0, 1);
                    DataGridView detalhe = Apoio.Controle<DataGridView>(pesquisa, "detalhe");
                    Assert.True(Apoio.Aguarda(() => detalhe.Visible && detalhe.Rows.Count == 1), "the interactions did not show");
                    Assert.Equal("Abertura do chamado 4", detalhe.Rows[0].Cells[0].Value);
                }
                finally
                {
                    Fecha(pesquisa);
                }
            });
        }

        [Fact]
        public void NovoChamadoComCatalogoGravaEEnviaEmail()
        {
            // The SMTP server keeps mail from earlier tests, so the count is taken first and
            // exactly one more is expected.
            int emails = Apoio.Emails().Count;
            tela.Executa(principal =>
            {
                FRM_PesquisaChamado pesquisa = AbrePesquisa(principal);
                // Message boxes shown while this object is alive are collected in
                // mensagens.Textos.
                using (Mensagens mensagens = new Mensagens())
                    try
                    {
                        Apoio.Item(pesquisa, "btnIncluir").PerformClick();
                        FRM_CadastroChamado cadastro = Application.OpenForms.OfType<FRM_CadastroChamado>().Single();
                        // The phone comes from the client's phone contact. The e-mail is the
                        // sponsor's address, not the client's EMAIL contact.
                        Assert.Equal("(11) 5555-0101", Campo<TextEdit>(cadastro, "txtTelefone").Text);
                        Assert.Equal("dono@padaria.example", Campo<TextEdit>(cadastro, "txtEmail").Text);
                        Campo<LookUpEdit>(cadastro, "leCategoria").EditValue = "PROBLEMA";

                        // The catalogue lists the client's own and the common entries; picking one
                        // fills the GUT scores.
                        Campo<Button>(Campo<PopupContainerEdit>(cadastro, "ppeSubGrupoProblema"), "abre").PerformClick();
                        Form popup = Application.OpenForms.Cast<Form>().Single(f => f.Name == "popupppeSubGrupoProblema");
                        VisaoGrade catalogo = (VisaoGrade)Campo<DevExpress.XtraGrid.GridControl>(popup, "gridSubGrupoProblema").MainView;
                        // Subgroup 7 belongs to another client, so it is left out.
                        Assert.Equal(new int?[] { 5, 6 }, Enumerable.Range(0, catalogo.RowCount).Select(i => ((TMP_Problema_SubGrupo)catalogo.GetRow(i)).pPrS_Codigo).OrderBy(c => c));
                        DataGridView linhas = Apoio.Controle<DataGridView>(popup, "linhas");
                        // The row is found by code because the catalogue's row order is not fixed.
                        int impressora = Enumerable.Range(0, catalogo.RowCount).First(i => ((TMP_Problema_SubGrupo)catalogo.GetRow(i)).pPrS_Codigo == 5);
                        Apoio.Clica(linhas, linhas.Columns.Cast<DataGridViewColumn>().First(c => c is DataGridViewCheckBoxColumn).Index, impressora);
                        Assert.True(Apoio.Aguarda(() => ((TMP_Problema_SubGrupo)catalogo.GetRow(impressora)).pEscolha));
                        Campo<Button>(popup, "ok").PerformClick();
                        // The scores fill in after the popup closes, so the test waits before
                        // reading them.
                        Assert.True(Apoio.Aguarda(() => Campo<ComboBoxEdit>(cadastro, "cbGravidade").EditValue != null));
                        Assert.Equal((GUT_Gravidade)7, Campo<ComboBoxEdit>(cadastro, "cbGravidade").EditValue);
                        Assert.Equal((GUT_Urgencia)4, Campo<ComboBoxEdit>(cadastro, "cbUrgencia").EditValue);
                        Assert.Equal((GUT_Tendencia)3, Campo<ComboBoxEdit>(cadastro, "cbTendencia").EditValue);

                        Campo<TextEdit>(cadastro, "txtAutor").Text = "Bruno";
                        Campo<TextEdit>(cadastro, "txtEmailResponsavel").Text = "bruno@padaria.example";
                        Campo<TextEdit>(cadastro, "txtContato").Text = "Carla";
                        Campo<TextEdit>(cadastro, "txtEquipamentos").Text = "cx-01";
                        Campo<MemoEdit>(cadastro, "txtComentario").Text = "A impressora fiscal não imprime.";

                        // No subject: the screen's own check refuses it and nothing is written.
                        Campo<SimpleButton>(cadastro, "btnGravarRetornar").PerformClick();
                        // A single message means the check stopped at the subject. The ticket
                        // count stays at the seeded 7.
                        Assert.Equal(new[] { "Informe um assunto para este chamado!" }, mensagens.Textos);
                        Assert.Equal(7L, Convert.ToInt64(BancoTestes.Consulta("SELECT COUNT(*) FROM dbo.tblChamado")));

                        Campo<TextEdit>(cadastro, "txtAssunto").Text = "Impressora do caixa parou";
                        Campo<SimpleButton>(cadastro, "btnGravarRetornar").PerformClick();
                        Assert.StartsWith("Chamado registrado com sucesso.", mensagens.Textos.Last());
                    }
                    finally
                    {
                        Fecha(pesquisa);
                    }
            });
            // Number 8 follows the seeded 1..7. Contact is stored as "contact / author" and e-mail
            // as "sponsor;responsible". Status is 1, and the scores come from subgroup 5.
            Assert.Equal("Impressora do caixa parou|Carla / Bruno|dono@padaria.example;bruno@padaria.example|1|7|4|3",
                BancoTestes.Consulta("SELECT Cha_Assunto + '|' + Cha_Contato + '|' + Cha_Email + '|' + CONVERT(VARCHAR, Cha_Status) + '|' + CONVERT(VARCHAR, Cha_NotaGravidade) + '|' + CONVERT(VARCHAR, Cha_NotaUrgencia) + '|' + CONVERT(VARCHAR, Cha_NotaTendencia) FROM dbo.tblChamado WHERE Cha_Codigo = 8"));
            // The comment is stored after an equipment line, separated by CRLF.
            Assert.Equal("Identificação dos equipamentos envolvidos: cx-01\r\nA impressora fiscal não imprime.", BancoTestes.Consulta("SELECT ChI_Comentario FROM dbo.tblChamado_Interacao WHERE Cha_Codigo = 8 AND ChI_Autor = 'Bruno'"));
            // Group 18 is the parent of subgroup 5.
            Assert.Equal(18, BancoTestes.Consulta("SELECT PrG_Codigo FROM dbo.tblChamado_GrupoProblema WHERE HelpDesk_ID = 8"));
            Assert.Equal(5, BancoTestes.Consulta("SELECT PrS_Codigo FROM dbo.tblChamado_SubGrupoProblema WHERE HelpDesk_ID = 8"));

            List<string> recebidos = Apoio.Emails();
            Assert.Equal(emails + 1, recebidos.Count);
            // Both addresses receive the mail.
            Assert.Contains("To: dono@padaria.example, bruno@padaria.example", recebidos.Last());
            Assert.Contains("CHAMADO ABERTO PELO CLIENTE", recebidos.Last());
            Assert.Contains("Número Chamado: 8", recebidos.Last());
            Assert.Contains("cx-01", recebidos.Last());
        }

        [Fact]
        public void PrimeiroChamadoDoBancoGravaONumeroUm()
        {
            // Only the ticket tables are emptied, so the client and catalogue remain. AbrePesquisa
            // is not used because it waits for listed rows.
            foreach (string tabela in new[] { "tblChamado_Interacao", "tblChamado_GrupoProblema", "tblChamado_SubGrupoProblema", "tblChamado" })
                BancoTestes.Executa("DELETE FROM dbo." + tabela);
            tela.Executa(principal =>
            {
                ((ToolStripMenuItem)Apoio.Item(principal, "miChamados")).PerformClick();
                FRM_PesquisaChamado pesquisa = Application.OpenForms.OfType<FRM_PesquisaChamado>().Single();
                using (Mensagens mensagens = new Mensagens())
                    try
                    {
                        Apoio.Item(pesquisa, "btnIncluir").PerformClick();
                        FRM_CadastroChamado cadastro = Application.OpenForms.OfType<FRM_CadastroChamado>().Single();
                        Campo<LookUpEdit>(cadastro, "leCategoria").EditValue = "PROBLEMA";
                        Campo<TextEdit>(cadastro, "txtAssunto").Text = "Primeiro chamado";
                        Campo<TextEdit>(cadastro, "txtAutor").Text = "Bruno";
                        Campo<TextEdit>(cadastro, "txtEmailResponsavel").Text = "bruno@padaria.example";
                        Campo<TextEdit>(cadastro, "txtContato").Text = "Carla";
                        Campo<TextEdit>(cadastro, "txtEquipamentos").Text = "cx-01";
                        Campo<MemoEdit>(cadastro, "txtComentario").Text = "Sem rede no caixa.";

                        Campo<SimpleButton>(cadastro, "btnGravarRetornar").PerformClick();
                        Assert.StartsWith("Chamado registrado com sucesso.", mensagens.Textos.Last());
                    }
                    finally
                    {
                        Fecha(pesquisa);
                    }
            });
            // The empty tables give the ticket and its first interaction number 1.
            Assert.Equal("Primeiro chamado", BancoTestes.Consulta("SELECT Cha_Assunto FROM dbo.tblChamado WHERE Cha_Codigo = 1"));
            Assert.Equal(1, BancoTestes.Consulta("SELECT ChI_Codigo FROM dbo.tblChamado_Interacao WHERE Cha_Codigo = 1"));
        }

        [Fact]
        public void RespostaVoltaAPendenteEEnviaEmail()
        {
            int emails = Apoio.Emails().Count;
            tela.Executa(principal =>
            {
                FRM_PesquisaChamado pesquisa = AbrePesquisa(principal);
                using (Mensagens mensagens = new Mensagens())
                    try
                    {
                        // Ticket 2 is waiting for the client.
                        Foca(pesquisa, 2);
                        Apoio.Item(pesquisa, "btnAlterar").PerformClick();
                        FRM_CadastroChamado cadastro = Application.OpenForms.OfType<FRM_CadastroChamado>().Single();
                        Campo<MemoEdit>(cadastro, "txtComentario").Text = "Ainda sem resposta.";
                        Campo<SimpleButton>(cadastro, "btnGravarRetornar").PerformClick();
                        Assert.StartsWith("Informações gravadas com sucesso.", mensagens.Textos.Last());
                    }
                    finally
                    {
                        Fecha(pesquisa);
                    }
            });
            // A reply moves the ticket to PENDENTE_PHSBRASIL. The interaction's author is the
            // ticket's contact.
            Assert.Equal((int)Status.PENDENTE_PHSBRASIL, BancoTestes.Consulta("SELECT Cha_Status FROM dbo.tblChamado WHERE Cha_Codigo = 2"));
            Assert.Equal("Ana", BancoTestes.Consulta("SELECT ChI_Autor FROM dbo.tblChamado_Interacao WHERE Cha_Codigo = 2 AND ChI_Comentario = 'Ainda sem resposta.'"));
            List<string> recebidos = Apoio.Emails();
            Assert.Equal(emails + 1, recebidos.Count);
            Assert.Contains("CHAMADO ALTERADO PELO CLIENTE", recebidos.Last());
            Assert.Contains("Ainda sem resposta.", recebidos.Last());
            Assert.Contains("Abertura do chamado 2", recebidos.Last());
        }

        [Fact]
        public void FechamentoGravaFechadoComADataDoServidor()
        {
            tela.Executa(principal =>
            {
                FRM_PesquisaChamado pesquisa = AbrePesquisa(principal);
                // Yes answers the confirmation question.
                using (Mensagens mensagens = new Mensagens(DialogResult.Yes))
                    try
                    {
                        Foca(pesquisa, 3);
                        Apoio.Item(pesquisa, "btnFechar").PerformClick();
                        Assert.Equal(new[] { "Tem certeza de que deseja fechar o chamado selecionado?", "Chamado fechado com sucesso." }, mensagens.Textos);
                    }
                    finally
                    {
                        Fecha(pesquisa);
                    }
            });
            Assert.Equal((int)Status.FECHADO, BancoTestes.Consulta("SELECT Cha_Status FROM dbo.tblChamado WHERE Cha_Codigo = 3"));
            Assert.True(Math.Abs(((DateTime)BancoTestes.Consulta("SELECT Cha_Data FROM dbo.tblChamado WHERE Cha_Codigo = 3") - DateTime.Now).TotalMinutes) < 1);
            // Closing records the fixed author "Cliente", unlike a reply.
            Assert.Equal("Cliente", BancoTestes.Consulta("SELECT ChI_Autor FROM dbo.tblChamado_Interacao WHERE Cha_Codigo = 3 AND ChI_Comentario = 'Chamado Fechado pelo Cliente.'"));
        }

        [Fact]
        public void ImprimeAListaNaVisualizacaoENoPdf()
        {
            string pdf = null, semInteracoes = null;
            tela.Executa(principal =>
            {
                FRM_PesquisaChamado pesquisa = AbrePesquisa(principal);
                try
                {
                    // Yes, Yes: the current page, with the interactions.
                    using (Mensagens mensagens = new Mensagens(DialogResult.Yes))
                    {
                        pdf = Apoio.ImprimeNaVisualizacao(Apoio.Item(pesquisa, "btnImprimir").PerformClick);
                        // Both questions are answered Yes: the current page, then with
                        // interactions.
                        Assert.Equal(2, mensagens.Textos.Count);
                    }
                    // Yes, No: the current page, the rows alone.
                    using (Mensagens mensagens = new Mensagens(DialogResult.Yes, DialogResult.No))
                        semInteracoes = Apoio.ImprimeNaVisualizacao(Apoio.Item(pesquisa, "btnImprimir").PerformClick);
                }
                finally
                {
                    Fecha(pesquisa);
                }
            });
            string texto = string.Join("\n", ImpressaoTestes.TextoPdf(pdf));
            Assert.Contains("RELATÓRIO DE CHAMADOS", texto);
            // Each ticket is followed by its interaction, comment and author on one line, before the next ticket.
            List<string> linhas = texto.Split('\n').ToList();
            int anterior = -1;
            // Tickets 1..5 must appear in order, each followed by its interaction. Tracking
            // anterior checks that they interleave.
            foreach (int numero in new[] { 1, 2, 3, 4, 5 })
            {
                int chamado = linhas.FindIndex(l => l.Contains("Chamado " + numero)), interacao = linhas.FindIndex(l => l.Contains("Abertura do chamado " + numero));
                Assert.True(anterior < chamado && chamado < interacao, texto);
                Assert.Contains("Suporte", linhas[interacao]);
                anterior = interacao;
            }
            // The closed ticket is outside the pending filter.
            Assert.DoesNotContain("Chamado 6", texto);
            string soLinhas = string.Join("\n", ImpressaoTestes.TextoPdf(semInteracoes));
            Assert.Contains("Chamado 5", soLinhas);
            Assert.DoesNotContain("Abertura do chamado", soLinhas);
        }

        [Fact]
        public void EquipamentoNaoCadastradoNaoGerenciaChamados()
        {
            // Without its MAC row this machine belongs to no client.
            BancoTestes.Executa("DELETE FROM dbo.tblCliente_MAC");
            tela.Executa(principal =>
            {
                using (Mensagens mensagens = new Mensagens())
                {
                    ((ToolStripMenuItem)Apoio.Item(principal, "miChamados")).PerformClick();
                    Assert.True(Apoio.Aguarda(() => mensagens.Textos.Contains("Equipamento não autorizado a gerenciar chamados.")));
                    // After the refusal the search screen closes itself.
                    Assert.True(Apoio.Aguarda(() => !Application.OpenForms.OfType<FRM_PesquisaChamado>().Any()), "the search screen stayed open");
                }
            });
        }
    }
}
