/*
 * Searches and lists help-desk tickets (ENT_HelpDesk) in a single shared window. Each ticket's
 * interactions (ENT_Chamado) appear as detail rows under it in the grid. Every reload goes through
 * SelecionaDados, which builds an array of search groups: the Id/text match at index 0, the
 * current client at index 1 and the grid's active filters from index 2 on. It then asks
 * BLL_Chamado for the list, binds it to bs and redraws the paging bar with ResolvePaginacao.
 * Paging state lives in bllChamado.pDALChamado.pPaginacao, and the navigation buttons, page-size
 * editor, filter, sort and quick-search handlers all read or change it before reloading. Creating
 * or replying to a ticket opens FRM_CadastroChamado, and that window follows this form's close,
 * minimize and restore.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Linq;

using CYVIREN.FrameWork.Biblioteca.DevCustomEditors;
using CYVIREN.FrameWork.Biblioteca.Funcoes.Data;
using CYVIREN.FrameWork.Biblioteca.Dynamic;
using CYVIREN.FrameWork.Biblioteca.Forms;
using CYVIREN.FrameWork.Biblioteca.Interfaces;
using CYVIREN.FrameWork.Biblioteca.Atributos.Enumeradores;
using CYVIREN.FrameWork.GridControl;
using static CYVIREN.FrameWork.Biblioteca.Atributos.Atributos;
using CYVIREN.FrameWork.ImpressaoPadrao;
using CYVIREN.FrameWork.Biblioteca.Criptografia;
using CYVIREN.FrameWork.Biblioteca.DataBase;
using CYVIREN.Apoio;
using ModoBusca = CYVIREN.FrameWork.Biblioteca.Dynamic.PredicadoDinamico.ModoBusca;
using TipoBusca = CYVIREN.FrameWork.Biblioteca.Dynamic.PredicadoDinamico.TipoBusca;
using TiposAtributos = CYVIREN.FrameWork.Biblioteca.Atributos.Enumeradores.TiposAtributos;

namespace CYVIREN.Assistente.Chamado
{
    public partial class FRM_PesquisaChamado : DevExpress.XtraEditors.XtraForm
    {
        #region VARIÁVEIS

        /// <summary>
        /// Declared here but created in InitializeComponent, which also hooks bs_DataSourceChanged.
        /// Reloads set DataSource to null first and SelecionaDados then assigns the
        /// BindingList&lt;ENT_HelpDesk&gt; returned by the business layer.
        /// </summary>
        private BindingSource bs;
        /// <summary>
        /// Print helper; btnImprimir_ItemClick sets its title, font, footer text and landscape mode
        /// just before each print.
        /// </summary>
        private CYVIREN.FrameWork.ImpressaoPadrao.ImpressaoPadrao oImpressao = new CYVIREN.FrameWork.ImpressaoPadrao.ImpressaoPadrao();
        /// <summary>
        /// Business layer for tickets. Its calls report failure through the pErro string rather
        /// than by throwing, so every call here is followed by a check that pErro is empty. Its
        /// DAL's pPaginacao object holds the page number, page size and paging flag shared by all
        /// handlers.
        /// </summary>
        private BLL_Chamado bllChamado;
        /// <summary>
        /// Empty entity used as the attribute source for the sort lookup and as the default grid
        /// and query template when no pTemplateUsado is given; btnApagar_ItemClick reassigns it to
        /// the focused row.
        /// </summary>
        private ENT_HelpDesk oChamado;
        /// <summary>
        /// Last register window opened by the new or reply buttons; it stays null until one of them
        /// runs, which is why every handler that touches it checks for null first.
        /// </summary>
        private FRM_CadastroChamado frmCadastroChamados;
        /// <summary>
        /// Optional template set through pTemplateUsado; when non-null it replaces oChamado both as
        /// the grid template and as the template passed to the query.
        /// </summary>
        private ENT_HelpDesk aTemplateUsado = null;
        private const int WM_KEYALT = 0x0104;
        private const int WM_KEYDOWN = 0x0100;
        /// <summary>
        /// Only tested for null: when a caller has set it, the automatic quick search on first show
        /// is skipped.
        /// </summary>
        private string aCampoProcurar = null;
        private object aValoresProcurar = null;
        private ModoBusca aModoDeBuscaProcurar;
        private TipoBusca aTipoDeBuscaProcurar;
        /// <summary>
        /// Text compared for equality against Id in the last slot of the filter arrays; set by the
        /// search editor or the ID box and reset to empty by filter, sort and quick-search changes.
        /// </summary>
        private string aTextoProcurado = "";
        private string aOldTextoProcurado = "";
        /// <summary>
        /// Updated by SelecionaDados after each load: holds the text of the last search that
        /// returned at least one row.
        /// </summary>
        private string aUltimoTextoProcuradoEncontrado = "";
        /// <summary>
        /// Holds the text of the last search that returned zero rows, and is cleared again once a
        /// search finds rows.
        /// </summary>
        private string aTextoProcuradoNaoEncontrado = "";
        /// <summary>
        /// Set by the search editor's KeyDown when Space or Backspace hits selected text, and
        /// consumed by the next EditValueChanged so that change does not start a query.
        /// </summary>
        private bool aTeclouEspacoparaAutoComplementar = false;
        /// <summary>
        /// Parallel arrays describing the caller's filters, read index by index and so kept at
        /// equal length. The last slot of each is reserved for the Id match. The single-element
        /// initializers give the parameterless constructor that one slot.
        /// </summary>
        private string[] aFiltroCampoProcurar = new string[1];
        private object[] aFiltroValorProcurar = new object[1];
        private TipoBusca[] aFiltroTipoDeBusca = new TipoBusca[1];
        private ModoBusca[] aFiltroModoDeBusca = new ModoBusca[1];
        /// <summary>
        /// Rebuilt on every SelecionaDados call and passed whole to the business layer.
        /// </summary>
        private GrupoBusca[] aGruposDeBusca = null;
        /// <summary>
        /// When true, Enter copies the selected rows to pListaObjetosSelecionados and closes the
        /// form if any row was selected.
        /// </summary>
        private bool aDevolveObjeto = false;
        /// <summary>
        /// Rows picked by the caller; cleared each time the form is shown and refilled by
        /// CarregaObjetosSelecionados.
        /// </summary>
        private BindingList<ENT_HelpDesk> aListaObjetosSelecionados = new BindingList<ENT_HelpDesk>();
        /// <summary>
        /// Its Tick is hooked in ConstroiTela; each tick runs SelecionaDados and then stops the
        /// timer, so one Start gives at most one reload.
        /// </summary>
        private System.Windows.Forms.Timer TimerBuscaRemota = new System.Windows.Forms.Timer();
        private bool[] PermissoesAcesso = null;
        /// <summary>
        /// Client whose tickets are listed. Null, -1 and -2 all mean not yet usable and cause
        /// SelecionaDados to ask the business layer again. -1 is reported as an unidentified client
        /// and -2 as an unauthorized machine.
        /// </summary>
        private int? aIdCliente = null;
        /// <summary>
        /// Client trade name, fetched from the database the first time a ticket is created and
        /// reused afterwards.
        /// </summary>
        private string aPes_FantasiaCliente = string.Empty;

        /// <summary>
        /// Filled in ConstroiTela only when the encryption helper starts with no config path;
        /// otherwise it stays empty and that empty value is what reaches the business layer and the
        /// register form.
        /// </summary>
        private string StringConexao = string.Empty;

        #endregion

        #region PROPRIEDADES

        /// <summary>
        /// Write-only; read once when the form is first shown to choose the grid template, and on
        /// every query.
        /// </summary>
        public ENT_HelpDesk pTemplateUsado
        {
            set { aTemplateUsado = value; }
        }

        /// <summary>
        /// Write-only; any non-null value suppresses the initial quick search on show.
        /// </summary>
        public string pCampoProcurar
        {
            set { aCampoProcurar = value; }
        }

        public object pValoresProcurar
        {
            set { aValoresProcurar = value; }
        }

        public ModoBusca pModoDeBuscaProcurar
        {
            set { aModoDeBuscaProcurar = value; }
        }

        public TipoBusca pTipoDeBuscaProcurar
        {
            set { aTipoDeBuscaProcurar = value; }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so callers see it cleared on each show and
        /// refilled when Enter is pressed in returning mode.
        /// </summary>
        public BindingList<ENT_HelpDesk> pListaObjetosSelecionados
        {
            get { return aListaObjetosSelecionados; }
        }

        /// <summary>
        /// Set by a mouse-down inside a row and reset by gridViewHelpDesk_Layout, so a row's
        /// interactions are fetched lazily at most once per click.
        /// </summary>
        private bool Abrir = false;

        #endregion

        #region CONSTRUTORES

        /// <summary>
        /// Returns the shared instance, creating it only if none exists. When an instance already
        /// exists, the filter arguments passed here are ignored and the old filters stay in force.
        /// </summary>
        public static FRM_PesquisaChamado Instancia(bool DevolveObjeto, string[] CampoFiltrar, object[] ValoresFiltrar, TipoBusca[] TipoDeBuscaFiltrar, ModoBusca[] ModoDeBuscaFiltrar)
        {
            if (instancia == null)
            {
                instancia = new FRM_PesquisaChamado(DevolveObjeto, CampoFiltrar, ValoresFiltrar, TipoDeBuscaFiltrar, ModoDeBuscaFiltrar);
            }

            return instancia;
        }

        /// <summary>
        /// Only clears the static reference so the next Instancia call builds a fresh form; it does
        /// not close or dispose the current window.
        /// </summary>
        public static void FechaTela()
        {
            instancia = null;
        }

        /// <summary>
        /// Shared by both Instancia overloads; whichever runs first decides which constructor, and
        /// so which filters, the instance uses.
        /// </summary>
        private static FRM_PesquisaChamado instancia = null;

        /// <summary>
        /// Parameterless variant; yields a form with no caller filters and returning mode off,
        /// unless an instance already exists.
        /// </summary>
        public static FRM_PesquisaChamado Instancia()
        {
            if (instancia == null)
            {
                instancia = new FRM_PesquisaChamado();
            }

            return instancia;
        }

        /// <summary>
        /// Copies each caller array into a new one with one extra trailing slot for the Id match.
        /// For example, fields ["A","B"] become ["A","B","Id"], values [x,y] become [x,y,""], and
        /// the mode and type arrays gain CONTEM and E at index 2. A null argument yields a
        /// one-element array holding only that slot.
        /// </summary>
        private FRM_PesquisaChamado(bool DevolveObjeto, string[] CampoFiltrar, object[] ValoresFiltrar, TipoBusca[] TipoDeBuscaFiltrar, ModoBusca[] ModoDeBuscaFiltrar)
        {
            // Runs first so the controls and the business layer exist before the filter fields are
            // set.
            ConstroiTela();

            //Adicionando campo para ser comparado com o texto procurado.
            string[] lCampoFiltrar = new string[(CampoFiltrar == null ? 0 : CampoFiltrar.Length) + 1];
            int lContador = 0;

            if (CampoFiltrar != null)
                foreach (string Campo in CampoFiltrar)
                {
                    lCampoFiltrar.SetValue(Campo, lContador);
                    lContador++;
                }

            // The Id field always occupies the last slot, and SelecionaDados relies on that
            // position when it writes the searched text.
            lCampoFiltrar.SetValue("Id", lContador);

            //Adicionando valor para ser comparado com o texto procurado.
            object[] lValoresFiltrar = new object[(ValoresFiltrar == null ? 0 : ValoresFiltrar.Length) + 1];
            lContador = 0;

            if (ValoresFiltrar != null)
                foreach (object Valor in ValoresFiltrar)
                {
                    lValoresFiltrar.SetValue(Valor, lContador);
                    lContador++;
                }

            // Placeholder value; SelecionaDados overwrites it with aTextoProcurado before every
            // query.
            lValoresFiltrar.SetValue("", lContador);

            //Adicionando modo de busca para ser comparado com o texto procurado.
            ModoBusca[] lModoDeBuscaFiltrar = new ModoBusca[(ModoDeBuscaFiltrar == null ? 0 : ModoDeBuscaFiltrar.Length) + 1];
            lContador = 0;

            if (ModoDeBuscaFiltrar != null)
                foreach (ModoBusca ModoBusca in ModoDeBuscaFiltrar)
                {
                    lModoDeBuscaFiltrar.SetValue(ModoBusca, lContador);
                    lContador++;
                }

            // Also overwritten by SelecionaDados, which sets this slot to IGUAL before each query.
            lModoDeBuscaFiltrar.SetValue(ModoBusca.CONTEM, lContador);

            //Adicionando tipo de busca para ser comparado com o texto procurado.
            TipoBusca[] lTipoDeBuscaFiltrar = new TipoBusca[(TipoDeBuscaFiltrar == null ? 0 : TipoDeBuscaFiltrar.Length) + 1];
            lContador = 0;

            if (TipoDeBuscaFiltrar != null)
                foreach (TipoBusca TipoBusca in TipoDeBuscaFiltrar)
                {
                    lTipoDeBuscaFiltrar.SetValue(TipoBusca, lContador);
                    lContador++;
                }

            lTipoDeBuscaFiltrar.SetValue(TipoBusca.E, lContador);

            // Replaces the one-element defaults from the field initializers with the extended
            // arrays.
            aFiltroCampoProcurar = lCampoFiltrar;
            aFiltroValorProcurar = lValoresFiltrar;
            aFiltroTipoDeBusca = lTipoDeBuscaFiltrar;
            aFiltroModoDeBusca = lModoDeBuscaFiltrar;
            aDevolveObjeto = DevolveObjeto;
        }

        /// <summary>
        /// Keeps the one-element filter arrays, whose only slot SelecionaDados fills with the Id
        /// match on each query.
        /// </summary>
        private FRM_PesquisaChamado()
        {
            ConstroiTela();

            aDevolveObjeto = false;
        }

        /// <summary>
        /// Shared setup for both constructors: it builds the controls, resolves the connection
        /// string, creates the business and data layers, fills the sort lookup and sets the default
        /// paging.
        /// </summary>
        private void ConstroiTela()
        {
            InitializeComponent();

            Criptografia lCriptografia = new Criptografia();
            // The config path is set and the connection string read only when the helper reports
            // no path of its own; in the other case this method assigns nothing to StringConexao.
            if (String.IsNullOrEmpty(lCriptografia.pCaminhoAppConfig))
            {
                lCriptografia.pCaminhoAppConfig = Biblioteca.ProgramFilesx86() + "\\CYVIREN Brasil\\CYVIREN Assistente\\App.config";
                StringConexao = lCriptografia.PegaChaveApp("ConnectionString");
            }
            // ------------------------------------------------------------------------------------------------------------
            bllChamado = new BLL_Chamado();

            // The DAL has to be attached before its connection string or paging object is touched
            // below.
            bllChamado.pDALChamado = new DAL_Chamado();

            // Colocando as strings de conexão do DAL igual a tela.
            bllChamado.pStringConexao = StringConexao;
                        

            oChamado = new ENT_HelpDesk();

            // Only attributes not flagged NAOPermitePesquisaeOrdenacao are offered for sorting;
            // the lookup shows each attribute's description and stores its column name.
            repositorioLookUpOrdenacao.DataSource = bllChamado.SelecionaAtributos(oChamado).FindAll(delegate(AtributosdasPropriedades c) { return (!c.NAOPermitePesquisaeOrdenacao); });

            // A failure here throws out of the constructor, so the Instancia call that triggered
            // it fails and no instance is stored.
            if (!bllChamado.pErro.Equals(""))
                throw new Exception(bllChamado.pErro);

            repositorioLookUpOrdenacao.DisplayMember = TiposAtributos.Descricao.ToString();
            repositorioLookUpOrdenacao.ValueMember = TiposAtributos.NomeColuna.ToString();

            // Setting the editor's value raises txtRegistrosporPagina_EditValueChanged, which
            // copies 50 into the paging object's page size and resets to page 1.
            txtRegistrosporPagina.EditValue = 50;
            // Paging starts on, matching the checked default of the hidden paging checkbox.
            bllChamado.pDALChamado.pPaginacao.UsaPaginacao = true;

            // The sort lookup keeps the filtered attribute list as its data source.
            grid.DataSource = bs;

            //Se não colocar campo de digitação do repositoriotxtPesquisa igual ao do txtPesquisa da barra de ferramentas
            //será gerado exceção porque o campo de digitação da tela na barra de ferramentas será um 
            //campo de digitação do tipo texto ao invés de ser do tipo val.
            repositoriotxtPesquisa.NullText = "";

            // Hooked here because this timer is created in code rather than by the designer.
            TimerBuscaRemota.Tick += new EventHandler(TimerBuscaRemota_Tick);
        }

        #endregion

        #region FUNÇÕES/PROCEDIMENTOS

        /// <summary>
        /// Runs once per instance: it resets search state and picks grid templates. It then
        /// subscribes the filter and mouse handlers, runs the initial quick search, groups by
        /// status and finally unsubscribes itself. Any exception, including a missing pStatus
        /// column, is shown as a message and the form stays open.
        /// </summary>
        private void FRM_PesquisaChamado_Shown(object sender, EventArgs e)
        {
            try
            {
                // Earlier results must not leak into a new session, because callers read
                // pListaObjetosSelecionados after the form closes.
                aListaObjetosSelecionados.Clear(); //Limpa os objetos devolvidos nas pesquisas anteriores.

                aTextoProcurado = "";
                aTextoProcuradoNaoEncontrado = "";
                aUltimoTextoProcuradoEncontrado = "";
                // An empty list is bound first so the grid is bound before any query runs.
                bs.DataSource = new BindingList<ENT_HelpDesk>();

                // The templates are assigned only the first time, while the master view still has
                // none.
                if (gridViewHelpDesk.Template == null)
                {
                    if (aTemplateUsado == null)
                        gridViewHelpDesk.Template = oChamado;
                    else
                        gridViewHelpDesk.Template = aTemplateUsado;

                    // The detail level shows interactions, so it uses an ENT_Chamado template
                    // independent of the master template.
                    gridViewChamados.Template = new ENT_Chamado();
                }

                // Subscribed here rather than in the designer; btnBuscar_ItemClick detaches it
                // while it rewrites the filter so its own changes do not trigger a second reload.
                gridViewHelpDesk.ActiveFilter.Changed += new EventHandler(ActiveFilter_Changed);
                // Runs in addition to gridViewHelpDesk_MouseDown from the designer; this one
                // handles the filter button, the other arms the lazy interaction load.
                gridViewHelpDesk.MouseDown += new MouseEventHandler(gridViewChamado_MouseDown);
                

                // With no caller field set, a quick search runs with the combined pending option
                // preselected in cbStatus, so the first list holds open tickets.
                if (aCampoProcurar == null)
                    btnBuscar.PerformClick();

                // Grouping is applied after the data is loaded, and expanding all groups keeps
                // every status group open.
                gridViewHelpDesk.Columns["pStatus"].Group();
                gridViewHelpDesk.ExpandAllGroups();

                // Detaching makes later Show calls on the same shared instance skip this setup and
                // the automatic search.
                this.Shown -= FRM_PesquisaChamado_Shown; // Processa apenas 1 vez este evento.
            }
            catch (Exception err)
            {
                TMP_Mensagens.MensagemErro("Problemas ao mostrar a tela (Form_Show): " + err.Message);
            } 
        }

        /// <summary>
        /// Clicking the grid's filter button reloads from the database. The flag is inverted only
        /// while ActiveFilter_Changed runs, so the query is built with the opposite filter state,
        /// and the view's own flag ends as it was before this handler.
        /// </summary>
        private void gridViewChamado_MouseDown(object sender, MouseEventArgs e)
        {
            CYVIREN.FrameWork.GridControl.GridView view = sender as CYVIREN.FrameWork.GridControl.GridView;
            try
            {
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = view.CalcHitInfo(e.Location);
                if (info.HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.GridFilterButton)
                {
                    gridViewHelpDesk.ActiveFilterEnabled = !gridViewHelpDesk.ActiveFilterEnabled;
                    ActiveFilter_Changed(sender, e);
                    gridViewHelpDesk.ActiveFilterEnabled = !gridViewHelpDesk.ActiveFilterEnabled;
                }
            }
            catch (Exception err)
            {
                TMP_Mensagens.MensagemErro("Problemas ao Habilitar/Desabilitar Filtro: " + err.Message);
            }


        }

        /// <summary>
        /// Any change to the grid filter restarts the search: the text match is cleared, the query
        /// goes back to page 1 and the data is fetched again with the new filter turned into search
        /// groups.
        /// </summary>
        private void ActiveFilter_Changed(object sender, EventArgs e)
        {
            try
            {
                bs.DataSource = null;
                aTextoProcurado = "";
                bllChamado.pDALChamado.pPaginacao.PaginaAtual = 1;

                // With paging temporarily off, ResolvePaginacao shows "Não disponível" and
                // disables navigation while the query runs. SelecionaDados redraws the bar from
                // the real state afterwards.
                bool lUsaPaginacaoTemporaria = bllChamado.pDALChamado.pPaginacao.UsaPaginacao;
                bllChamado.pDALChamado.pPaginacao.UsaPaginacao = false;

                ResolvePaginacao();

                bllChamado.pDALChamado.pPaginacao.UsaPaginacao = lUsaPaginacaoTemporaria;

                if (!SelecionaDados())
                    throw new Exception("Problemas ao selecionar dados do banco ao filtrar por está coluna.");

                // Restarting the timer lets timer1_Tick force the bar manager to initialize once
                // this form is active again.
                timerPesquisar.Start();
            }
            catch (Exception Err)
            {
                TMP_Mensagens.MensagemErro(Err.Message);
            }
        }

        /// <summary>
        /// Central load routine: it fills the Id slot and assembles the search groups, resolves the
        /// client once, queries the business layer into bs and redraws the paging bar. It returns
        /// false after showing an error message; callers only test the result and never retry.
        /// </summary>
        private bool SelecionaDados()
        {
            FRM_MensagemAguarde oMensagem = new FRM_MensagemAguarde();

            try
            {
                oMensagem.MostraTela();

                // The last slot of each parallel array is rewritten on every call, so the Id
                // always matches aTextoProcurado exactly, whatever mode the constructor placed
                // there.
                aFiltroCampoProcurar.SetValue("Id", aFiltroCampoProcurar.Length - 1);
                aFiltroValorProcurar.SetValue(aTextoProcurado, aFiltroValorProcurar.Length - 1);
                aFiltroModoDeBusca.SetValue(ModoBusca.IGUAL, aFiltroModoDeBusca.Length - 1);

                // Built from the four parallel arrays, which must have matching lengths.
                GrupoBusca lGrupoBuscaProcurar = new GrupoBusca_E(aFiltroCampoProcurar, aFiltroModoDeBusca, aFiltroTipoDeBusca, aFiltroValorProcurar);
                // Converts the grid's active filter criteria into search groups, so grid filters
                // and the quick-search status or date filters are applied by the database query.
                List<GrupoBusca> lGrupoBuscaFiltros = PredicadoDinamico.DevolveGrupoBuscaFiltrosGridDevExpress(gridViewHelpDesk, oChamado);

                // Sized for the text group, the client group and each grid filter. For example,
                // three filter groups give lQtdeGrupoBusca 4 and an array of 5: slot 0 text, slot
                // 1 client, slots 2 to 4 filters. With no filters the array has 2 slots.
                int lQtdeGrupoBusca = 1;
                if (lGrupoBuscaFiltros != null) lQtdeGrupoBusca += lGrupoBuscaFiltros.Count();

                aGruposDeBusca = new GrupoBusca[lQtdeGrupoBusca + 1];

                //Criado para buscar somente os registros com o ID do cliente corrente.
                if ((!aIdCliente.HasValue) || (aIdCliente == -1) || (aIdCliente == -2))
                {
                    // Asked only while the cached value is missing or a sentinel; once a real id
                    // is stored, later loads reuse it without another call.
                    aIdCliente = bllChamado.SelecionaIDCliente();
                    if (!bllChamado.pErro.Equals(""))
                        throw new Exception(bllChamado.pErro);

                    if ((!aIdCliente.HasValue) || (aIdCliente == -1))
                        throw new Exception("ID de Cliente não identificado.");

                    // -2 marks a machine not allowed to manage tickets: the wait screen is closed,
                    // the user is told, and the form is closed.
                    if (aIdCliente == -2)
                    {
                        oMensagem.FinalizaTela();

                        TMP_Mensagens.MensagemInformacao("Equipamento não autorizado a gerenciar chamados.");
                        this.Close();
                    }
                }

                // Restricts every query to the resolved client; the type array holds one
                // default-valued element to match the single field.
                GrupoBusca ClienteProcurar = new GrupoBusca_E(new string[] { "IdCliente" },
                                                              new ModoBusca[] { ModoBusca.IGUAL },
                                                              new TipoBusca[1],
                                                              new object[] { aIdCliente });
                
                aGruposDeBusca.SetValue(lGrupoBuscaProcurar, 0);
                aGruposDeBusca.SetValue(ClienteProcurar, 1);

                // The length exceeds 2 only when lGrupoBuscaFiltros is non-null and has items, so
                // the loop never reads a null list.
                if (aGruposDeBusca.Count() > 2)
                    for (int i = 0; i < lGrupoBuscaFiltros.Count(); i++)
                        aGruposDeBusca.SetValue(lGrupoBuscaFiltros[i], i + 2);

                // The empty list only supplies its runtime type, telling the business layer which
                // collection to build. The cast then requires the returned object to be a
                // BindingList<ENT_HelpDesk>.
                BindingList<ENT_HelpDesk> lListaChamados = new BindingList<ENT_HelpDesk>();
                bs.DataSource = (BindingList<ENT_HelpDesk>)bllChamado.SelecionaDados(aGruposDeBusca, aTemplateUsado == null ? oChamado : aTemplateUsado, lListaChamados.GetType());

                if (!bllChamado.pErro.Equals(""))
                    throw new Exception(bllChamado.pErro);

                // Puts the focus on the first row of the new result.
                bs.Position = 0;

                aOldTextoProcurado = aTextoProcurado;

                // Records whether this text produced rows: a hit updates
                // aUltimoTextoProcuradoEncontrado and clears the miss marker, and a miss records
                // the text in aTextoProcuradoNaoEncontrado.
                if (((BindingList<ENT_HelpDesk>)bs.DataSource).Count != 0)
                {
                    aUltimoTextoProcuradoEncontrado = aTextoProcurado;
                    aTextoProcuradoNaoEncontrado = "";
                }
                else aTextoProcuradoNaoEncontrado = aTextoProcurado;

                AutoComplementar();

                // The bar is redrawn after the query so the page count reflects what the data
                // layer computed for this search.
                if (!ResolvePaginacao())
                    return false;

                return true;
            }
            catch (Exception Err)
            {
                oMensagem.FinalizaTela();

                TMP_Mensagens.MensagemErro("Problemas ao selecionar os dados: " + Err.Message);
                return false;
            }
            finally
            {
                // Runs on both paths, so the wait screen is closed even after the catch already
                // closed it. Focus returns to this form and the toolbar timer restarts.
                oMensagem.FinalizaTela();
                this.Activate();
                timerPesquisar.Start();
            }
        }

        private void AutoComplementar()
        {
        }

        /// <summary>
        /// Redraws the page label and enables navigation from the shared paging state. For example,
        /// page 1 of 3 disables first and previous and enables next and last, while page 3 of 3
        /// does the reverse. It returns false only when an exception occurs.
        /// </summary>
        private bool ResolvePaginacao()
        {
            try
            {
                if (bllChamado.pDALChamado.pPaginacao.UsaPaginacao)
                {
                    lblPagina.Caption = "Página " + bllChamado.pDALChamado.pPaginacao.PaginaAtual.ToString() + " de " + bllChamado.pDALChamado.pPaginacao.TotalPaginas.ToString();

                    btnAnterior.Enabled = !(bllChamado.pDALChamado.pPaginacao.PaginaAtual == 1);
                    btnPrimeiro.Enabled = btnAnterior.Enabled;

                    btnProximo.Enabled = !(bllChamado.pDALChamado.pPaginacao.PaginaAtual == bllChamado.pDALChamado.pPaginacao.TotalPaginas);
                    btnUltimo.Enabled = btnProximo.Enabled;
                    txtRegistrosporPagina.Enabled = true;
                }
                else
                {
                    // With paging off, the label says it is unavailable and all navigation plus
                    // the page-size editor are disabled.
                    lblPagina.Caption = "Não disponível";

                    btnAnterior.Enabled = false;
                    btnPrimeiro.Enabled = false;

                    btnProximo.Enabled = false;
                    btnUltimo.Enabled = false;
                    txtRegistrosporPagina.Enabled = false;
                }

                return true;
            }
            catch (Exception err)
            {
                TMP_Mensagens.MensagemErro("Problemas ao setar a paginação: " + err.Message);
                return false;
            }
        }

        #endregion

        #region EVENTOS

        /// <summary>
        /// Redraws the paging bar as unavailable whenever bs gets a new source, but only after a
        /// register window has been opened and has a caption. The flag is then restored from the
        /// checkbox value, not from the paging object; the cast requires that value to be a bool.
        /// </summary>
        private void bs_DataSourceChanged(object sender, EventArgs e)
        {
            if (frmCadastroChamados != null)
            {
                if (!frmCadastroChamados.Text.Equals(""))
                {
                    bool lUsaPaginacaoTemporaria = (Boolean)cbUsaPaginacao.EditValue;

                    try
                    {
                        bllChamado.pDALChamado.pPaginacao.UsaPaginacao = false;

                        ResolvePaginacao();
                    }
                    finally
                    {
                        bllChamado.pDALChamado.pPaginacao.UsaPaginacao = lUsaPaginacaoTemporaria;
                    }
                }
            }
        }
        /// <summary>
        /// Moves the data layer to the first page, then reloads; pErro is checked first so a failed
        /// move does not reload.
        /// </summary>
        private void btnPrimeiro_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                bllChamado.SetaPrimeiraPagina();
                if (!bllChamado.pErro.Equals(""))
                    throw new Exception(bllChamado.pErro);

                bs.DataSource = null;
                if (!SelecionaDados())
                    return;
            }
            catch (Exception err)
            {
                TMP_Mensagens.MensagemErro("Problemas ao setar primeira página: " + err.Message);
            }
        }

        /// <summary>
        /// Moves to the last page computed by the data layer, then reloads the grid.
        /// </summary>
        private void btnUltimo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                bllChamado.SetaUltimaPagina();

                if (!bllChamado.pErro.Equals(""))
                    throw new Exception(bllChamado.pErro);

                bs.DataSource = null;
                if (!SelecionaDados())
                    return;
            }
            catch (Exception err)
            {
                TMP_Mensagens.MensagemErro("Problemas ao setar última página: " + err.Message);
            }
        }

        /// <summary>
        /// Moves back one page; the button is disabled on page 1 by ResolvePaginacao, which also
        /// guards the keyboard paths that click it.
        /// </summary>
        private void btnAnterior_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                bllChamado.SetaPaginaAnterior();
                if (!bllChamado.pErro.Equals(""))
                    throw new Exception(bllChamado.pErro);

                bs.DataSource = null;
                if (!SelecionaDados())
                    return;
            }
            catch (Exception err)
            {
                TMP_Mensagens.MensagemErro("Problemas ao setar página anterior: " + err.Message);
            }
        }

        /// <summary>
        /// Moves forward one page; the keyboard handlers click this only while it is enabled, that
        /// is, when the current page is not the last.
        /// </summary>
        private void btnProximo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                bllChamado.SetaPaginaProxima();

                if (!bllChamado.pErro.Equals(""))
                    throw new Exception(bllChamado.pErro);

                bs.DataSource = null;
                if (!SelecionaDados())
                    return;
            }
            catch (Exception err)
            {
                TMP_Mensagens.MensagemErro("Problemas ao setar próxima página: " + err.Message);
            }
        }

        /// <summary>
        /// Wired to the close-ticket button. It closes the focused ticket after confirmation:
        /// status FECHADO, a server-dated client interaction and a save through Alterar. On failure
        /// the row's object is restored from a clone taken before any change.
        /// </summary>
        private void btnApagar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (gridViewHelpDesk.GetFocusedRow() == null)
            {
                TMP_Mensagens.MensagemInformacao("Selecione um chamado para ser finalizado.");
                return;
            }

            if (TMP_Mensagens.MensagemPergunta("Tem certeza de que deseja fechar o chamado selecionado?", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1) == DialogResult.No)
                return;
            
            FRM_MensagemAguarde oMensagem = new FRM_MensagemAguarde();
            
            oChamado = (ENT_HelpDesk)gridViewHelpDesk.GetFocusedRow();
            // The clone is taken before any field changes, so RetornaClone can roll the grid's
            // object back if the save fails.
            ENT_HelpDesk ObjetoOld = (ENT_HelpDesk)oChamado.Clone();

            try
            {
                oMensagem.MostraTela();

                oChamado.pStatus = Status.FECHADO;
                // The list is cleared before the closing note is added, so Alterar receives
                // exactly one interaction: the closing message.
                oChamado.pListaChamados.Clear();
                // The database server's clock supplies the date, so the closing date does not
                // depend on the client machine's clock.
                oChamado.pData = FuncoesData.PegaDataServidor(bllChamado.pStringConexao);
                oChamado.pListaChamados.Add(new ENT_Chamado(oChamado.pId, "Chamado Fechado pelo Cliente.", "Cliente", Tipo.CLIENTE, oChamado.pData));

                bllChamado.Alterar(oChamado);

                if (!bllChamado.pErro.Equals(""))
                    throw new Exception(bllChamado.pErro);

                oMensagem.FinalizaTela();

                TMP_Mensagens.MensagemInformacao("Chamado fechado com sucesso.");                
            }
            catch (Exception Err)
            {
                oMensagem.FinalizaTela();

                TMP_Mensagens.MensagemErro(Err.Message);
                try
                {
                    // Restores the in-memory object so the grid does not show a closed status that
                    // was never saved; a failure here is reported separately.
                    oChamado.RetornaClone(ObjetoOld); 
                }
                catch (Exception err)
                {
                    oMensagem.FinalizaTela();

                    TMP_Mensagens.MensagemErro("Erro retornando objeto Old: " + err.Message);
                    return;
                }
            }
            finally
            {
                oMensagem.FinalizaTela();
                this.Activate();
            }
        }

        /// <summary>
        /// Prints the grid. Yes prints the current page, No reloads all pages with paging off,
        /// prints, then restores paging and reloads, and Cancel aborts. A second question decides
        /// whether interaction details are fetched, expanded and printed.
        /// </summary>
        private void btnImprimir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            // Nothing is printed and no question is asked when the grid has no rows.
            if (bs.Count == 0)
                return;
            try
            {
                DialogResult lResposta = TMP_Mensagens.MensagemPergunta("Responda <SIM> para imprimir a página atual ou <NÃO> para imprimir todas as páginas.\nPara abortar a impressão, pressione <CANCELAR>."
                                                        , MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button1);

                if (lResposta == DialogResult.Cancel)
                    return;

                DialogResult lImprimirInteracoes = TMP_Mensagens.MensagemPergunta("Deseja imprimir o relatório com as interações detalhadas?", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);
                if (lImprimirInteracoes == DialogResult.Yes)
                {
                    GrupoBusca lGrupoBuscaProcurarChamados;

                    // Walks every row handle; handles for which GetRow returns null, such as group
                    // rows, are skipped.
                    for (int i = 0; i < gridViewHelpDesk.RowCount; i++)
                    {
                        if (gridViewHelpDesk.GetRow(i) == null)
                            continue;

                        // Interactions are fetched only for tickets whose list is still empty,
                        // reusing lists already loaded by the lazy expand in
                        // gridViewHelpDesk_Layout.
                        if ((((ENT_HelpDesk)gridViewHelpDesk.GetRow(i)).pListaChamados == null) || (((ENT_HelpDesk)gridViewHelpDesk.GetRow(i)).pListaChamados.Count == 0))
                        {
                            lGrupoBuscaProcurarChamados = new GrupoBusca_E(new string[] { "IdHelpDesk" },
                                                                  new ModoBusca[] { ModoBusca.IGUAL },
                                                                  new TipoBusca[1],
                                                                  new object[] { ((ENT_HelpDesk)(gridViewHelpDesk.GetRow(i))).pId });

                            //Executa o Select Com o Grupo e pega o clone do ítem no list.                            
                            ((ENT_HelpDesk)(gridViewHelpDesk.GetRow(i))).pListaChamados = ((BindingList<ENT_Chamado>)bllChamado.SelecionaDados_Interacao(new GrupoBusca[] { lGrupoBuscaProcurarChamados }, new ENT_Chamado(), ((ENT_HelpDesk)(gridViewHelpDesk.GetRow(i))).pListaChamados.GetType()));
                            if (!bllChamado.pErro.Equals(""))
                                throw new Exception(bllChamado.pErro);
                        }
                       
                        
                        gridViewHelpDesk.ExpandMasterRow(i);
                    }

                    // Tells the printer to include the expanded detail rows; the No branch turns
                    // this off so details are left out.
                    gridViewHelpDesk.OptionsPrint.ExpandAllDetails = true;
                }
                else
                {
                    for (int i = 0; i < gridViewHelpDesk.RowCount; i++)
                    {
                        if (gridViewHelpDesk.GetRow(i) == null)
                            continue;

                        gridViewHelpDesk.CollapseMasterRow(i);
                    }

                    gridViewHelpDesk.OptionsPrint.ExpandAllDetails = false;
                }
                 
                oImpressao.pTitulo = "RELATÓRIO DE CHAMADOS";
                oImpressao.pFonteTitulo = new Font("Times New Roman", 18, FontStyle.Underline);
                oImpressao.pURL = "Desenvolvido por CYVIREN Brasil";
                oImpressao.pPaisagem = true;

                if (lResposta == DialogResult.Yes)
                    oImpressao.Imprimir(grid);
                else
                {
                    // The paging flag is saved so the view can return to the user's paged state
                    // after printing every record.
                    bool TemporarioPaginacao = bllChamado.pDALChamado.pPaginacao.UsaPaginacao;

                    bs.DataSource = null;

                    //Desativa a paginação
                    bllChamado.pDALChamado.pPaginacao.UsaPaginacao = false;

                    SelecionaDados();

                    oImpressao.Imprimir(grid);

                    //Reativa a paginação
                    bllChamado.pDALChamado.pPaginacao.UsaPaginacao = TemporarioPaginacao;

                    bs.DataSource = null;

                    SelecionaDados();
                }
            }
            catch (Exception Err)
            {
                TMP_Mensagens.MensagemErro("Problemas ao imprimir relatório: " + Err.Message);
            }
        }

        /// <summary>
        /// Opens the register form for a new ticket bound to the current client. It returns
        /// silently while the client id is still unresolved, that is, before any successful load.
        /// </summary>
        private void btnIncluir_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if ((aIdCliente == null) || (aIdCliente == -1))
                return;

            FRM_MensagemAguarde oMensagem = new FRM_MensagemAguarde();
            // This local shadows the oChamado field, so the template entity used by queries is
            // left untouched.
            ENT_HelpDesk oChamado = new ENT_HelpDesk();

            oChamado.pIdCliente = aIdCliente;

            // Obtém o nome fantasia e manda para o chamado.
            if (String.IsNullOrEmpty(aPes_FantasiaCliente))
            {
                EditSQL lSQLCliente = new EditSQL(StringConexao);
                aPes_FantasiaCliente = lSQLCliente.Busca("Pes_Fantasia", "tblCliente", "Pes_Codigo", aIdCliente.ToString());
            }

            oChamado.pCliente = aPes_FantasiaCliente;
            // ---------------------------------------------------------------------------------------
            
            oChamado.pStatus = Status.PENDENTE_PHSBRASIL;

            // The register form is obtained through its own Instancia and receives bs, whereas the
            // reply path passes null.
            frmCadastroChamados = FRM_CadastroChamado.Instancia(oChamado, bs, StringConexao);

            try
            {
                oMensagem.MostraTela();
                
                // Show is modeless, so the finally block runs right after the window opens, not
                // after the user finishes.
                frmCadastroChamados.Show();
            }
            catch (Exception Err)
            {
                oMensagem.FinalizaTela();

                TMP_Mensagens.MensagemErro("Problemas ao incluir novo registro: " + Err.Message);
                return;
            }
            finally
            {
                oMensagem.FinalizaTela();
                
                timerPesquisar.Start();
            }
        }

        /// <summary>
        /// Opens the register form for the focused ticket so the client can add an interaction. The
        /// form receives the grid's own row object and this form as owner, so it stays above this
        /// window.
        /// </summary>
        private void btnAlterar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
           
            if (gridViewHelpDesk.GetFocusedRow() == null)
            {
                TMP_Mensagens.MensagemInformacao("Não existe registro selecionado para executar essa operação.");
                return;
            }

            ENT_HelpDesk lVerificaSolicitante = (ENT_HelpDesk)gridViewHelpDesk.GetFocusedRow();
            
            FRM_MensagemAguarde oMensagem = new FRM_MensagemAguarde();

            frmCadastroChamados = FRM_CadastroChamado.Instancia(lVerificaSolicitante, null, StringConexao);
            
            try
            {
                oMensagem.MostraTela();

                frmCadastroChamados.Owner = this;
                frmCadastroChamados.Show();
            }
            catch (Exception Err)
            {
                oMensagem.FinalizaTela();

                TMP_Mensagens.MensagemErro("Problemas ao alterar registro: " + Err.Message);
                return;
            }
            finally
            {
                oMensagem.FinalizaTela();

                timerPesquisar.Start();
            }
        }

        /// <summary>
        /// At the grid's edges the arrow keys cross pages. Up on the first row loads the previous
        /// page and moves to its last row, and Down on the last row does the reverse. In returning
        /// mode Enter collects the selected rows and closes the form if any were selected.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            Keys key = (Keys)(int)msg.WParam & Keys.KeyCode;

            if (ActiveControl == grid)
            {
                if (keyData == Keys.Up)
                    if (gridViewHelpDesk.IsFirstRow)
                        if (btnAnterior.Enabled)
                        {
                            btnAnterior.PerformClick();
                            gridViewHelpDesk.MoveLast();
                            return true;
                        }

                if (keyData == Keys.Down)
                    if (gridViewHelpDesk.IsLastRow)
                        if (btnProximo.Enabled)
                        {
                            btnProximo.PerformClick();
                            gridViewHelpDesk.MoveFirst();
                            return true;
                        }
            }

            if (keyData == Keys.Return)
                if (aDevolveObjeto)
                {
                    // If collecting the rows fails, false is returned without base processing, so
                    // the key goes no further through this path.
                    if (!CarregaObjetosSelecionados()) //Chove o botão OK quando pressiona enter na grid
                        return false;

                    if (pListaObjetosSelecionados.Count > 0)
                    {
                        this.Close();
                        return false;
                    }
                }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Keyboard handling for the search box. The search handler is detached while keys move the
        /// grid or change pages, so navigation does not start a text query, and is re-attached at
        /// the end. A fresh delegate is enough to detach it, because delegates compare equal by
        /// target and method.
        /// </summary>
        private void repositoriotxtPesquisa_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                DevExpress.XtraEditors.TextEdit lEdit = sender as DevExpress.XtraEditors.TextEdit;

                if (lEdit != null)
                {
                    lEdit.EditValueChanged -= new EventHandler(repositoriotxtPesquisa_EditValueChanged);

                    // Down past the last row loads the next page and jumps to its first row;
                    // otherwise it only moves the focus down one row.
                    if (e.KeyData == Keys.Down)
                    {
                        if (gridViewHelpDesk.IsLastRow)
                        {
                            if (btnProximo.Enabled)
                            {
                                btnProximo.PerformClick();
                                gridViewHelpDesk.MoveFirst();
                            }
                        }
                        else gridViewHelpDesk.MoveNext();
                    }

                    if (e.KeyData == Keys.Up)
                    {
                        if (gridViewHelpDesk.IsFirstRow)
                        {
                            if (btnAnterior.Enabled)
                            {
                                btnAnterior.PerformClick();
                                gridViewHelpDesk.MoveLast();
                            }
                        }
                        else gridViewHelpDesk.MovePrev();
                    }


                    if (e.KeyData == Keys.PageUp)
                        if (btnAnterior.Enabled)
                            btnAnterior.PerformClick();

                    if (e.KeyData == Keys.PageDown)
                        if (btnProximo.Enabled)
                            btnProximo.PerformClick();

                    // After row navigation the caret is moved to the end of the search text.
                    if ((e.KeyData == Keys.Down) || (e.KeyData == Keys.Up))
                        SendKeys.Send("{END}");

                    // Handles keys pressed while part of the text is selected. Space and Backspace
                    // set the skip flag so the resulting edit does not query. Space undoes the
                    // edit and puts the caret at the end, Backspace sends one more backspace, and
                    // Delete clears the grid's source.
                    if ((e.KeyData == Keys.Space) || (e.KeyData == Keys.Back) || (e.KeyData == Keys.Delete))  //Permite usar de resusurso desse control  
                    {
                        if (lEdit.SelectedText != "")
                        {
                            if (e.KeyData != Keys.Delete)
                                aTeclouEspacoparaAutoComplementar = true;

                            if (e.KeyData == Keys.Space)
                                lEdit.BeginInvoke(new MethodInvoker(delegate
                                {
                                    lEdit.DeselectAll();
                                    lEdit.Undo();
                                    lEdit.SelectionLength = lEdit.Text.Length;
                                    lEdit.SelectionStart = lEdit.Text.Length;
                                }));
                            else
                                if (e.KeyData == Keys.Back)
                                    SendKeys.Send("{BACKSPACE}");
                                else
                                    if (e.KeyData == Keys.Delete)
                                        bs.DataSource = null;

                            lEdit.Refresh();
                        }
                    }

                    lEdit.EditValueChanged += new EventHandler(repositoriotxtPesquisa_EditValueChanged);
                }
            }
            catch (Exception Err)
            {
                TMP_Mensagens.MensagemErro("Problemas na navegação com foco no txtPesquisa: " + Err.Message);
                return;
            }
        }

        /// <summary>
        /// Turns KeyPreview back on after every key handled by the grid, so form-level key handling
        /// stays active.
        /// </summary>
        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

            }
            finally
            {
                this.KeyPreview = true;
            }
        }

        /// <summary>
        /// Acts only while this form, or its MDI parent when it has one, is the active form. It
        /// forces the bar manager to initialize and then stops, so each Start gives at most one run
        /// after the form is focused.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (MdiParent != null)
            {
                if (!(Form.ActiveForm == MdiParent))
                    return;
            }
            else
                if (!(Form.ActiveForm == this))
                    return;

            try
            {
                barManager.ForceInitialize();
            }
            finally
            {
                timerPesquisar.Stop();
            }
        }

        /// <summary>
        /// Runs one reload per tick and always stops the timer in finally, even when the load
        /// fails.
        /// </summary>
        private void TimerBuscaRemota_Tick(object sender, EventArgs e)
        {
            try
            {
                if (!SelecionaDados())
                    return;
            }
            catch (Exception Err)
            {
                TMP_Mensagens.MensagemErro("Problemas ao pesquisar por timer remoto: " + Err.Message);
                return;
            }
            finally
            {
                TimerBuscaRemota.Stop();
            }
        }

        /// <summary>
        /// Each text change in the search box starts a query on Id. It is skipped once after a
        /// flagged Space or Backspace, and an empty text returns without querying, so clearing the
        /// box keeps the current rows.
        /// </summary>
        private void repositoriotxtPesquisa_EditValueChanged(object sender, EventArgs e)
        {
            if (aTeclouEspacoparaAutoComplementar)
            {
                aTeclouEspacoparaAutoComplementar = false;
                return;
            }


            DevExpress.XtraEditors.TextEdit lEdit = (DevExpress.XtraEditors.TextEdit)sender;

            if (lEdit.EditValue.ToString() == "")
                return;

            try
            {
                // The previous text is saved before the new one replaces it.
                aOldTextoProcurado = aTextoProcurado;
                aTextoProcurado = lEdit.EditValue.ToString();

                if (!SelecionaDados())
                    return;
            }
            catch (Exception Err)
            {
                TMP_Mensagens.MensagemErro("Problemas ao captar tecla digitada no pesquisar: " + Err.Message);
            }

        }

        /// <summary>
        /// Applies a new page size and returns to page 1, reloading only when paging is on. If the
        /// unboxing cast to int fails, the error is shown and the previous size is written back,
        /// which raises this handler again with a valid int.
        /// </summary>
        private void txtRegistrosporPagina_EditValueChanged(object sender, EventArgs e)
        {
            int lTemporario = bllChamado.pDALChamado.pPaginacao.TotalRegistrosPorPagina;

            try
            {
                bllChamado.pDALChamado.pPaginacao.TotalRegistrosPorPagina = (int)txtRegistrosporPagina.EditValue;
                bllChamado.pDALChamado.pPaginacao.PaginaAtual = 1;

                if (bllChamado.pDALChamado.pPaginacao.UsaPaginacao)
                {
                    bs.DataSource = null;
                    SelecionaDados();
                }
            }
            catch (Exception Err)
            {
                TMP_Mensagens.MensagemErro("Problemas ao gerenciar número de registros por página: " + Err.Message);
                txtRegistrosporPagina.EditValue = lTemporario;
            }
        }

        /// <summary>
        /// Applies the paging switch before the checkbox commits it and reloads from page 1. If an
        /// exception occurs, e.Cancel keeps the checkbox at its old value; the page-size editor is
        /// enabled only when paging ends up on.
        /// </summary>
        private void repositorioUsaPaginacao_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            try
            {
                bllChamado.pDALChamado.pPaginacao.UsaPaginacao = (Boolean)e.NewValue;
                bllChamado.pDALChamado.pPaginacao.PaginaAtual = 1;

                bs.DataSource = null;

                if (!SelecionaDados())
                    return;

                txtRegistrosporPagina.Enabled = (Boolean)e.NewValue;
            }
            catch (Exception Err)
            {
                TMP_Mensagens.MensagemErro("Problemas ao habilitar/desabilitar paginação: " + Err.Message);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Replaces the returned list with the rows currently selected in the master view; it
        /// returns false and shows a message if any cast or lookup throws.
        /// </summary>
        private bool CarregaObjetosSelecionados()
        {
            try
            {
                aListaObjetosSelecionados.Clear();

                foreach (int Index in gridViewHelpDesk.GetSelectedRows())
                    aListaObjetosSelecionados.Add((ENT_HelpDesk)gridViewHelpDesk.GetRow(Index));

                return true;
            }
            catch (Exception err)
            {
                TMP_Mensagens.MensagemErro("Problemas ao carregar objetos selecionados: " + err.Message);
                return false;
            }
        }

        /// <summary>
        /// The register window is closed together with this one so it does not outlive the search
        /// form.
        /// </summary>
        private void FRM_PesquisaChamado_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (frmCadastroChamados != null)
                frmCadastroChamados.Close();
        }

        /// <summary>
        /// Minimizing this form minimizes the register window with it.
        /// </summary>
        private void FRM_PesquisaChamado_StyleChanged(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                // The field is null until a ticket is opened or created.
                if (frmCadastroChamados != null)
                    frmCadastroChamados.WindowState = FormWindowState.Minimized;
            }
        }

        /// <summary>
        /// Entering this form restores a minimized register window to normal size.
        /// </summary>
        private void FRM_PesquisaChamado_Enter(object sender, EventArgs e)
        {
            if (frmCadastroChamados != null)
            {
                if (frmCadastroChamados.WindowState == FormWindowState.Minimized)
                {
                    frmCadastroChamados.WindowState = FormWindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Shared by the sort lookup and the search-mode combo: either change restarts at page 1,
        /// shows the bar as unavailable while loading and then reloads.
        /// </summary>
        private void repositorioLookUpOrdenacao_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                bs.DataSource = null;
                
                bllChamado.pDALChamado.pPaginacao.PaginaAtual = 1;

                bool lTemporario = bllChamado.pDALChamado.pPaginacao.UsaPaginacao;
                
                bllChamado.pDALChamado.pPaginacao.UsaPaginacao = false;

                ResolvePaginacao();

                bllChamado.pDALChamado.pPaginacao.UsaPaginacao = lTemporario;

                if (!SelecionaDados())
                    return;

                timerPesquisar.Start();
            }
            catch (Exception Err)
            {
                TMP_Mensagens.MensagemErro("Problemas ao reiniciar pesquisa ao trocar ordenação: " + Err.Message);
            }
        }

        /// <summary>
        /// Reloads the grid with the Layout handler detached, so the lazy interaction load cannot
        /// fire during the rebind. The handler is re-attached in finally even when the load fails.
        /// </summary>
        private void Atualizar()
        {
            try
            {
                gridViewHelpDesk.Layout -= new EventHandler(this.gridViewHelpDesk_Layout);

                bs.DataSource = null;

                if (!SelecionaDados())
                    return;

            }
            catch (Exception Err)
            {
                TMP_Mensagens.MensagemErro("Problemas ao atualizar informações da tela: " + Err.Message);
                return;
            }
            finally
            {
                gridViewHelpDesk.Layout += new EventHandler(this.gridViewHelpDesk_Layout);
            }
        }

        /// <summary>
        /// Reloads when a column is dropped on the group panel. InGroupPanel is read by name
        /// through reflection; if the property is missing, the resulting exception is shown as a
        /// message.
        /// </summary>
        private void gridViewChamado_DragObjectDrop(object sender, DevExpress.XtraGrid.Views.Base.DragObjectDropEventArgs e)
        {
            try
            {
                bool _inGroupPanel = (bool)e.DropInfo.GetType().GetProperty("InGroupPanel").GetValue(e.DropInfo, null);

                if (_inGroupPanel)
                {
                    Atualizar();
                }
            }
            catch (Exception err)
            {
                TMP_Mensagens.MensagemErro("Problemas em atualizar informações da tela ao agrupar coluna: " + err.Message);
            }
        }
        /// <summary>
        /// Lazily loads a ticket's interactions. It acts only after a row click armed Abrir and
        /// only when the focused ticket's list is empty: it collapses the row, fetches the
        /// interactions by IdHelpDesk and expands the row again.
        /// </summary>
        private void gridViewHelpDesk_Layout(object sender, EventArgs e)
        {
            if (((BindingSource)gridViewHelpDesk.DataSource).Count == 0) return;

            if (gridViewHelpDesk.GetFocusedRow() == null) return;

            if (((ENT_HelpDesk)gridViewHelpDesk.GetFocusedRow()).pListaChamados.Count == 0 && Abrir)
            {
                // Cleared before any work, so further Layout events from the collapse and expand
                // below do not repeat the fetch.
                Abrir = false;

                FRM_MensagemAguarde oMensagem = new FRM_MensagemAguarde();

                try
                {
                    oMensagem.MostraTela();

                    // The focused data-source index is converted back to a row handle, because
                    // expand and collapse take handles, which differ from data indexes when rows
                    // are grouped.
                    gridViewHelpDesk.CollapseMasterRow(gridViewHelpDesk.GetRowHandle(gridViewHelpDesk.GetFocusedDataSourceRowIndex()));

                    GrupoBusca lGrupoBuscaProcurarChamados = new GrupoBusca_E(new string[] { "IdHelpDesk" },
                                                                  new ModoBusca[] { ModoBusca.IGUAL },
                                                                  new TipoBusca[1],
                                                                  new object[] { ((ENT_HelpDesk)(gridViewHelpDesk.GetFocusedRow())).pId });

                    //Executa o Select Com o Grupo e pega o clone do item no list.                            
                    ((ENT_HelpDesk)(gridViewHelpDesk.GetFocusedRow())).pListaChamados = ((BindingList<ENT_Chamado>)bllChamado.SelecionaDados_Interacao(new GrupoBusca[] { lGrupoBuscaProcurarChamados }, new ENT_Chamado(), ((ENT_HelpDesk)(gridViewHelpDesk.GetFocusedRow())).pListaChamados.GetType()));
                    if (!bllChamado.pErro.Equals(""))
                        throw new Exception(bllChamado.pErro);

                    gridViewHelpDesk.ExpandMasterRow(gridViewHelpDesk.GetRowHandle(gridViewHelpDesk.GetFocusedDataSourceRowIndex()));
                }
                catch (Exception Err)
                {
                    oMensagem.FinalizaTela();
                    TMP_Mensagens.MensagemErro("Problemas ao selecionar os dados do endereço ao clicar na lupa: " + Err.Message);
                    return;
                }
                finally
                {
                    oMensagem.FinalizaTela();

                    this.Activate();

                }
            }
        }

        /// <summary>
        /// A click inside a row arms Abrir; clicks on headers, group rows or empty space leave it
        /// unchanged.
        /// </summary>
        private void gridViewHelpDesk_MouseDown(object sender, MouseEventArgs e)
        {
            CYVIREN.FrameWork.GridControl.GridView view = sender as CYVIREN.FrameWork.GridControl.GridView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = view.CalcHitInfo(e.Location);

            if (info.InRow)
            {
                Abrir = true;
            }
        }

        /// <summary>
        /// Quick search. Status is used only when no date and no ID are given, a date wins over the
        /// ID and clears it, and an ID alone becomes the exact Id match. A status or date is set as
        /// the grid filter string, which SelecionaDados turns into search groups.
        /// </summary>
        private void btnBuscar_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Detached so clearing and setting the filter here do not each trigger
                // ActiveFilter_Changed; finally re-attaches it.
                this.gridViewHelpDesk.ActiveFilter.Changed -= new EventHandler(this.ActiveFilter_Changed);
                // The user's previous grid criteria are saved so they can be restored after an ID
                // search or when nothing was searched.
                DevExpress.Data.Filtering.CriteriaOperator FiltrosNaoPersistentes = gridViewHelpDesk.ActiveFilterCriteria;
                this.gridViewHelpDesk.ActiveFilter.Clear();

                aTextoProcurado = "";
                bllChamado.pDALChamado.pPaginacao.PaginaAtual = 1;

                bool lUsaPaginacaoTemporaria = bllChamado.pDALChamado.pPaginacao.UsaPaginacao;
                bllChamado.pDALChamado.pPaginacao.UsaPaginacao = false;

                ResolvePaginacao();

                bllChamado.pDALChamado.pPaginacao.UsaPaginacao = lUsaPaginacaoTemporaria;

                bool ExecutaPesquisa = false;
                string FiltroRapido;


                if ((cbStatus.EditValue != null) && (!cbStatus.EditValue.Equals("")) && (deDataAbertura.EditValue == null) && ((txtID.EditValue == null) || (txtID.EditValue.Equals(""))))
                {
                    FiltroRapido = "pStatus = '" + cbStatus.EditValue.ToString() + "'";
                    // The combined pending option is not a real status, so it expands into an OR
                    // of its two pending statuses.
                    if (cbStatus.EditValue.ToString() == "PENDENTE_PHSBRASIL OU PENDENTE_COM_CLIENTE") FiltroRapido = "pStatus = 'PENDENTE_PHSBRASIL' OR pStatus = 'PENDENTE_COM_CLIENTE'";

                    this.gridViewHelpDesk.ActiveFilterString = FiltroRapido;
                    ExecutaPesquisa = true;
                }
                else
                    if (deDataAbertura.EditValue != null)
                    {
                        txtID.EditValue = null;

                        // Covers the whole chosen day: from date D inclusive to D plus one day
                        // exclusive. The dates are written with ToShortDateString, so their text
                        // follows the current culture's short date format.
                        FiltroRapido = "pDataCriacao >= '" + ((DateTime)deDataAbertura.EditValue).ToShortDateString() + "' And pDataCriacao < '" + ((DateTime)deDataAbertura.EditValue).AddDays(1).ToShortDateString() + "'";
                        this.gridViewHelpDesk.ActiveFilterString = FiltroRapido;
                        ExecutaPesquisa = true;
                    }
                    else if ((txtID.EditValue != null) && (!txtID.EditValue.Equals("")))
                    {
                        // The ID goes through aTextoProcurado into the Id slot that SelecionaDados
                        // sets to IGUAL.
                        aTextoProcurado = txtID.EditValue.ToString();
                        ExecutaPesquisa = true;
                    }

                if (ExecutaPesquisa)
                {
                    bs.DataSource = null;

                    if (!SelecionaDados())
                        throw new Exception("Problemas ao selecionar dados do banco ao realizar busca rápida.");

                    //devolve almentos do filtro rápido para filtro por grid
                    if ((txtID.EditValue != null) && (!txtID.EditValue.Equals("")))
                    {
                        gridViewHelpDesk.ActiveFilterCriteria = FiltrosNaoPersistentes;
                        gridViewHelpDesk.ActiveFilterEnabled = false;
                    }
                }
                else
                    gridViewHelpDesk.ActiveFilterCriteria = FiltrosNaoPersistentes;

            }
            catch (Exception Err)
            {
                TMP_Mensagens.MensagemErro("Problemas ao selecionar os dados de busca rapida: " + Err.Message);
                return;
            }
            finally
            {
                this.gridViewHelpDesk.ActiveFilter.Changed += new EventHandler(this.ActiveFilter_Changed);
            }
        }

        #endregion
    }
}
