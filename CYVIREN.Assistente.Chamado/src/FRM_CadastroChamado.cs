/*
 * Edits one help-desk ticket (ENT_HelpDesk), either opening a new one when it has no pId or adding
 * a client interaction to an existing one. The form can only be obtained through the static
 * Instancia, which keeps a single open form until FormClosing clears it. On Load, Inicializa reads
 * client and category data through bllChamado, shows or locks fields depending on whether the
 * ticket is new, fills the GUT combos and binds the controls to oChamado through
 * AtualizaControlesTela. The service-catalog popup loads its grid in QueryPopUp, and
 * QueryResultValue writes the chosen groups, sub-groups and scores back into oChamado. Gravar
 * validates the screen, saves inside a Transacao and then sends an HTML e-mail built from
 * ListaChamados. Closing the form restores the pre-edit clone when nothing was saved and hands any
 * new tickets to the caller's BindingSource.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYVIREN.FrameWork.Biblioteca.Forms;
using CYVIREN.FrameWork.Biblioteca.Funcoes.Data;
using CYVIREN.FrameWork.Biblioteca.Funcoes.Outras;
using CYVIREN.FrameWork.Biblioteca.Dynamic;
using CYVIREN.Assistente.Chamado;
using System.Net;
using System.Net.Mail;
using CYVIREN.Apoio;
using CYVIREN.FrameWork.Biblioteca.DataBase;
using System.Transactions;

namespace CYVIREN.Assistente.Chamado
{
    public partial class FRM_CadastroChamado : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Ticket being edited, which is the same object the caller passed in. The controls are
        /// bound to it with OnPropertyChanged, so each keystroke in a bound field is written
        /// straight into it and into any list the caller shares it with.
        /// </summary>
        private ENT_HelpDesk oChamado;
        /// <summary>
        /// Caller's BindingSource, which may be null. When the form closes, its contents are
        /// replaced by the tickets created here, but only if at least one was created.
        /// </summary>
        private BindingSource bsIncluir;
        /// <summary>
        /// Copy of an existing ticket taken in the constructor. FormClosing copies it back into
        /// oChamado with RetornaClone when Gravou is false, which undoes the edits the bindings
        /// already wrote. For a new ticket it stays null and nothing is restored.
        /// </summary>
        private ENT_HelpDesk oBackupObjetoAntesAlteracao;
        /// <summary>
        /// Holds the single open form. It is set by Instancia and reset to null in FormClosing.
        /// </summary>
        private static FRM_CadastroChamado instancia = null;

        /// <summary>
        /// Data-access facade. Its failures are reported through the pErro string, so every call
        /// below is followed by a check that pErro is empty, and a non-empty value is turned into
        /// an exception.
        /// </summary>
        private BLL_Chamado bllChamado = new BLL_Chamado();
        /// <summary>
        /// Tickets inserted during this form's lifetime. Gravar adds to it only on insert, never on
        /// update, and FormClosing hands the list to bsIncluir.
        /// </summary>
        private BindingList<ENT_HelpDesk> aListaObjetosIncluidos = new BindingList<ENT_HelpDesk>();
        public BindingList<ENT_HelpDesk> pListaObjetosIncluidos
        {
            get { return aListaObjetosIncluidos; }
        }
        /// <summary>
        /// Becomes true only after Gravar completes and is reset at each Inicializa. FormClosing
        /// reads it to decide whether to roll the ticket back to the backup.
        /// </summary>
        private bool Gravou = false;
        /// <summary>
        /// Interactions to include in the notification e-mail. Gravar rebuilds it on every save,
        /// before EnviaEmail reads it.
        /// </summary>
        private IBindingList ListaChamados = null;
        /// <summary>
        /// While a form is open, its existing instance is returned and the new arguments are
        /// ignored. For example, a second call with a different ticket gets the first form, still
        /// bound to the first ticket.
        /// </summary>
        public static FRM_CadastroChamado Instancia(ENT_HelpDesk oChamado, BindingSource _bsIncluir, string _StringConexao)
        {
            if (instancia == null)
            {
                instancia = new FRM_CadastroChamado(oChamado, _bsIncluir, _StringConexao);
            }
            return instancia;
        }
        private string StringConexao = string.Empty;
        /// <summary>
        /// Catalog rows shown in the popup grid. QueryPopUp replaces the list on every opening.
        /// </summary>
        private BindingList<TMP_Problema_SubGrupo> ListaSubGrupoProblema = new BindingList<TMP_Problema_SubGrupo>();
        /// <summary>
        /// The constructor is private so that only Instancia creates forms. A null ticket throws
        /// before InitializeComponent, so no controls are created for it.
        /// </summary>
        private FRM_CadastroChamado(ENT_HelpDesk oChamado, BindingSource _bsIncluir, string _StringConexao)
        {
            if (oChamado == null) throw new Exception("Informe um objeto Chamado válido não nulo.");

            InitializeComponent();

            StringConexao = _StringConexao;
            this.oChamado = oChamado;
            // The backup is taken only for tickets that already have an id, since only those can
            // hold values the user must be able to abandon.
            if (oChamado.pId.HasValue) this.oBackupObjetoAntesAlteracao = (ENT_HelpDesk)(this.oChamado as ICloneable).Clone();
            bsIncluir = _bsIncluir;
            // The DAL and the connection string must be set before Load runs Inicializa, because
            // every bllChamado call there depends on them.
            bllChamado.pDALChamado = new DAL_Chamado();
            bllChamado.pStringConexao = StringConexao;
        }

        private void FRM_CadastroChamado_Load(object sender, EventArgs e)
        {
            // Inicializa has already shown its error when it returns false. Closing here still
            // runs FormClosing, which clears the singleton.
            if (!Inicializa()) this.Close();
        }

        /// <summary>
        /// Rebinds the editors to the current oChamado. The existing bindings are cleared first, so
        /// calling this again after oChamado has been replaced does not add a second EditValue
        /// binding and points each control at the new object.
        /// </summary>
        private bool AtualizaControlesTela()
        {
            try
            {
                txtId.DataBindings.Clear();
                txtAssunto.DataBindings.Clear();
                txtContato.DataBindings.Clear();
                txtTelefone.DataBindings.Clear();
                txtEmail.DataBindings.Clear();
                leCategoria.DataBindings.Clear();
                txtHistorico.DataBindings.Clear();
                cbGravidade.DataBindings.Clear();
                cbTendencia.DataBindings.Clear();
                cbUrgencia.DataBindings.Clear();
                txtpTxP_PrazoInicioAtendimentoSLAExibir.DataBindings.Clear();

                // Only these editors are bound. Author, own e-mail, equipment and comment are not
                // bound and are read directly from the controls in Gravar. The three GUT combos
                // bind enum-typed properties, which is why their items are enum values.
                txtId.DataBindings.Add("EditValue", oChamado, "pId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
                txtAssunto.DataBindings.Add("EditValue", oChamado, "pAssunto", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
                txtContato.DataBindings.Add("EditValue", oChamado, "pContato", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
                txtTelefone.DataBindings.Add("EditValue", oChamado, "pTelefone", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
                txtEmail.DataBindings.Add("EditValue", oChamado, "pEmail", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
                leCategoria.DataBindings.Add("EditValue", oChamado, "pCategoria", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
                txtHistorico.DataBindings.Add("EditValue", oChamado, "pHistorico", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
                cbGravidade.DataBindings.Add("EditValue", oChamado, "pCha_NotaGravidade", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
                cbTendencia.DataBindings.Add("EditValue", oChamado, "pCha_NotaTendencia", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
                cbUrgencia.DataBindings.Add("EditValue", oChamado, "pCha_NotaUrgencia", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);
                txtpTxP_PrazoInicioAtendimentoSLAExibir.DataBindings.Add("EditValue", oChamado, "pTxP_PrazoInicioAtendimentoSLAExibir", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);

                return true;
            }
            catch (Exception ex)
            {
                TMP_Mensagens.MensagemErro("Problemas ao atualizar controles de tela: " + ex.Message);
                return false;
            }
        }

        private bool Inicializa()
        {
            try
            {
                // The form starts as unsaved, so closing without a later successful Gravar
                // restores the backup.
                Gravou = false;

                BindingList<ENT_Cliente> ListaCliente = new BindingList<ENT_Cliente>();
                // Looks up the ticket's client by Id. The result is used only in the new-ticket
                // branch below, to prefill the phone and sponsor e-mail.
                GrupoBusca grBusca = new GrupoBusca_E(new string[] { "Id" }, new PredicadoDinamico.ModoBusca[] { default(PredicadoDinamico.ModoBusca) }, new PredicadoDinamico.TipoBusca[] { PredicadoDinamico.TipoBusca.Caractere }, new object[] { oChamado.pIdCliente });
                ListaCliente = (BindingList<ENT_Cliente>)bllChamado.SelecionaDados_Cliente(new GrupoBusca[] { grBusca }, new ENT_Cliente(), ListaCliente.GetType());
                if (!bllChamado.pErro.Equals("")) throw new Exception(bllChamado.pErro);

                BindingList<ENT_Categoria> ListaCategoria = new BindingList<ENT_Categoria>();
                // Category query built with value 0 and the default search mode. Whatever list
                // bllChamado returns becomes the lookup's data source.
                GrupoBusca grBuscaCategoria = new GrupoBusca_E(new string[] { "Id" }, new PredicadoDinamico.ModoBusca[] { default(PredicadoDinamico.ModoBusca) }, new PredicadoDinamico.TipoBusca[] { PredicadoDinamico.TipoBusca.Caractere }, new object[] { 0 });
                ListaCategoria = (BindingList<ENT_Categoria>)bllChamado.SelecionaDados_Categoria(new GrupoBusca[] { grBuscaCategoria }, new ENT_Categoria(), ListaCategoria.GetType());
                if (!bllChamado.pErro.Equals("")) throw new Exception(bllChamado.pErro);

                // Both DisplayMember and ValueMember are pNome, so EditValue is the category name
                // bound to pCategoria. The numeric id is copied separately in
                // leCategoria_EditValueChanged.
                leCategoria.Properties.DataSource = ListaCategoria;
                leCategoria.Properties.DisplayMember = "pNome";
                leCategoria.Properties.ValueMember = "pNome";
                leCategoria.Properties.HeaderClickMode = DevExpress.XtraEditors.Controls.HeaderClickMode.AutoSearch;
                leCategoria.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
                leCategoria.Properties.AutoSearchColumnIndex = 0;
                // Two lookup columns, code and name. AutoSearch uses column 0.
                leCategoria.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("pId", "Código", 20));
                leCategoria.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("pNome", "Categoria", 100));
                leCategoria.Properties.EditValueChanged += new EventHandler(leCategoria_EditValueChanged);

                // Author, own e-mail and equipment fields exist only for new tickets, which
                // matches Gravar checking them only when pId has no value.
                lblAutor.Visible = !oChamado.pId.HasValue;
                txtAutor.Visible = !oChamado.pId.HasValue;
                lblSeuEmail.Visible = !oChamado.pId.HasValue;
                txtEmailResponsavel.Visible = !oChamado.pId.HasValue;
                lblEquipamentos.Visible = !oChamado.pId.HasValue;
                txtEquipamentos.Visible = !oChamado.pId.HasValue;

                // For an existing ticket, the header fields are locked and its interactions,
                // groups and sub-groups are loaded by IdHelpDesk equal to pId.
                if (oChamado.pId.HasValue)
                {
                    txtAssunto.Enabled = false;
                    txtContato.Enabled = false;
                    txtTelefone.Enabled = false;
                    leCategoria.Enabled = false;

                    GrupoBusca grBuscaIntet = new GrupoBusca_E(new string[] { "IdHelpDesk" }, new PredicadoDinamico.ModoBusca[] { PredicadoDinamico.ModoBusca.Equals }, new PredicadoDinamico.TipoBusca[] { PredicadoDinamico.TipoBusca.Caractere }, new object[] { oChamado.pId });
                    // Each list is replaced by the query result. The current list's GetType() is
                    // passed as the result type, so pListaChamados and the two problem lists must
                    // already be non-null on the incoming ticket.
                    oChamado.pListaChamados = (BindingList<ENT_Chamado>)bllChamado.SelecionaDados_Interacao(new GrupoBusca[] { grBuscaIntet }, new ENT_Chamado(), oChamado.pListaChamados.GetType());
                    if (!bllChamado.pErro.Equals("")) throw new Exception(bllChamado.pErro);

                    oChamado.pListaGrupoProblema = (BindingList<ENT_Chamado_GrupoProblema>)bllChamado.SelecionaDados_GrupoProblema(new GrupoBusca[] { grBuscaIntet }, new ENT_Chamado_GrupoProblema(), oChamado.pListaGrupoProblema.GetType());
                    if (!bllChamado.pErro.Equals("")) throw new Exception(bllChamado.pErro);

                    oChamado.pListaSubGrupoProblema = (BindingList<ENT_Chamado_SubGrupoProblema>)bllChamado.SelecionaDados_SubGrupoProblema(new GrupoBusca[] { grBuscaIntet }, new ENT_Chamado_SubGrupoProblema(), oChamado.pListaSubGrupoProblema.GetType());
                    if (!bllChamado.pErro.Equals("")) throw new Exception(bllChamado.pErro);

                    // Builds the catalog editor text as "A; B; ", with a trailing separator.
                    // QueryPopUp splits this on ';' and trims each part to re-check the matching
                    // rows.
                    if (oChamado.pListaSubGrupoProblema.Count > 0)
                    {
                        ppeSubGrupoProblema.EditValue = "";
                        foreach (ENT_Chamado_SubGrupoProblema oProblemaSubGrupo in oChamado.pListaSubGrupoProblema)
                        {
                            ppeSubGrupoProblema.EditValue = ppeSubGrupoProblema.EditValue + oProblemaSubGrupo.pPrS_Descricao + "; ";
                        }
                    }

                    // Opening an existing ticket always sets this status, so EnviaEmail prints the
                    // matching pending-status footer after an update.
                    oChamado.pStatus = Status.PENDENTE_PHSBRASIL;
                    ppeSubGrupoProblema.Enabled = false;
                }
                else
                {
                    // A null value makes QueryPopUp skip preselection for a new ticket.
                    ppeSubGrupoProblema.EditValue = null;
                    ppeSubGrupoProblema.Enabled = true;

                    if (ListaCliente != null && ListaCliente.Count > 0)
                    {
                        oChamado.pTelefone = ListaCliente[0].pTelefone1;
                        // The sponsor e-mail is kept in a field because it is read right below.
                        // Inicializa runs again after Gravar-novo on the same form, so the
                        // address is set on the new ticket and shown through the new binding.
                        Pes_EmailSponsor = ListaCliente[0].pEmail_Sponsor;
                    }
                    // If the client lookup returns no rows, the field keeps the value from an
                    // earlier Inicializa on this form. An empty value leaves pEmail untouched.
                    if (!string.IsNullOrEmpty(Pes_EmailSponsor))
                    {
                        oChamado.pEmail = Pes_EmailSponsor;
                    }
                }
                // The combos are filled only while they are empty, since Inicializa can run more
                // than once on the same form and would otherwise duplicate the items.
                if (cbUrgencia.Properties.Items.Count == 0)
                {
                    cbUrgencia.Properties.Items.AddRange(Enum.GetValues(typeof(GUT_Urgencia)));
                }
                if (cbTendencia.Properties.Items.Count == 0)
                {
                    cbTendencia.Properties.Items.AddRange(Enum.GetValues(typeof(GUT_Tendencia)));
                }
                if (cbGravidade.Properties.Items.Count == 0)
                {
                    cbGravidade.Properties.Items.AddRange(Enum.GetValues(typeof(GUT_Gravidade)));
                }

                // Binding happens after pTelefone and pEmail have been set above, so the controls
                // show the prefilled values.
                if (!AtualizaControlesTela()) throw new Exception("Erro ao atualizar controles da tela.");

                // Points the error provider at the current ticket so that errors appear next to
                // the bound editors.
                dxErrorProviderChamado.DataSource = oChamado;
                dxErrorProviderChamado.ContainerControl = this;

                dxErrorProviderChamado.DataSource = oChamado;
                dxErrorProviderChamado.ContainerControl = this;

                TCPrincipal.SelectedTabPage = TPDadosPrincipais;
                // Focus goes to the subject only when it is editable, that is, for new tickets.
                if (txtAssunto.Enabled) txtAssunto.Focus();
            }
            catch (Exception ex)
            {
                // Any failure is shown here and reported as false, and Load then closes the form.
                TMP_Mensagens.MensagemErro("Problemas ao inicializar a tela: " + ex.Message);
                return false;
            }

            return true;
        }
        private void leCategoria_EditValueChanged(object sender, EventArgs e)
        {
            // Finds the category row whose display text matches the editor's text. For example,
            // text equal to a row's pNome yields that ENT_Categoria. With no match, oChamado is
            // left unchanged.
            object DataSourceRow = leCategoria.Properties.GetDataSourceRowByDisplayValue((sender as LookUpEdit).Text);
            try
            {
                // The handler is detached from the editor's EditValueChanged while the ticket is
                // updated and reattached in finally, even when the update fails.
                leCategoria.EditValueChanged -= new EventHandler(leCategoria_EditValueChanged);
                if (DataSourceRow != null)
                {
                    // pId.Value throws on a row without an id. The catch shows that error, and the
                    // ticket keeps its previous category.
                    oChamado.pIdCategoria = ((ENT_Categoria)DataSourceRow).pId.Value;
                    oChamado.pCategoria = ((ENT_Categoria)DataSourceRow).pNome;
                }
            }
            catch (Exception ex)
            {
                TMP_Mensagens.MensagemErro(ex.Message);
            }
            finally
            {
                leCategoria.EditValueChanged += new EventHandler(leCategoria_EditValueChanged);
            }
        }

        private void FRM_CadastroChamado_KeyDown(object sender, KeyEventArgs e)
        {
            // The form receives these keys first because KeyPreview is set in the designer.
            // KeyData must equal the bare key, so Shift+F6 or Ctrl+F8 do nothing.
            if (e.KeyData == Keys.F6) btnGravarRetornar.PerformClick();
            if (e.KeyData == Keys.F8) btnRetornar.PerformClick();
        }

        private void FecharTela()
        {
            this.Close();
        }

        private bool Gravar()
        {
            FRM_MensagemAguarde frmAguarde = new FRM_MensagemAguarde();
            // Snapshot taken before any change. On failure, RetornaClone puts back what the save
            // path changed, such as pData, pContato, pEmail and pListaChamados.
            ENT_HelpDesk oChamadoOld = (ENT_HelpDesk)(oChamado as ICloneable).Clone();
            try
            {
                // Validations run in screen order. Each one focuses its control and throws, the
                // catch below shows the message and Gravar returns false.
                if (Convert.ToString(leCategoria.EditValue).Equals("")) 
                {
                    leCategoria.Focus();
                    throw new Exception("Informe uma categoria para este chamado!");
                }

                if (string.IsNullOrEmpty(txtAssunto.Text)) 
                {
                    txtAssunto.Focus();
                    throw new Exception("Informe um assunto para este chamado!");
                }

                // These checks apply only to new tickets, because those fields are hidden for
                // existing ones.
                if (!oChamado.pId.HasValue && string.IsNullOrEmpty(txtAutor.Text)) 
                {
                    txtAutor.Focus();
                    throw new Exception("Informe seu nome como autor do chamado."); 
                }

                if (!oChamado.pId.HasValue && string.IsNullOrEmpty(txtEmailResponsavel.Text)) 
                {
                    txtEmailResponsavel.Focus();
                    throw new Exception("Informe seu e-mail como autor do chamado."); 
                }

                if (string.IsNullOrEmpty(txtContato.Text)) 
                {
                    txtContato.Focus();
                    throw new Exception("Informe o Nome de quem será contatado pelo nosso suporte neste chamado."); 
                }

                if (string.IsNullOrEmpty(txtTelefone.Text)) 
                {
                    txtTelefone.Focus();
                    throw new Exception("Informe o telefone com ramal de quem será contatado pelo nosso suporte neste chamado."); 
                }

                if (!oChamado.pId.HasValue && string.IsNullOrEmpty(txtEmail.Text)) 
                {
                    txtEmail.Focus();
                    throw new Exception("Informe o e-mail de quem será contatado pelo nosso suporte neste chamado. Caso seja mais que uma pessoa, separe os e-mails com ;"); 
                }

                // Answering No returns false without an error message and sends focus to the
                // equipment field. Yes lets the save go on with no equipment text.
                if (!oChamado.pId.HasValue && string.IsNullOrEmpty(txtEquipamentos.Text)) 
                {
                    DialogResult dg = TMP_Mensagens.MensagemPergunta("Tem certeza de que seu chamado não envolve nenhum equipamento? Nos informe a TAG ou IP ou ID do Team Viewer dos computadores envolvidos, seprados por ;  Se não existir computadores envolvidos, clique em SIM para continuar. Caso contrário, clique em NÃO e retifique.", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);
                    if (dg == DialogResult.No)
                    {
                        txtEquipamentos.Focus();
                        return false;
                    }
                }

                if (string.IsNullOrEmpty(txtComentario.Text)) 
                {
                    txtComentario.Focus();
                    throw new Exception("Informe o máximo de informações possivels para detalhar sua necessidade."); 
                }

                frmAguarde.MostraTela();

                bool Incluir = false;

                // The ticket is written inside a Required, ReadCommitted Transacao.
                // CompletaTransacao is reached only after pErro is confirmed empty, and any
                // exception before it leaves the block without it.
                using (Transacao oTransacao = new Transacao(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
                {
                    if (!oChamado.pId.HasValue)
                    {
                        Incluir = true;
                        // The server date is fetched once and used for both pData and
                        // pDataCriacao, so the two are equal on a new ticket.
                        oChamado.pData = FuncoesData.PegaDataServidor(bllChamado.pStringConexao); oChamado.pDataCriacao = oChamado.pData;

                        // The comparison ignores case and surrounding spaces. For example, contact
                        // "A" and author "B" give "A / B", while author "a" leaves the contact as
                        // "A". The e-mail line works the same way with ";", so EnviaEmail's split
                        // reaches both addresses.
                        if (txtAutor.Text.Trim().ToLower() != txtContato.Text.Trim().ToLower()) oChamado.pContato = oChamado.pContato + " / " + txtAutor.Text;
                        if (txtEmailResponsavel.Text.Trim().ToLower() != txtEmail.Text.Trim().ToLower()) oChamado.pEmail = oChamado.pEmail + ";" + txtEmailResponsavel.Text;

                        string Comple = "";
                        // The equipment text, when given, is prefixed to the first interaction's
                        // comment, followed by a CRLF.
                        if (!string.IsNullOrEmpty(txtEquipamentos.Text)) Comple = "Identificação dos equipamentos envolvidos: " + txtEquipamentos.Text + "\r\n";

                        Comple = Comple + txtComentario.EditValue.ToString();
                        // The first interaction of a new ticket has the author as its writer and
                        // type CLIENTE. txtComentario is known to be non-empty here because of the
                        // validation above.
                        oChamado.pListaChamados.Add(new ENT_Chamado(Comple, txtAutor.EditValue.ToString(),Tipo.CLIENTE, oChamado.pData));

                        //Cria uma lista para enviar e-mail
                        ListaChamados = new BindingList<ENT_Chamado>();
                        // The e-mail list is copied before Novo, so it holds the single new
                        // interaction.
                        foreach (object obj in oChamado.pListaChamados)
                        {
                            ENT_Chamado oObj = (ENT_Chamado)obj;
                            ListaChamados.Add(oObj);
                        }

                        // The id is read from pId after Novo and shown in txtId.
                        bllChamado.Novo(oChamado);
                        txtId.Text = oChamado.pId.ToString();
                    }
                    else
                    {
                        //Cria uma lista para enviar e-mail
                        ListaChamados = new BindingList<ENT_Chamado>();
                        // The loaded history is copied into the e-mail list first. Then
                        // pListaChamados is cleared, so Alterar receives only the new interaction
                        // while the e-mail shows the full history plus the new comment.
                        foreach (object obj in oChamado.pListaChamados)
                        {
                            ENT_Chamado oObj = (ENT_Chamado)obj;
                            ListaChamados.Add(oObj);
                        }

                        oChamado.pListaChamados.Clear();

                        oChamado.pData = FuncoesData.PegaDataServidor(bllChamado.pStringConexao);
                        // For updates the interaction's author is the ticket's contact, not the
                        // author field, which is hidden.
                        oChamado.pListaChamados.Add(new ENT_Chamado(oChamado.pId, txtComentario.EditValue.ToString(),oChamado.pContato, Tipo.CLIENTE, oChamado.pData));
                        ListaChamados.Add(new ENT_Chamado(oChamado.pId, txtComentario.EditValue.ToString(), oChamado.pContato, Tipo.CLIENTE, oChamado.pData));

                        bllChamado.Alterar(oChamado);
                    }
                    // One check covers both Novo and Alterar.
                    if (!bllChamado.pErro.Equals("")) throw new Exception(bllChamado.pErro);

                    oTransacao.CompletaTransacao();
                }

                // Reached only after the transaction block. The e-mail is sent outside it, and
                // EnviaEmail catches its own errors, so a mail failure does not undo the save or
                // stop the success message.
                if (Incluir) pListaObjetosIncluidos.Add(oChamado);

                EnviaEmail(Incluir);                

                frmAguarde.FinalizaTela();

                if (!Incluir)
                    TMP_Mensagens.MensagemInformacao("Informações gravadas com sucesso. Pode ficar tranquilo, suas considerações foram recebidas e serão verificadas pela nossa equipe. Apenas aguarde um retorno agora!");
                else
                    TMP_Mensagens.MensagemInformacao("Chamado registrado com sucesso. Os e-mails informados serão notificados deste registro. Agora basta aguardar nosso contato dentro do prazo de SLA de atendimento que em breve você será atendido.");


                // Marks the save so FormClosing keeps the ticket as saved instead of restoring the
                // backup.
                Gravou = true;
                return true;
            }
            catch (Exception ex)
            {
                frmAguarde.FinalizaTela();
                TMP_Mensagens.MensagemErro(ex.Message);
                try
                {
                    // Rolls oChamado back to the snapshot so that a failed save leaves the ticket
                    // as it was before this attempt.
                    oChamado.RetornaClone(oChamadoOld);
                }
                catch (Exception exOld)
                {
                    frmAguarde.FinalizaTela();
                    TMP_Mensagens.MensagemErro("Erro retornando objeto Old: " + exOld.Message);
                    return false;
                }
                return false;
            }
            finally
            {
                frmAguarde.FinalizaTela();
                // Brings this form forward again after the waiting screen and the message boxes.
                this.Activate();
            }
        }

        private void EnviaEmail(Boolean Inclusao)
        {
            try
            {
                // SMTP host, port, SSL and credentials all come from ProvedorEmail. The sender is
                // the same account used to authenticate.
                SmtpClient sc = new SmtpClient();
                NetworkCredential SMTPUserInfo = new NetworkCredential(ProvedorEmail.pEnderecoEmailSuporte, ProvedorEmail.pSenhaEmailSuporte);
                MailMessage mail = new MailMessage();
                MailAddress ma = new MailAddress(ProvedorEmail.pEnderecoEmailSuporte);

                sc.Host = ProvedorEmail.pEnderecoSmtpEmailSuporte;
                sc.UseDefaultCredentials = false;
                sc.EnableSsl = ProvedorEmail.pUseSslSmtpEmailSuporte;
                sc.Credentials = SMTPUserInfo;
                sc.Port = ProvedorEmail.pPortaSmtpEmailSuporte;
                mail.From = ma;
                mail.Subject = "Suporte CYVIREN Brasil";
                mail.IsBodyHtml = true;

                string strMensagem = string.Empty;
                // Walks the list backwards, so the last-appended interaction comes first. In
                // Gravar that is the comment just typed.
                for (int i = ListaChamados.Count - 1; i >= 0; i--)
                {
                    string strMensagemInt = string.Empty;

                    // Splits the comment on '\n' and HTML-encodes each line before wrapping it.
                    // With CRLF text, the '\r' stays at the end of each line.
                    foreach (string linha in ((ENT_Chamado)ListaChamados[i]).pComentario.Split('\n'))
                    {
                        strMensagemInt = strMensagemInt + "<br>" + WebUtility.HtmlEncode(linha) + "</br>";
                    }

                    // The author is HTML-encoded. Date and time use the current culture's short
                    // formats.
                    strMensagem = strMensagem + "<br clear=\"all\"/><strong>" + WebUtility.HtmlEncode(Convert.ToString(((ENT_Chamado)ListaChamados[i]).pAutor)) + "</strong> escreveu data: " + ((ENT_Chamado)ListaChamados[i]).pData.ToShortDateString() + " às " + ((ENT_Chamado)ListaChamados[i]).pData.ToShortTimeString() + 
                        "<br clear=\"all\"/>" + strMensagemInt + "<br clear=\"all\"/>";
                }

                // The header depends on whether this is an insert or an update. The text fields
                // are HTML-encoded. The footer depends on pStatus, and statuses other than the
                // three listed add nothing.
                mail.Body = (Inclusao ? "<p style=\"text-align: center;\"><span style=\"font-size: medium;\"><span style=\"font-size: small;\"><strong>CHAMADO ABERTO PELO CLIENTE</strong></span></span></p>" :
                    "<p style=\"text-align: center;\"><span style=\"font-size: medium;\"><span style=\"font-size: small;\"><strong>CHAMADO ALTERADO PELO CLIENTE</strong></span></span></p>") +
                            "<p style=\"text-align: center;\"><span style=\"font-size: medium;\"><span style=\"font-size: small;\"><strong>" + WebUtility.HtmlEncode(Convert.ToString(oChamado.pCliente)) + "</strong></span></span></p>" +
                            "<p style=\"text-align: left;\"><span style=\"font-size: medium;\"><span style=\"font-size: small;\"><strong><span style=\"font-size: x-small;\">Número Chamado: " + oChamado.pId + "</span></strong></span></span></p>" +
                            "<p style=\"text-align: left;\"><span style=\"font-size: medium;\"><span style=\"font-size: small;\"><strong><span style=\"font-size: x-small;\">Data: " + oChamado.pData.ToShortDateString() + "</span></strong></span></span></p>" +
                            "<p style=\"text-align: left;\"><span style=\"font-size: medium;\"><span style=\"font-size: small;\"><strong><span style=\"font-size: x-small;\">Assunto: " + WebUtility.HtmlEncode(Convert.ToString(oChamado.pAssunto)) + "</span></strong></span></span></p>" +
                            "<p style=\"text-align: left;\"><span style=\"font-size: medium;\"><span style=\"font-size: small;\"><strong><span style=\"font-size: x-small;\">Contato: " + WebUtility.HtmlEncode(Convert.ToString(oChamado.pContato)) + "</span></strong></span></span></p>" +
                            "<p style=\"text-align: left;\"><span style=\"font-size: medium;\"><span style=\"font-size: small;\"><strong><span style=\"font-size: x-small;\">Contato: " + WebUtility.HtmlEncode(Convert.ToString(oChamado.pTelefone)) + "</span></strong></span></span></p>" +
                            "<p style=\"text-align: left;\"><span style=\"font-size: medium;\"><span style=\"font-size: small;\"><span style=\"font-size: x-small;\">" + strMensagem + "</span></span></span></p>" +

                    (oChamado.pStatus == Status.FECHADO ? "<p style=\"text-align: center;\"><span style=\"font-size: medium;\"><span style=\"font-size: small;\"><strong>CHAMADO FECHADO</strong></span></span></p>" :
                    (oChamado.pStatus == Status.PENDENTE_COM_CLIENTE ? "<p style=\"text-align: center;\"><span style=\"font-size: medium;\"><span style=\"font-size: small;\"><strong>CHAMADO PENDENTE COM O CLIENTE</strong></span></span></p>" :
                    (oChamado.pStatus == Status.PENDENTE_PHSBRASIL ? "<p style=\"text-align: center;\"><span style=\"font-size: medium;\"><span style=\"font-size: small;\"><strong>CHAMADO PENDENTE COM A CYVIREN BRASIL</strong></span></span></p>" :
                    "")));

                //Encaminha para múltiplos endereços
                foreach (string strEndereco in oChamado.pEmail.Split(';'))
                {
                    // Every ';'-separated piece of pEmail becomes a recipient. A piece that cannot
                    // be parsed throws, the catch shows the error, and no mail is sent.
                    mail.To.Add(strEndereco);
                }

                sc.Send(mail);
            }
            catch (Exception ex)
            {
                // Mail errors are only shown, never rethrown, so Gravar treats the ticket as
                // saved.
                TMP_Mensagens.MensagemErro(ex.Message);
            }
        }

        private void btnGravarNovo_Click(object sender, EventArgs e)
        {
            if (!Gravar()) return;

            oChamado = new ENT_HelpDesk();
            this.oBackupObjetoAntesAlteracao = null;
            Inicializa();
        }

        private void btnGravarRetornar_Click(object sender, EventArgs e)
        {
            // The form closes only after a successful save. On failure it stays open with the
            // user's input.
            if (!Gravar()) return;
            
            FecharTela();
        }

        private void btnGravar_Click(object sender, EventArgs e)
        {
            if (!Gravar()) return;
        }

        private void btnRetornar_Click(object sender, EventArgs e)
        {
            // Closing without a save lets FormClosing restore the backup of an existing ticket.
            FecharTela();
        }

        private void FRM_CadastroChamado_Shown(object sender, EventArgs e)
        {
            // Focus set during Load, before the form is visible, can be lost, so it is repeated
            // once the form has been shown.
            if (txtAssunto.Enabled) txtAssunto.Focus();
        }

        private void FRM_CadastroChamado_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // The caller's BindingSource is cleared and pointed at the list of tickets created
                // here, but only when at least one was created.
                if (this.bsIncluir != null && pListaObjetosIncluidos.Count > 0)
                {
                    this.bsIncluir.Clear();
                    this.bsIncluir.DataSource = pListaObjetosIncluidos;
                }

                // Undoes the edits that the bindings wrote into an existing ticket when no save
                // succeeded.
                if (!Gravou && oBackupObjetoAntesAlteracao != null)
                {
                    try
                    {
                        this.oChamado.RetornaClone(this.oBackupObjetoAntesAlteracao);
                    }
                    catch (Exception ex)
                    {
                        TMP_Mensagens.MensagemErro("Erro retornando objeto backup: " + ex.Message);
                        return;
                    }
                }

                // Returns activation to the owner window, if there is one.
                if (this.Owner != null) FuncoesOutras.ForceActivate(this.Owner.Handle);
                // Clearing the singleton lets the next Instancia call build a new form. The form
                // is then disposed, so the old reference must not be reused.
                instancia = null;
                this.Dispose();
            }
            catch (Exception ex)
            {
                TMP_Mensagens.MensagemErro("Problemas ao fechar tela: " + ex.Message);
            }
        }

        private void txtEmail_Validating(object sender, CancelEventArgs e)
        {
            TextEdit txtEmail = sender as TextEdit;
            if (txtEmail == null) return;

            try
            {
                // On leaving the field, a non-empty value without the text "suporte" gets the
                // fixed support address appended after "; ". The check is case-sensitive, and a
                // later validation finds "suporte" and appends nothing more.
                if (txtEmail.EditValue != null)
                {
                    if (!txtEmail.EditValue.ToString().Equals("") && !txtEmail.EditValue.ToString().Contains("suporte"))
                        txtEmail.EditValue = txtEmail.EditValue + "; suporte@helpdesk.example";
                }
            }
            catch (Exception) { throw; }
        }
        private void lblEquipamentos_Click(object sender, EventArgs e)
        {

        }

        private string Pes_EmailSponsor;

        private void ppeSubGrupoProblema_QueryPopUp(object sender, CancelEventArgs e)
        {
            try
            {
                GrupoBusca grBusca, grBusca2, grBusca3;

                // Three filter groups are built: two conditions on Pes_CodigoCliente (Equals with
                // the ticket's client, and Zerado), active rows with PrS_Ativo "S", and a
                // PrG_Codigo bound.
                GrupoBusca grBusca_E = new GrupoBusca_E(new string[] { "Pes_CodigoCliente", "Pes_CodigoCliente" }, new PredicadoDinamico.ModoBusca[] { PredicadoDinamico.ModoBusca.Equals, PredicadoDinamico.ModoBusca.Zerado }, new PredicadoDinamico.TipoBusca[] { PredicadoDinamico.TipoBusca.Inteiro, PredicadoDinamico.TipoBusca.Inteiro }, new object[] { oChamado.pIdCliente, null });
                grBusca = grBusca_E;

                grBusca_E = new GrupoBusca_E(new string[] { "PrS_Ativo" }, new PredicadoDinamico.ModoBusca[] { PredicadoDinamico.ModoBusca.Equals }, new PredicadoDinamico.TipoBusca[] { PredicadoDinamico.TipoBusca.Caractere }, new object[] { "S" });
                grBusca2 = grBusca_E;

                grBusca3 = null;
                // New tickets use PrG_Codigo >= 17, and existing tickets use > 17.
                if (!oChamado.pId.HasValue)
                {
                    grBusca_E = new GrupoBusca_E(new string[] { "PrG_Codigo" }, new PredicadoDinamico.ModoBusca[] { PredicadoDinamico.ModoBusca.MaiorIgual }, new PredicadoDinamico.TipoBusca[] { PredicadoDinamico.TipoBusca.Caractere }, new object[] { 17 });
                    grBusca3 = grBusca_E;
                }
                else
                {
                    grBusca_E = new GrupoBusca_E(new string[] { "PrG_Codigo" }, new PredicadoDinamico.ModoBusca[] { PredicadoDinamico.ModoBusca.Greater }, new PredicadoDinamico.TipoBusca[] { PredicadoDinamico.TipoBusca.Caractere }, new object[] { 17 });
                    grBusca3 = grBusca_E;
                }

                // The catalog is reloaded on every opening, so the rows are fresh and pEscolha is
                // set only from the editor text below.
                ListaSubGrupoProblema = (BindingList<TMP_Problema_SubGrupo>)bllChamado.CatalogoServicos_Seleciona(new GrupoBusca[] { grBusca, grBusca2, grBusca3 }, new TMP_Problema_SubGrupo(), ListaSubGrupoProblema.GetType());
                if (!bllChamado.pErro.Equals("")) throw new Exception(bllChamado.pErro);

                // The template, the grouping by pPrG_Descricao and the popup's minimum size are
                // set only on the first opening.
                if (gridViewSubGrupoProblema.Template == null)
                {
                    gridViewSubGrupoProblema.Template = new TMP_Problema_SubGrupo();
                    gridViewSubGrupoProblema.Columns["pPrG_Descricao"].Group();
                    popupContainerControl2.MinimumSize = new System.Drawing.Size(780, 480);
                }

                gridSubGrupoProblema.DataSource = ListaSubGrupoProblema;

                if (ppeSubGrupoProblema.EditValue != null)
                {
                    // "A; B; " splits into "A", " B" and " ". Each part is trimmed and compared
                    // exactly with pPrS_Descricao to re-check the rows chosen before.
                    string[] EditValue = ppeSubGrupoProblema.EditValue.ToString().Trim().Split(new char[] { ';' });
                    foreach (TMP_Problema_SubGrupo oObj in (BindingList<TMP_Problema_SubGrupo>)gridSubGrupoProblema.DataSource)
                    {
                        foreach (string stValue in EditValue)
                        {
                            if (stValue.Trim().Equals(oObj.pPrS_Descricao))
                            {
                                oObj.pEscolha = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TMP_Mensagens.MensagemErro("Erro " + ex.Message);
            }
        }

        private void ppeSubGrupoProblema_QueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            try
            {
                // CloseEditor commits a checkbox still being edited, so the pEscolha values read
                // below are current. Clearing the find text drops the grid's search filter.
                gridViewSubGrupoProblema.CloseEditor();
                gridViewSubGrupoProblema.FindFilterText = "";

                string StringEditor = string.Empty;
                string StringEscolha = string.Empty;

                string StringEscolhaGrupo = string.Empty;
                string StringGrupoProblema = string.Empty;

                // True when more than one row is checked. While it stays true, a chosen row's
                // score replaces the ticket's score even if it is lower.
                bool ExisteMaisUmaEscolha = (((BindingList<TMP_Problema_SubGrupo>)gridSubGrupoProblema.DataSource).Where(x => x.pEscolha == true).Count() > 1);
                bool AtualizouGravidadeUrgencia = false;

                foreach (TMP_Problema_SubGrupo oObj in (BindingList<TMP_Problema_SubGrupo>)gridSubGrupoProblema.DataSource)
                {
                    if (oObj.pEscolha)
                    {
                        StringEditor = StringEditor + oObj.pPrS_Descricao.ToString() + "; ";
                        StringGrupoProblema = StringGrupoProblema + oObj.pPrG_Descricao.ToString() + "; ";
                        StringEscolha = StringEscolha + oObj.pPrS_Codigo.ToString() + "; ";
                        StringEscolhaGrupo = StringEscolhaGrupo + oObj.pPrG_Codigo.ToString() + "; ";

                        // A score is taken when the ticket has none, or when the row has one and
                        // either the flag is set or the row's score is higher. For example, with
                        // ticket gravity 3 and chosen rows of gravity 2 and 4, the first row sets
                        // 2 and clears the flag, and the second raises it to 4. A single row of
                        // gravity 2 leaves the 3 as it is.
                        if (!oChamado.pCha_NotaGravidade.HasValue || (oObj.pPrS_NotaGravidade.HasValue && (ExisteMaisUmaEscolha || (int)oObj.pPrS_NotaGravidade.Value > (int)oChamado.pCha_NotaGravidade.Value)))
                            if (oObj.pPrS_NotaGravidade.HasValue)
                            {
                                oChamado.pCha_NotaGravidade = (GUT_Gravidade)Convert.ToInt32(oObj.pPrS_NotaGravidade);
                                cbGravidade.EditValue = oChamado.pCha_NotaGravidade;
                                AtualizouGravidadeUrgencia = true;
                            }

                        if (!oChamado.pCha_NotaUrgencia.HasValue || (oObj.pPrS_NotaUrgencia.HasValue && (ExisteMaisUmaEscolha || (int)oObj.pPrS_NotaUrgencia.Value > (int)oChamado.pCha_NotaUrgencia.Value)))
                            if (oObj.pPrS_NotaUrgencia.HasValue)
                            {
                                oChamado.pCha_NotaUrgencia = (GUT_Urgencia)Convert.ToInt32(oObj.pPrS_NotaUrgencia);
                                cbUrgencia.EditValue = oChamado.pCha_NotaUrgencia;
                                AtualizouGravidadeUrgencia = true;
                            }

                        if (!oChamado.pCha_NotaTendencia.HasValue || (oObj.pPrS_NotaTendencia.HasValue && (ExisteMaisUmaEscolha || (int)oObj.pPrS_NotaTendencia.Value > (int)oChamado.pCha_NotaTendencia.Value)))
                            if (oObj.pPrS_NotaTendencia.HasValue)
                            {
                                oChamado.pCha_NotaTendencia = (GUT_Tendencia)Convert.ToInt32(oObj.pPrS_NotaTendencia);
                                cbTendencia.EditValue = oChamado.pCha_NotaTendencia;
                                AtualizouGravidadeUrgencia = true;
                            }

                        // After the first row that sets any score, the flag is cleared, so later
                        // rows can only raise the scores.
                        if (AtualizouGravidadeUrgencia) ExisteMaisUmaEscolha = false;
                    }
                }

                // The editor shows the chosen descriptions as "A; B; ". Inicializa and QueryPopUp
                // read back this same format.
                e.Value = StringEditor;

                // The previous choice is replaced entirely. "12; 15; " yields 12 and 15, and the
                // empty last piece is skipped. The new entries have a null ticket id.
                string[] vetorEscolha = StringEscolha.Split(new char[] { ';' });
                oChamado.pListaSubGrupoProblema.Clear();
                foreach (string strIdSub in vetorEscolha)
                {
                    if (strIdSub.Trim().Equals("")) continue;
                    oChamado.pListaSubGrupoProblema.Add(new ENT_Chamado_SubGrupoProblema(null, Convert.ToInt32(strIdSub)));
                }

                // One group entry is added per chosen row, so a group with two chosen sub-groups
                // is added twice.
                string[] vetorEscolhaGrupo = StringEscolhaGrupo.Split(new char[] { ';' });
                oChamado.pListaGrupoProblema.Clear();
                foreach (string strIdGrp in vetorEscolhaGrupo)
                {
                    if (strIdGrp.Trim().Equals("")) continue;
                    oChamado.pListaGrupoProblema.Add(new ENT_Chamado_GrupoProblema(null, Convert.ToInt32(strIdGrp)));
                }

            }
            catch (Exception ex)
            {
                // Conversion or data errors are only shown, and the lists may then be partly
                // rebuilt.
                TMP_Mensagens.MensagemErro(ex.Message);
            }
        }

    }
}
