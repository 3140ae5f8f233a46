/*
 * Shows ticket-service statistics for one client, or for all clients, over a chosen period as tabs
 * of charts and grids, and can bundle them into a PDF attached to an e-mail. The form is a single
 * shared instance reached through Instancia, and building it wires the data-access objects, reads
 * the connection string and resolves the starting client filter. Atualizar sends the period bounds
 * and aPes_CodigoFiltro to one loader per section. Each loader queries BLL_Chamado, checks pErro,
 * then rebinds a chart Template or a grid DataSource while a wait window is shown. Printing works
 * on the current tab, while the e-mail routine reloads every section per client before assembling
 * the PDF from printable links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using DevExpress.XtraPrintingLinks;
using System.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraCharts;
using DevExpress.XtraPrinting;
using DevExpress.XtraBars;
using System.Drawing.Printing;

using CYVIREN.FrameWork.Biblioteca.Dynamic;
using CYVIREN.FrameWork.Biblioteca.Forms;
using CYVIREN.FrameWork.Biblioteca.Criptografia;
using CYVIREN.FrameWork.Biblioteca;
using CYVIREN.FrameWork.UI.Contato;
using CYVIREN.FrameWork.Grafico;

namespace CYVIREN.Assistente.Chamado
{
    /// <summary>
    /// Built only through the private constructors, and both of them run ConstroiTela, so outside
    /// code obtains the form from Instancia. The form holds no data until Atualizar runs. The
    /// checkbox ceAtualizarTodos and the selected tab together decide which sections a refresh
    /// touches.
    /// </summary>
    public class FRM_Chamados_Resumo : XtraForm
    {
        #region "DECLARAÇÔES"
        /// <summary>
        /// Shared by every loader. Each BLL call leaves its error text in pErro, and callers treat
        /// any value other than the empty string as a failure, rethrowing it so that their own
        /// catch shows the message. Its DAL and connection string are assigned in ConstroiTela
        /// before the first query runs.
        /// </summary>
        private BLL_Chamado bllChamado                      = new BLL_Chamado();
        /// <summary>
        /// Last per-client summary loaded for the Comparative and Proportion charts. Its runtime
        /// type is passed to the BLL as the list type to build, which is why btnAtualizar_Click
        /// recreates it when it is null. The Evolution and Departments loaders declare locals with
        /// this same name, so they never touch this field.
        /// </summary>
        private BindingList<ENT_Chamado_Resumo> oListaChamados = new BindingList<ENT_Chamado_Resumo>();
        /// <summary>
        /// Client list that btnEnviaEmail_Click walks when sending to every client, or when no
        /// client has been matched in the lookup.
        /// </summary>
        private BindingList<ENT_Cliente> ListaClientes      = new BindingList<ENT_Cliente>();
        /// <summary>
        /// Client id passed as the last argument of every BLL query, where null asks for all
        /// clients. ConstroiTela seeds it from the equipment lookup, and leCliente_EditValueChanged
        /// replaces it whenever the lookup changes.
        /// </summary>
        private int? aPes_CodigoFiltro                      = null;
        /// <summary>
        /// Row last matched in the client lookup. It stays null until a row matches. A later text
        /// that matches nothing leaves the previous row here, so the e-mail routine can still send
        /// for that client.
        /// </summary>
        private ENT_Cliente oClienteSelecionado;
        /// <summary>
        /// One print helper shared by every grid print. Before each Imprimir call the title, title
        /// font, footer text and orientation are all reassigned, so a print does not depend on
        /// settings left behind by another tab.
        /// </summary>
        private CYVIREN.FrameWork.ImpressaoPadrao.ImpressaoPadrao oImpressao = new CYVIREN.FrameWork.ImpressaoPadrao.ImpressaoPadrao();
        /// <summary>
        /// Starts empty. The string constructor fills it, and ConstroiTela may replace it with the
        /// value read from App.config before handing it to the BLL objects.
        /// </summary>
        private string StringConexao = string.Empty;
        /// <summary>
        /// Contact data access, used only by BuscaEmails. It is configured through the IBLL_Contato
        /// interface, so its connection string and DAL are set through explicit interface casts.
        /// </summary>
        private BLL_Contato bllContato = new BLL_Contato();
         #endregion

        #region "COMPONENTES DA TELA"
        /// <summary>
        /// Disposed in Dispose when it has been assigned. Disposing the child controls is left to
        /// the base form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.GroupControl gcParametros;
        private System.Windows.Forms.Button btnAtualizar;
        /// <summary>
        /// Client lookup whose change handler sets both the filter and the selected client. It
        /// starts hidden, and the e-mail routine drives it by assigning EditValue.
        /// </summary>
        private DevExpress.XtraEditors.LookUpEdit leCliente;
        private DevExpress.XtraEditors.LabelControl lblCliente;
        private DevExpress.XtraEditors.LabelControl lblPeriodo;
        /// <summary>
        /// Period picker. Its pDataInicial and pDataFinal bound every query and also appear in tab
        /// captions, chart titles and the e-mail body.
        /// </summary>
        private CYVIREN.FrameWork.DateEdit.DateEdit dePeriodos;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Button btnEnviaEmail;
        /// <summary>
        /// The selected page decides which loader Atualizar runs and which chart or grid Imprimir
        /// prints. In the Comparative/Proportion loader it also decides which of the two charts
        /// gets rebuilt.
        /// </summary>
        private DevExpress.XtraTab.XtraTabControl TC_Principal;
        private DevExpress.XtraTab.XtraTabPage TP_GraficoComparativo;
        private DevExpress.XtraTab.XtraTabPage TP_GraficoEvolucao;
        private CYVIREN.FrameWork.Grafico.ChartControl graficoEvolucao;
        private DevExpress.XtraTab.XtraTabPage TP_GraficoProporcao;
        private CYVIREN.FrameWork.Grafico.ChartControl graficoProporcao;
        private DevExpress.XtraTab.XtraTabPage TP_ResumoPrazos;
        private DevExpress.XtraGrid.GridControl grid;
        private CYVIREN.FrameWork.GridControl.GridView gridViewPrazos;
        /// <summary>
        /// When checked, Atualizar reloads every section instead of only the current tab. It starts
        /// hidden, and btnEnviaEmail_Click sets it in code.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit ceAtualizarTodos;
        /// <summary>
        /// When checked, the e-mail routine takes every entry of ListaClientes instead of the
        /// selected client. It starts hidden.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit ceEnviarTodos;
        private DevExpress.XtraTab.XtraTabPage TP_AtividadeCotidiana;
        private DevExpress.XtraGrid.GridControl gridAtividadeCotidiana;
        private CYVIREN.FrameWork.GridControl.GridView gridViewAtividadeCotidiana;
        private DevExpress.XtraTab.XtraTabPage TP_Departamentos;
        private CYVIREN.FrameWork.Grafico.ChartControl graficoComparativo;
        private CYVIREN.FrameWork.Grafico.ChartControl graficoDepartamento;
        private DevExpress.XtraTab.XtraTabPage TP_Backups;
        private DevExpress.XtraGrid.GridControl gridBackup;
        private CYVIREN.FrameWork.GridControl.GridView gridViewBackup;
        private DevExpress.XtraTab.XtraTabPage TP_Checklist;
        private DevExpress.XtraGrid.GridControl gridChecklist;
        private CYVIREN.FrameWork.GridControl.GridView gridviewChecklist;
        private DevExpress.XtraTab.XtraTabPage TP_Orientacoes;
        private DevExpress.XtraGrid.GridControl gridOrientacoes;
        private CYVIREN.FrameWork.GridControl.GridView gridviewOrientacoes;
        #endregion

        //CRIA UMA INSTÂNCIA PARA A CLASSE
        public static FRM_Chamados_Resumo Instancia(string _StringConexao)
        {
            // Single shared instance. The connection string is used only when the form is first
            // created, and later calls ignore a different one until FechaTela clears the instance.
            if (instancia == null)
            {
                // If ConstroiTela throws, this assignment never happens and instancia stays null,
                // so the next call tries to build the form again from scratch.
                instancia = new FRM_Chamados_Resumo(_StringConexao);
            }

            return instancia;
        }

        //FECHA A TELA
        public static void FechaTela()
        {
            // Only drops the static reference. The form itself is neither closed nor disposed
            // here, and the next Instancia call builds a new one.
            instancia = null;
        }

        //CRIA UMA INSTÂNCIA PARA A CLASSE SEM STRING CONEXÃO
        public static FRM_Chamados_Resumo Instancia()
        {
            // Shares the instancia field with the overload that takes a connection string.
            // Whichever overload runs first decides how the form is built, and later calls of
            // either kind return that same form.
            if (instancia == null)
            {
                // With this constructor StringConexao stays empty, so ConstroiTela has to find the
                // connection string in App.config.
                instancia = new FRM_Chamados_Resumo();
            }

            return instancia;
        }

        #region "MÉTODOS"

        /// <summary>
        /// Static, so one form serves every caller of both Instancia overloads until FechaTela sets
        /// the field back to null.
        /// </summary>
        private static FRM_Chamados_Resumo instancia = null;

        // CONSTRUTOR PRIVADO PARA GARANTIR QUE NECESSARIAMENTE A INSTÂNCIA SERÁ UTILIZADA
        private FRM_Chamados_Resumo() 
        {
            // Private, so the form can only be created through Instancia. All setup lives in
            // ConstroiTela, which is shared with the other constructor.
            ConstroiTela();
        }

        //CONSTRUTOR COM STRING CONEXÃO :P
        private FRM_Chamados_Resumo(string _StringConexao)
        {
            // Stored before ConstroiTela runs, because that method reads the field when it wires
            // the BLL objects.
            StringConexao = _StringConexao;
            ConstroiTela();
        }

        //MÈTODOS QUE CONSTROEM A TELA DIGAMOS ASSIM :P
        private void ConstroiTela()
        {
            // Must run first, because the steps below use dePeriodos and TC_Principal, and those
            // controls exist only after it has run.
            InitializeComponent();

            //CRIA OS BLL'S E DAL'S
            bllChamado.pDALChamado = new DAL_Chamado();
            // Set now from the constructor's value, and set again further down after the
            // App.config step may have replaced it.
            bllChamado.pStringConexao = StringConexao;

            ((CYVIREN.FrameWork.Contato.IBLL_Contato)bllContato).pStringConexao = StringConexao;
            ((CYVIREN.FrameWork.Contato.IBLL_Contato)bllContato).pDALContato = new DAL_Contato();

            Criptografia c = new Criptografia();
            // Stays null unless the lookup below returns a value. Both null and -1 stop
            // construction with an exception.
            int? id_cliente          = null;

            #region "BUSCA CHAVES STRING CONEXÃO"
            // The connection string is read from App.config under the Program Files (x86) install
            // folder only when the path is empty. This replaces any string passed in the
            // constructor.
            if (string.IsNullOrEmpty(c.pCaminhoAppConfig))
            {
                //TENTA C:\Program Files (x86)\CYVIREN Brasil\CYVIREN Assistente
                c.pCaminhoAppConfig     = Apoio.Biblioteca.ProgramFilesx86() + "\\CYVIREN Brasil\\CYVIREN Assistente\\App.config";
                StringConexao           = c.PegaChaveApp("ConnectionString");
            }
            // Only the ticket BLL receives the string a second time. bllContato keeps the value it
            // was given before the App.config step.
            bllChamado.pStringConexao = StringConexao;
            #endregion

            #region "PEGA ID_PES_CODIGO BASEADO NO EQUIPAMENTO"
            // Takes no arguments, so the id comes from the BLL itself. The result decides the path
            // below: null or -1 aborts construction, -2 shows a warning, and any other value
            // becomes the starting filter.
            id_cliente = bllChamado.SelecionaIDCliente();
            
            //SE TIVER ERRO DISPARA :)
            if (!bllChamado.pErro.Equals(""))
                throw new Exception(bllChamado.pErro);

            // An exception here leaves the constructor and propagates out of Instancia, and no
            // form is stored.
            if(id_cliente == null || id_cliente == -1)
                throw new Exception("ID de Cliente não identificado.");

            // The instance is cleared but construction continues, so the caller still gets a form,
            // and the filter is set to -2.
            if(id_cliente == -2){
                // Shown as a modal message while the form is still being built, before the form
                // itself is visible.
                TMP_Mensagens.MensagemInformacao("Equipamento não está autorizado à executar essa funcionalidade!");
                FechaTela();
            }
            
            // Any id that passed the checks, including -2, becomes the filter every query receives
            // until the lookup changes it.
            aPes_CodigoFiltro = id_cliente;

            
            #endregion
            // The period defaults to the current month and the Evolution tab opens first, even
            // though the designer selects the Comparative tab.
            dePeriodos.SetaPeriodo(CYVIREN.FrameWork.DateEdit.Periodo.Mes_Atual);
            
            // Selecting the tab only switches pages, because no loader is attached to a page
            // change. The charts and grids stay empty until Atualizar is clicked.
            TC_Principal.SelectedTabPage = TP_GraficoEvolucao;
        }
        #endregion

        #region "EVENTOS DO FORM"
        /// <summary>
        /// Attached to the PDF's marginal header area by btnEnviaEmail_Click. It draws nothing, so
        /// the exported pages carry no header content.
        /// </summary>
        private void composLink_CreateMarginalHeaderArea(object sender, CreateAreaEventArgs e)
        {
           
        }

        /// <summary>
        /// Draws the text block printed above the Evolution chart in the e-mailed PDF. It is
        /// attached to a Link with no component, so this brick is the whole content of that
        /// section. The handlers below repeat the same pattern for the other sections.
        /// </summary>
        private void linkEvolucaoReport_CreateDetailArea(object sender, CreateAreaEventArgs e)
        {
            TextBrick text = new TextBrick();
            text.Text = "Grático de Evolução de Atendimentos: Neste gráfico, a informação em linha de tempo mostra o total de chamados atendidos sumarizados e com suas categorias.";
            text.Font = new Font("Arial", 15);
            // The brick starts at the section's top-left corner. It is 50 units high and 600 units
            // wider than the printable page, and the document is later set to fit within one page
            // width.
            text.Rect = new RectangleF(0, 0, e.Graph.ClientPageSize.Width + 600, 50);
            // No border and a transparent background, so only the text shows. Near alignment keeps
            // the text on the left edge.
            text.BorderWidth = 0;
            text.BackColor = Color.Transparent;
            text.HorzAlignment = DevExpress.Utils.HorzAlignment.Near;
            e.Graph.DrawBrick(text);
        }
        /// <summary>
        /// Draws the gray bar used between sections. The e-mail routine adds a single Link bound to
        /// this handler at several positions of the composite document.
        /// </summary>
        private void linkMainReport_CreateDetailArea(object sender, CreateAreaEventArgs e)
        {
            BrickGraphics graph = e.Graph;
            TextBrick tb = new TextBrick();
            // The bar is 25 units high and 700 wider than the page. It has no text, so only the
            // gray background is visible.
            tb.Rect = new RectangleF(0, 0, e.Graph.ClientPageSize.Width + 700, 25f);
            tb.BackColor = Color.Gray;
            graph.DrawBrick(tb);
        }

        /// <summary>
        /// Description for the Comparative chart section. It uses the same font, size and layout as
        /// the other description bricks.
        /// </summary>
        private void linkComparativoReport_CreateDetailArea(object sender, CreateAreaEventArgs e)
        {
            TextBrick text = new TextBrick();
            text.Text = "Gráfico Comparativo de Atendimentos: Neste gráfico, as informações de totais de chamados são comparadas com o perído equivalente anterior ao apurado,mostrando as diferenças totais e por categoria.";
            text.Font = new Font("Arial", 15);
            text.Rect = new RectangleF(0, 0, e.Graph.ClientPageSize.Width + 600, 50);
            text.BorderWidth = 0;
            text.BackColor = Color.Transparent;
            text.HorzAlignment = DevExpress.Utils.HorzAlignment.Near;
            e.Graph.DrawBrick(text);
        }

        /// <summary>
        /// Description for the Proportion chart section. In the PDF it comes right after the
        /// Comparative chart and its separator.
        /// </summary>
        private void linkProporcaoReport_CreateDetailArea(object sender, CreateAreaEventArgs e)
        {
            TextBrick text = new TextBrick();
            text.Text = "Gráfico Proporcional por Categoria: Neste gráfico você consegue acompanhar a proporção de atendimentos para cada categoria.";
            text.Font = new Font("Arial", 15);
            text.Rect = new RectangleF(0, 0, e.Graph.ClientPageSize.Width + 600, 50);
            text.BorderWidth = 0;
            text.BackColor = Color.Transparent;
            text.HorzAlignment = DevExpress.Utils.HorzAlignment.Near;
            e.Graph.DrawBrick(text);
        }

        /// <summary>
        /// Description for the SLA section, placed immediately before the grid bound to
        /// gridViewPrazos. That section is added to the PDF unconditionally.
        /// </summary>
        private void linkSLAReport_CreateDetailArea(object sender, CreateAreaEventArgs e)
        {
            TextBrick text = new TextBrick();
            text.Text = "Este relatório demostra os prazos médios para inicio e atendimento de acordo com o canal de abertura.";
            text.Font = new Font("Arial", 15);
            text.Rect = new RectangleF(0, 0, e.Graph.ClientPageSize.Width + 600, 50);
            text.BorderWidth = 0;
            text.BackColor = Color.Transparent;
            text.HorzAlignment = DevExpress.Utils.HorzAlignment.Near;
            e.Graph.DrawBrick(text);
        }

        /// <summary>
        /// Description for the daily-activity section, which the PDF includes only when that grid
        /// has rows. The text contains a line break, so two lines share the 50-unit brick height.
        /// </summary>
        private void linkEventoCotidianoReport_CreateDetailArea(object sender, CreateAreaEventArgs e)
        {
            TextBrick text = new TextBrick();
            text.Text = "Neste relatório, informações cotidianas que servem de apontamentos para aumento ou diminuição de chamados são apontados,\r\npossibilitando assim cruzar informações qualitativas com os demais relatórios.";
            text.Font = new Font("Arial", 15);
            text.Rect = new RectangleF(0, 0, e.Graph.ClientPageSize.Width + 600, 50);
            text.BorderWidth = 0;
            text.BackColor = Color.Transparent;
            text.HorzAlignment = DevExpress.Utils.HorzAlignment.Near;
            e.Graph.DrawBrick(text);
        }
        /// <summary>
        /// Description for the Departments chart section. It follows the Proportion chart directly,
        /// with no separator between the two.
        /// </summary>
        private void linkDepartamentoReport_CreateDetailArea(object sender, CreateAreaEventArgs e)
        {
            TextBrick text = new TextBrick();
            text.Text = "Gráfico sumarizado de solicitações de atendimentos por departamento.\r\nÉ considerado o local onde o equipamento solicitante ou envolvido no chamado se encontra para contabilização.";
            text.Font = new Font("Arial", 15);
            text.Rect = new RectangleF(0, 0, e.Graph.ClientPageSize.Width + 600, 50);
            text.BorderWidth = 0;
            text.BackColor = Color.Transparent;
            text.HorzAlignment = DevExpress.Utils.HorzAlignment.Near;
            e.Graph.DrawBrick(text);
        }

        /// <summary>
        /// Description for the backup section, which is added only when the backup grid has a data
        /// source with rows.
        /// </summary>
        private void linkBackupReport_CreateDetailArea(object sender, CreateAreaEventArgs e)
        {
            TextBrick text = new TextBrick();
            text.Text = "Relatório de rotinas de backup.\r\nSão exibidas as rotinas de backup configuradas por servidor do ambiente. Exibimos uma média de arquivos copiados, tempo de cópia e erros tratados.";
            text.Font = new Font("Arial", 15);
            text.Rect = new RectangleF(0, 0, e.Graph.ClientPageSize.Width + 600, 50);
            text.BorderWidth = 0;
            text.BackColor = Color.Transparent;
            text.HorzAlignment = DevExpress.Utils.HorzAlignment.Near;
            e.Graph.DrawBrick(text);
        }

        /// <summary>
        /// Description for the checklist section, which is added only when the checklist grid has a
        /// data source with rows.
        /// </summary>
        private void linkChecklistReport_CreateDetailArea(object sender, CreateAreaEventArgs e)
        {
            TextBrick text = new TextBrick();
            text.Text = "Checklist preventivo.\r\nSão exibidos aqui todos os itens relevantes para servidores e estações de trabalho que foram revisados em sua rede.";
            text.Font = new Font("Arial", 15);
            text.Rect = new RectangleF(0, 0, e.Graph.ClientPageSize.Width + 600, 50);
            text.BorderWidth = 0;
            text.BackColor = Color.Transparent;
            text.HorzAlignment = DevExpress.Utils.HorzAlignment.Near;
            e.Graph.DrawBrick(text);
        }

        /// <summary>
        /// Description for the orientation section, which is added only when that grid has a data
        /// source with rows.
        /// </summary>
        private void linkOrientacaoReport_CreateDetailArea(object sender, CreateAreaEventArgs e)
        {
            TextBrick text = new TextBrick();
            text.Text = "Relatório de Orientações.\r\nApontamentos encontrados em sua rede são descritos abaixo para seu conhecimento e orientações aos colaboradores quando cabível.";
            text.Font = new Font("Arial", 15);
            text.Rect = new RectangleF(0, 0, e.Graph.ClientPageSize.Width + 600, 50);
            text.BorderWidth = 0;
            text.BackColor = Color.Transparent;
            text.HorzAlignment = DevExpress.Utils.HorzAlignment.Near;
            e.Graph.DrawBrick(text);
        }
        
        #endregion

        #region "EVENTOS DA TELA"
        /// <summary>
        /// Turns the chosen client row into the filter id. An id of -1 means no filter, and so does
        /// a text that matches no row. The handler unsubscribes itself while it runs so that
        /// changes made here cannot re-enter it.
        /// </summary>
        private void leCliente_EditValueChanged(object sender, EventArgs e)
        {
            // The handler is attached only to leCliente, so sender is that control. This cast and
            // the row lookup run before the try, so an exception in them escapes the handler
            // instead of reaching the catch below.
            LookUpEdit edit      = sender as LookUpEdit;
            object val           = leCliente.Properties.GetDataSourceRowByDisplayValue(edit.Text);
            
            try
            {
                leCliente.EditValueChanged -= leCliente_EditValueChanged;
                
                // Cleared first. When the text matches no row, or the cast below fails, the filter
                // ends up null and the next refresh covers all clients.
                aPes_CodigoFiltro = null;
                if(val != null)
                {

                    // Replaced only when a row matched. Otherwise oClienteSelecionado keeps its
                    // earlier value.
                    oClienteSelecionado   = ((ENT_Cliente)val);
                    aPes_CodigoFiltro     = oClienteSelecionado.pId;
                    if(aPes_CodigoFiltro == -1)
                     {
                         aPes_CodigoFiltro = null;
                     }
                     
                }
            }
            catch(Exception ex)
            {
                // Shows the message and leaves the filter as set so far, which is null when the
                // cast failed.
                TMP_Mensagens.MensagemErro(ex.Message);
            }
            finally
            {
                // Runs on every path, so the handler is subscribed again exactly once, even after
                // an exception.
                leCliente.EditValueChanged += leCliente_EditValueChanged;
            }
        }

        /// <summary>
        /// With "update all" checked every section is refreshed. Otherwise only the section on the
        /// current tab is refreshed, and the Comparative and Proportion tabs share one loader.
        /// </summary>
        private void btnAtualizar_Click(object sender, EventArgs e)
        {
            // The Comparative/Proportion loader passes this list's runtime type to the BLL, so the
            // field must hold a list before that call.
            if(oListaChamados == null)
                oListaChamados = new BindingList<ENT_Chamado_Resumo>();
            
            // Each loader shows its own wait window and catches its own errors. One failing
            // section therefore does not stop the sections after it.
            if(ceAtualizarTodos.Checked)
            {
                // A single call serves both charts, because both are built from the same
                // per-client summary.
                AtualizarGraficoComparativoProporcao();
                AtualizaGraficoEvolucaoCategoria();

                AtualizaPrazos();
                AtualizaGraficoEvolucaoDepartamento();
                AtualizaBackups();
                AtualizaLogEventos();
            }
            else
            {
                // Pages are matched by reference. The daily-activity tab has no branch, so
                // pressing Atualizar on that tab reloads nothing.
                if(TC_Principal.SelectedTabPage == TP_GraficoComparativo || TC_Principal.SelectedTabPage == TP_GraficoProporcao)
                    AtualizarGraficoComparativoProporcao();
                else if(TC_Principal.SelectedTabPage == TP_GraficoEvolucao)
                    AtualizaGraficoEvolucaoCategoria();
                else if(TC_Principal.SelectedTabPage == TP_ResumoPrazos)
                    AtualizaPrazos();
                else if(TC_Principal.SelectedTabPage == TP_Departamentos)
                    AtualizaGraficoEvolucaoDepartamento();
                else if(TC_Principal.SelectedTabPage == TP_Backups)
                    AtualizaBackups();
                else if(TC_Principal.SelectedTabPage == TP_Checklist || TC_Principal.SelectedTabPage == TP_Orientacoes)
                    AtualizaLogEventos();
            }
        }
        
        /// <summary>
        /// Lengthens annotation connectors to 75 and turns those anchored to points whose argument
        /// is above 5 to 125 degrees, so their labels do not overlap the bars.
        /// </summary>
        private void UpdatePosition()
        {
            foreach (Annotation annotation in graficoComparativo.AnnotationRepository)
            {
                // Annotations positioned or anchored in any other way are left unchanged.
                RelativePosition relPos = annotation.ShapePosition as RelativePosition;
                SeriesPointAnchorPoint pointAnchor = annotation.AnchorPoint as SeriesPointAnchorPoint;
                if( relPos != null && pointAnchor != null)
                {
                    relPos.ConnectorLength = 75;
                    if(pointAnchor.SeriesPoint.NumericalArgument > 5)
                        relPos.Angle = 125;
                }
            }
        }
 
        /// <summary>
        /// Sets the number format and decimal places of a series' value labels. The Proportion
        /// loader calls it with Number and 0, so slice counts show without decimals.
        /// </summary>
        protected void SetNumericOptions(Series series, NumericFormat format, int precision)
        {
            series.PointOptions.ValueNumericOptions.Format = format;
            series.PointOptions.ValueNumericOptions.Precision = precision;
        }

        /// <summary>
        /// Prints only the section on the current tab. Charts use their own print routine, while
        /// grids go through the standard printout with the tab caption as title, always in
        /// landscape.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            // All branches run inside one try. A printing error on any tab is shown as a message
            // instead of escaping the click handler.
            try
            {
                // The chart is created in InitializeComponent, so on a built form this test passes
                // and the question is asked whatever tab is open.
                if(graficoComparativo != null)
                {
                    // Any answer other than Yes returns without printing.
                    DialogResult result = TMP_Mensagens.MensagemPergunta("Deseja imprimir o gráfico/relatório atual?", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button1);
                    if (result == DialogResult.Yes)
                    {
                        if (TC_Principal.SelectedTabPage == TP_GraficoComparativo)
                        {
                            // Landscape is set before printing and never reset, so this chart
                            // stays in landscape for later prints.
                            graficoComparativo.pPaisagem = true;
                            graficoComparativo.ImprimirGrafico();
                        }
                        else if (TC_Principal.SelectedTabPage == TP_GraficoProporcao)
                        {
                            graficoProporcao.pPaisagem = true;
                            graficoProporcao.ImprimirGrafico();
                        }
                        else if (TC_Principal.SelectedTabPage == TP_GraficoEvolucao)
                        {
                            graficoEvolucao.pPaisagem = true;
                            graficoEvolucao.ImprimirGrafico();
                        }
                        else if (TC_Principal.SelectedTabPage == TP_ResumoPrazos)
                        {
                            // The tab caption becomes the print title. AtualizaPrazos writes the
                            // period into that caption, so a loaded grid prints with its dates.
                            oImpressao.pTitulo = TP_ResumoPrazos.Text;
                            oImpressao.pFonteTitulo = new System.Drawing.Font("Times New Roman", 18, System.Drawing.FontStyle.Underline);
                            oImpressao.pURL = "Desenvolvido por CYVIREN Brasil";
                            oImpressao.pPaisagem = true;
                            // Prints the grid control with the data it is bound to at this moment.
                            oImpressao.Imprimir(grid);
                        }
                        else if (TC_Principal.SelectedTabPage == TP_AtividadeCotidiana)
                        {
                            // Uses the same four settings as the SLA branch. Only the title and
                            // the grid differ.
                            oImpressao.pTitulo = TP_AtividadeCotidiana.Text;
                            oImpressao.pFonteTitulo = new System.Drawing.Font("Times New Roman", 18, System.Drawing.FontStyle.Underline);
                            oImpressao.pURL = "Desenvolvido por CYVIREN Brasil";
                            oImpressao.pPaisagem = true;
                            oImpressao.Imprimir(gridAtividadeCotidiana);
                        }
                        else if (TC_Principal.SelectedTabPage == TP_Departamentos)
                        {
                            // Departments is a chart, so it uses the chart's own print routine
                            // instead of the shared helper.
                            graficoDepartamento.pPaisagem = true;
                            graficoDepartamento.ImprimirGrafico();
                        }
                        else if (TC_Principal.SelectedTabPage == TP_Backups)
                        {
                            // The Backups caption carries the period written by AtualizaBackups,
                            // so the print title shows the dates of the loaded data.
                            oImpressao.pTitulo = TP_Backups.Text;
                            oImpressao.pFonteTitulo = new System.Drawing.Font("Times New Roman", 18, System.Drawing.FontStyle.Underline);
                            oImpressao.pURL = "Desenvolvido por CYVIREN Brasil";
                            oImpressao.pPaisagem = true;
                            oImpressao.Imprimir(gridBackup);
                        }
                        else if(TC_Principal.SelectedTabPage == TP_Checklist)
                        {
                            // The checklist grid prints with its tab caption, and no code in this
                            // form rewrites that caption.
                            oImpressao.pTitulo = TP_Checklist.Text;
                            oImpressao.pFonteTitulo = new System.Drawing.Font("Times New Roman", 18, System.Drawing.FontStyle.Underline);
                            oImpressao.pURL = "Desenvolvido por CYVIREN Brasil";
                            oImpressao.pPaisagem = true;
                            oImpressao.Imprimir(gridChecklist);
                        }

                        else if (TC_Principal.SelectedTabPage == TP_Orientacoes)
                        {
                            // Orientation grid, printed with the same helper settings as the other
                            // grid branches.
                            oImpressao.pTitulo = TP_Orientacoes.Text;
                            oImpressao.pFonteTitulo = new System.Drawing.Font("Times New Roman", 18, System.Drawing.FontStyle.Underline);
                            oImpressao.pURL = "Desenvolvido por CYVIREN Brasil";
                            oImpressao.pPaisagem = true;
                            oImpressao.Imprimir(gridOrientacoes);
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                // Printing errors end here. Any pPaisagem value set before the failure stays set.
                TMP_Mensagens.MensagemErro(ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// For each chosen client, selects that client in the lookup, reloads every section,
        /// assembles all sections into one PDF in the user's application-data folder, and opens an
        /// e-mail with that file attached. The try wraps the whole loop, so an error for one client
        /// shows a message and skips every client after it.
        /// </summary>
        private void btnEnviaEmail_Click(object sender, EventArgs e)
        {
            try
            {
                // Forces a full reload, so the PerformClick below refreshes every section and not
                // just the current tab. The box stays checked after this method returns.
                ceAtualizarTodos.Checked = true;
                
                // Holds the clients to process. It is filled either from ListaClientes or with the
                // single selected client.
                BindingList<ENT_Cliente> oListaSelecionadas = new BindingList<ENT_Cliente>();
                ENT_Cliente oCliente = new ENT_Cliente();
                
                // Takes every entry of ListaClientes when the send-to-all box is checked or when
                // no client has ever been matched in the lookup. Otherwise only the last matched
                // client is taken.
                if(ceEnviarTodos.Checked || oClienteSelecionado == null)
                {
                    foreach(var Cliente in ListaClientes)
                    {
                        oCliente = (ENT_Cliente)Cliente;
                        oListaSelecionadas.Add(oCliente);
                    }
                }
                else
                    oListaSelecionadas.Add(oClienteSelecionado);

                
                // Clients are handled in ascending order of pNomeRazao, using the default string
                // comparison.
                foreach(var Cliente in oListaSelecionadas.OrderBy(x => x.pNomeRazao))
                {
                    oCliente = (ENT_Cliente)Cliente;

                    if(oCliente.pNomeRazao == "TODOS" || oCliente.pNomeRazao == "CYVIREN BRASIL")
                        continue;

                    // The lookup is set by display name and then refreshed by clicking Atualizar,
                    // so the PDF reflects the client chosen through leCliente_EditValueChanged.
                    leCliente.EditValue = oCliente.pNomeRazao;
                    // PerformClick raises the button's Click on this thread, so the reload has
                    // finished, with the filter the lookup handler just set, before the PDF is
                    // built.
                    btnAtualizar.PerformClick();

                    // Slashes are removed from the client name because they are not allowed in a
                    // file name. An existing file with the same name is overwritten.
                    string nomedoArquivo     = oCliente.pNomeRazao.Replace("/","") + " - Relatórios de Atendimento.pdf";
                    
                    // A new composite link and printing system are created for each client. Both
                    // are disposed when the block ends, after the export and the layout restore.
                    using (CompositeLink composite = new CompositeLink(new DevExpress.XtraPrinting.PrintingSystem()))
                    {
                        
                        // Portrait page. The charts are resized below to 1478 by 550, and the
                        // document is set to fit within one page width.
                        composite.Landscape        = false;
                        composite.CreateMarginalHeaderArea += composLink_CreateMarginalHeaderArea;
                        // CreateDocument runs while Links is still empty. The 25-unit margins and
                        // the fit width are then set on the printing system that the export uses.
                        composite.CreateDocument();
                        composite.PrintingSystem.PageSettings.RightMargin  = 25;
                        composite.PrintingSystem.PageSettings.LeftMargin   = 25;
                        composite.PrintingSystem.PageSettings.TopMargin    = 25;
                        composite.PrintingSystem.PageSettings.BottomMargin = 25;

                        // Sets the document to fit within one page width. The 1478-wide charts and
                        // the description bricks, which are wider than the page, depend on this
                        // setting.
                        composite.PrintingSystem.Document.AutoFitToPagesWidth = 1;

                        //CARREGA CADA TABUA PARA CARREGAR O CONTEUDO PARA SALVAR E NAO DAR ERROS COM CONEXÃO
                        DevExpress.XtraTab.XtraTabPage tabAtual = this.TC_Principal.SelectedTabPage;
                        // Every tab is visited in turn so that each chart and grid gets created
                        // and laid out before it is handed to a printable link. Afterwards the
                        // user's tab is selected again.
                        this.TC_Principal.SelectedTabPage = this.TP_GraficoEvolucao;
                        this.TC_Principal.SelectedTabPage =  TP_GraficoComparativo;
                        this.TC_Principal.SelectedTabPage = TP_GraficoProporcao;
                        this.TC_Principal.SelectedTabPage = TP_AtividadeCotidiana;
                        this.TC_Principal.SelectedTabPage = TP_Checklist;
                        this.TC_Principal.SelectedTabPage = TP_Orientacoes;

                        // Control.Update repaints any invalidated part of the grid immediately.
                        this.gridAtividadeCotidiana.Update();

                        this.TC_Principal.SelectedTabPage = TP_ResumoPrazos;
                        this.grid.Update();

                        this.TC_Principal.SelectedTabPage = TP_Backups;
                        this.gridBackup.Update();

                        this.TC_Principal.SelectedTabPage = TP_Checklist;
                        this.gridChecklist.Update();

                        this.TC_Principal.SelectedTabPage = TP_Orientacoes;
                        this.gridOrientacoes.Update();

                        this.TC_Principal.SelectedTabPage = TP_Departamentos;
                        // The tab the user had open is selected again before the links are
                        // created.
                        this.TC_Principal.SelectedTabPage = tabAtual;

                        // Component links print a live control. Each one is bound below to one
                        // chart or grid, as that control currently looks.
                        PrintableComponentLink linkEvolucao       = new PrintableComponentLink();
                        PrintableComponentLink linkComparativo    = new PrintableComponentLink();
                        PrintableComponentLink linkProporcao      = new PrintableComponentLink();
                        PrintableComponentLink linkPrazos         = new PrintableComponentLink();
                        PrintableComponentLink linkAtividade      = new PrintableComponentLink();
                        PrintableComponentLink linkDepartamento   = new PrintableComponentLink();
                        PrintableComponentLink linkBackup         = new PrintableComponentLink();
                        PrintableComponentLink linkChecklist      = new PrintableComponentLink();
                        PrintableComponentLink linkOrientacao      = new PrintableComponentLink();

                        // Links with no component print only what their CreateDetailArea handler
                        // draws: the separator bar for link1, and a description text for each of
                        // the others.
                        Link link1 = new Link();
                        Link linkEvolucao1 = new Link();
                        Link linkComparativo1 = new Link();
                        Link linkProporcao1 = new Link();
                        Link linkSLA = new Link();
                        Link linkEventoPrevisto = new Link();
                        Link linkDepartamento1 = new Link();
                        Link linkBackup1 = new Link();
                        Link linkChecklist1 = new Link();
                        Link linkOrientacao1 = new Link();

                        // The Evolution chart is not undocked or resized, so it prints at its
                        // current window size, unlike the three charts below.
                        linkEvolucao.Component    = this.graficoEvolucao;
                        // Charts are undocked and given a fixed size of 1478x550 so they print at
                        // the same size whatever the window size. Dock Fill is restored after the
                        // export.
                        this.graficoComparativo.Dock = DockStyle.None;
                        this.graficoComparativo.Height = 550;
                        this.graficoComparativo.Width = 1478;
                        linkComparativo.Component = this.graficoComparativo;
                        this.graficoProporcao.Dock = DockStyle.None;
                        this.graficoProporcao.Height = 550;
                        this.graficoProporcao.Width = 1478;
                        linkProporcao.Component   = this.graficoProporcao;
                        linkPrazos.Component      = this.grid;
                        // With AutoWidth off, the grid prints its columns at their own widths
                        // instead of stretching them to the page width. The flag is set back to
                        // true after the export.
                        this.gridViewPrazos.OptionsPrint.AutoWidth = false;
                        linkAtividade.Component   = this.gridAtividadeCotidiana;
                        this.gridViewAtividadeCotidiana.OptionsPrint.AutoWidth = false;
                        
                        this.graficoDepartamento.Dock = DockStyle.None;
                        this.graficoDepartamento.Height = 550;
                        this.graficoDepartamento.Width = 1478;
                        linkDepartamento.Component = this.graficoDepartamento;
                        linkBackup.Component = this.gridBackup;
                        this.gridViewBackup.OptionsPrint.AutoWidth = false;

                        linkChecklist.Component = this.gridChecklist;
                        this.gridviewChecklist.OptionsPrint.AutoWidth = false;

                        linkOrientacao.Component = this.gridOrientacoes;
                        this.gridviewOrientacoes.OptionsPrint.AutoWidth = false;

                        // The links are new for each client, so each handler is attached once per
                        // link.
                        link1.CreateDetailArea += new CreateAreaEventHandler(this.linkMainReport_CreateDetailArea);
                        linkEvolucao1.CreateDetailArea += new CreateAreaEventHandler(this.linkEvolucaoReport_CreateDetailArea);
                        linkComparativo1.CreateDetailArea += new CreateAreaEventHandler(this.linkComparativoReport_CreateDetailArea);
                        linkProporcao1.CreateDetailArea += new CreateAreaEventHandler(this.linkProporcaoReport_CreateDetailArea);
                        linkSLA.CreateDetailArea += new CreateAreaEventHandler(this.linkSLAReport_CreateDetailArea);
                        linkEventoPrevisto.CreateDetailArea += new CreateAreaEventHandler(this.linkEventoCotidianoReport_CreateDetailArea);
                        linkDepartamento1.CreateDetailArea += new CreateAreaEventHandler(this.linkDepartamentoReport_CreateDetailArea);
                        linkBackup1.CreateDetailArea += new CreateAreaEventHandler(this.linkBackupReport_CreateDetailArea);
                        linkChecklist1.CreateDetailArea += new CreateAreaEventHandler(this.linkChecklistReport_CreateDetailArea);
                        linkOrientacao1.CreateDetailArea += new CreateAreaEventHandler(this.linkOrientacaoReport_CreateDetailArea);
                        // Section order in the PDF is: description text, then content, then the
                        // separator. Backup, checklist, orientation and daily-activity sections
                        // are added only when their grid has rows.
                        composite.Links.Add(linkEvolucao1);    
                        // The separator at every position is the same link1 object. It follows the
                        // Evolution, Comparative, Departments and SLA sections, plus any optional
                        // section except daily activity.
                        composite.Links.Add(linkEvolucao);    
                        composite.Links.Add(link1);    
                        composite.Links.Add(linkComparativo1);
                        composite.Links.Add(linkComparativo); 
                        composite.Links.Add(link1);    
                        composite.Links.Add(linkProporcao1);   
                        composite.Links.Add(linkProporcao); 
                        // No separator follows the Proportion chart, so the Departments
                        // description comes right after it.
                        composite.Links.Add(linkDepartamento1);
                        composite.Links.Add(linkDepartamento);    
                        composite.Links.Add(link1);
                        // The SLA description and grid are added whatever the grid's row count.
                        composite.Links.Add(linkSLA);
                        composite.Links.Add(linkPrazos);    
                        composite.Links.Add(link1);    
                        // AtualizaBackups binds a BindingList, which implements IBindingList, so
                        // the cast holds once the grid has been loaded. Before the first load
                        // DataSource is null and the section is skipped.
                        if(gridBackup.DataSource != null && ((IBindingList)gridBackup.DataSource).Count > 0)
                        {
                            composite.Links.Add(linkBackup1);
                            composite.Links.Add(linkBackup);    
                            composite.Links.Add(link1);
                        }
                        
                        // These two grids are cast to IList<ENT_LogEventos_Relatorio>. A data
                        // source of another type throws InvalidCastException, which the outer
                        // catch reports, and no later client is processed.
                        if(gridChecklist.DataSource != null && ((IList<ENT_LogEventos_Relatorio>)gridChecklist.DataSource).Count > 0)
                        {
                            composite.Links.Add(linkChecklist1);    
                            composite.Links.Add(linkChecklist);    
                            composite.Links.Add(link1);
                        }
                       
                        if(gridOrientacoes.DataSource != null && ((IList<ENT_LogEventos_Relatorio>)gridOrientacoes.DataSource).Count > 0) 
                        {
                            composite.Links.Add(linkOrientacao1);
                            composite.Links.Add(linkOrientacao);
                            composite.Links.Add(link1);    
                        }
                        // Daily activity is the last section, and no separator is added after it.
                        if(gridAtividadeCotidiana.DataSource != null && ((IBindingList)gridAtividadeCotidiana.DataSource).Count > 0)
                        {
                            composite.Links.Add(linkEventoPrevisto);    
                            composite.Links.Add(linkAtividade);    
                        }
                        // Writes into the user's roaming application-data folder. Images embedded
                        // in the PDF use high JPEG quality.
                        composite.ExportToPdf(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + nomedoArquivo,new PdfExportOptions() {ImageQuality = PdfJpegImageQuality.High});
                        
                        // Restores the on-screen layout by docking the charts back to Fill and
                        // turning print AutoWidth back on. An exception during the export skips
                        // this step and leaves the charts undocked at the fixed size.
                        this.graficoProporcao.Dock = DockStyle.Fill;
                        this.graficoComparativo.Dock = DockStyle.Fill;
                        this.gridViewPrazos.OptionsPrint.AutoWidth = true;
                        this.graficoDepartamento.Dock = DockStyle.Fill;
                        this.gridViewAtividadeCotidiana.OptionsPrint.AutoWidth = true;
                        this.gridViewBackup.OptionsPrint.AutoWidth = true;
                        this.gridviewChecklist.OptionsPrint.AutoWidth = true;
                        this.gridviewOrientacoes.OptionsPrint.AutoWidth = true;
                    }

                    //Envia email
                    CYVIREN.FrameWork.Biblioteca.Funcoes.Outras.MAPI email = new CYVIREN.FrameWork.Biblioteca.Funcoes.Outras.MAPI();
                    // Attaches the file at the same path the export just wrote.
                    email.AddArquivoAnexo(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\" + nomedoArquivo);

                    // The recipient is the client's first contact whose "procurar por" field
                    // equals "PRESTAÇÃO DE CONTAS". With no such contact the e-mail opens without
                    // a recipient.
                    CYVIREN.FrameWork.Contato.ENT_Contato oContato = BuscaEmails(aPes_CodigoFiltro.ToString(), "PRESTAÇÃO DE CONTAS");
                    // The code passed to BuscaEmails came from aPes_CodigoFiltro.ToString(). For a
                    // null filter that is the empty string, not null, so the contact query still
                    // runs.
                    if(oContato != null)
                        email.AddDestinatarioPara(oContato.pCon_Descricao.ToLower());
                    
                    // The subject uses leCliente.EditValue, which was set to the client's name
                    // above. The dates use ToShortDateString, so their format follows the current
                    // culture. A null EditValue would throw here and end the loop through the
                    // catch.
                    email.EnviarEmailPopup("Relatório Mensal de Prestação de Contas - " + leCliente.EditValue.ToString(), "Prezado cliente!\r\nSegue relatórios com dados de atendimento entre: " + dePeriodos.pDataInicial.ToShortDateString() + " até o dia " + dePeriodos.pDataFinal.ToShortDateString() + "\r\n\r\n\r\nEm caso de dúvidas ficamos à disposição.\r\nAtenciosamente,\r\nEquipe CYVIREN Brasil");

                }
            }
            catch(Exception ex)
            {
                // One message is shown for the first failure, and the clients after it are not
                // processed.
                TMP_Mensagens.MensagemErro(ex.Message);
            }
        }

        /// <summary>
        /// Returns the first contact for the given client and description, or null when the code is
        /// null, nothing is found, or the lookup fails, in which case the error has already been
        /// shown.
        /// </summary>
        private CYVIREN.FrameWork.Contato.ENT_Contato BuscaEmails(string Pes_Codigo, string Con_Descricao)
        {
            try
            {
                // The caller passes a string produced by ToString(), which is never null, so an
                // empty code still reaches the query.
                if(Pes_Codigo != null)
                {
                    CYVIREN.FrameWork.Contato.IBLL_Contato oControleContato = bllContato;
                    // Properties, modes and joins are parallel arrays. Position 0 compares the
                    // client code and position 1 the 'procurar por' field, both by equality and
                    // joined with AND.
                    string[] Propriedades = new string[] { "cliente_contatoPes_Codigo", "Con_ProcurarPor"};
                    PredicadoDinamico.ModoBusca[] Modos = new PredicadoDinamico.ModoBusca[] { PredicadoDinamico.ModoBusca.Igual, PredicadoDinamico.ModoBusca.Igual };
                    PredicadoDinamico.TipoBusca[] Tipos = new PredicadoDinamico.TipoBusca[] { PredicadoDinamico.TipoBusca.And, PredicadoDinamico.TipoBusca.And };
                    // The values follow the same order as Propriedades. Pes_Codigo is already a
                    // string, so ToString returns it unchanged.
                    GrupoBusca grupo1                   = new GrupoBusca_E(Propriedades, Modos, Tipos, new object[] { Pes_Codigo.ToString(), Con_Descricao });
                    // The type argument tells the BLL which list type to build, and the result is
                    // cast back to that type.
                    BindingList<CYVIREN.FrameWork.Contato.ENT_Contato> oContato = (BindingList<CYVIREN.FrameWork.Contato.ENT_Contato>)oControleContato.SelecionaDados(new GrupoBusca[] { grupo1 }, new CYVIREN.FrameWork.Contato.ENT_Contato(), typeof(BindingList<CYVIREN.FrameWork.Contato.ENT_Contato>));

                    // pErro is checked before the result is used. A non-empty message is rethrown,
                    // shown by the catch, and turned into a null return.
                    if(!oControleContato.pErro.Equals(""))
                        throw new Exception(oControleContato.pErro);

                    if(oContato != null && oContato.Count > 0)
                    {
                        // Returns the first row in the order the BLL gave. With several matching
                        // contacts, that order decides the recipient.
                        return oContato[0];
                    }
                    return null;
                }
                else
                    return null;
            }
            catch (Exception erro)
            {
                TMP_Mensagens.MensagemErro(erro.Message);
                return null;
            }
        }

        #region "MANIPULAÇÃO DO GRÁFICO"

        /// <summary>
        /// Loads the per-client summary and builds both the Comparative bar chart (this period
        /// against the previous one) and the Proportion pie chart (share per category). When
        /// "update all" is unchecked, only the chart on the current tab is rebuilt.
        /// </summary>
        private void AtualizarGraficoComparativoProporcao()
        {
            // The wait window is closed on both paths, at the end of the try and in the catch.
            FRM_MensagemAguarde iFrom = new FRM_MensagemAguarde();
            try
            {
                iFrom.MostraTela();

                #region "CALL DA PROCEDURE E PREENCHE A LISTA COM AS INFORMAÇÕES"
                // The end of the period is the last day at 23:59. Seconds after 23:59:00 on that
                // day fall outside the range.
                oListaChamados = (BindingList<ENT_Chamado_Resumo>)bllChamado.MonitoramentoResumo_Seleciona(new ENT_Chamado_Resumo(), oListaChamados.GetType(),   Convert.ToDateTime(dePeriodos.pDataInicial).Date, Convert.ToDateTime(Convert.ToDateTime(dePeriodos.pDataFinal).Date.AddHours(23)).AddMinutes(59), aPes_CodigoFiltro);
                #endregion

                // A BLL error is rethrown so the catch closes the wait window and shows the
                // message. The charts then keep their previous content.
                if (!bllChamado.pErro.Equals(""))
                    throw new Exception(bllChamado.pErro);
                
                #region "CRIA MANUALMENTE A LISTA PARA GERAR OS GRÁFICOS"
                // Lista ends with two bar series for the Comparative chart and ListaProp with one
                // pie series. Each is filled only in the branch that builds that chart.
                BindingList<TemplateGrafico> Lista       = new BindingList<TemplateGrafico>();
                BindingList<TemplateGrafico> ListaProp   = new BindingList<TemplateGrafico>();
                // The total-general lists for the current and previous periods hold one entry per
                // client and become the two bar series. Each entry pairs the client's trade name
                // with its count.
                BindingList<TMP_Chamado_Resumo_TotalGeralPeriodo> ListaATotalGeralPeriodo             = new BindingList<TMP_Chamado_Resumo_TotalGeralPeriodo>();
                BindingList<TMP_Chamado_Resumo_TotalGeralPeriodoANT> ListaATotalGeralPeriodoANT       = new BindingList<TMP_Chamado_Resumo_TotalGeralPeriodoANT>();
                BindingList<TMP_Chamado_Resumo_TotalProblemasPeriodo> ListaATotalProblemasPeriodo     = new BindingList<TMP_Chamado_Resumo_TotalProblemasPeriodo>();
                BindingList<TMP_Chamado_Resumo_TotalProblemasPeriodoANT> ListaATotalProblemasPeriodoANT = new BindingList<TMP_Chamado_Resumo_TotalProblemasPeriodoANT>();
                BindingList<TMP_Chamado_Resumo_TotalTarefasPeriodo> ListaATotalTarefasPeriodo         = new BindingList<TMP_Chamado_Resumo_TotalTarefasPeriodo>();
                BindingList<TMP_Chamado_Resumo_TotalTarefasPeriodoANT> ListaATotalTarefasPeriodoANT   = new BindingList<TMP_Chamado_Resumo_TotalTarefasPeriodoANT>();
                BindingList<TMP_Chamado_Resumo_TotalDuvidasPeriodo> ListaATotalDuvidasPeriodo         = new BindingList<TMP_Chamado_Resumo_TotalDuvidasPeriodo>();
                BindingList<TMP_Chamado_Resumo_TotalDuvidasPeriodoANT> ListaATotalDuvidasPeriodoANT   = new BindingList<TMP_Chamado_Resumo_TotalDuvidasPeriodoANT>();
                BindingList<TMP_Chamado_Resumo_TotalMonitoramentoPeriodo> ListaATotalMonitoramentoPeriodo         = new BindingList<TMP_Chamado_Resumo_TotalMonitoramentoPeriodo>();
                BindingList<TMP_Chamado_Resumo_TotalMonitoramentoPeriodoANT> ListaATotalMonitoramentoPeriodoANT   = new BindingList<TMP_Chamado_Resumo_TotalMonitoramentoPeriodoANT>();

                BindingList<TMP_Chamado_Resumo_Categoria> ListaACategoria             = new BindingList<TMP_Chamado_Resumo_Categoria>();
                // Grand totals over all clients, kept as decimals so the percentage division below
                // keeps its fractions.
                decimal TotalGeralPeriodo             = 0;
                decimal TotalGeralPeriodoANT          = 0;
                
                // Four category accumulators, one per pie slice and label line. The loop adds both
                // periods into each of them, so three clients reporting 2, 5 and 1 problems give a
                // Problemas slice of 8.
                TMP_Chamado_Resumo_Categoria oGeralProblema = new TMP_Chamado_Resumo_Categoria();
                oGeralProblema.pCategoria             = "Problemas";
                TMP_Chamado_Resumo_Categoria oGeralTarefa = new TMP_Chamado_Resumo_Categoria();
                oGeralTarefa.pCategoria             = "Tarefas";
                TMP_Chamado_Resumo_Categoria oGeralDuvida = new TMP_Chamado_Resumo_Categoria();
                oGeralDuvida.pCategoria             = "Dúvidas";
                TMP_Chamado_Resumo_Categoria oGeralMonitoramento = new TMP_Chamado_Resumo_Categoria();
                oGeralMonitoramento.pCategoria             = "Monitoramento";

                // Category totals add up every client row, so with no client filter the pie and
                // the labels cover all clients together.
                foreach(ENT_Chamado_Resumo oCob in oListaChamados)
                {
                    oGeralProblema.pTotalGeralPeriodo    += oCob.pTotalProblemasPeriodo;
                    oGeralProblema.pTotalGeralPeriodoANT += oCob.pTotalProblemasPeriodoANT;
                    oGeralTarefa.pTotalGeralPeriodo    += oCob.pTotalTarefasPeriodo;
                    oGeralTarefa.pTotalGeralPeriodoANT += oCob.pTotalTarefasPeriodoANT;
                    oGeralDuvida.pTotalGeralPeriodo    += oCob.pTotalDuvidasPeriodo;
                    oGeralDuvida.pTotalGeralPeriodoANT += oCob.pTotalDuvidasPeriodoANT;
                    oGeralMonitoramento.pTotalGeralPeriodo    += oCob.pTotalMonitoramentoPeriodo;
                    oGeralMonitoramento.pTotalGeralPeriodoANT += oCob.pTotalMonitoramentoPeriodoANT;

                    //ATENDIMENTOS TOTAL
                    TMP_Chamado_Resumo_TotalGeralPeriodo oGeral = new TMP_Chamado_Resumo_TotalGeralPeriodo();
                    oGeral.pPes_FantasiaCliente                 = oCob.pPes_FantasiaCliente;
                    oGeral.pTotalGeralPeriodo                   = oCob.pTotalGeralPeriodo;
                    ListaATotalGeralPeriodo.Add(oGeral);
                    // Converted to decimal so the grand total can be divided later without integer
                    // truncation.
                    TotalGeralPeriodo                          += Convert.ToDecimal(oCob.pTotalGeralPeriodo);

                    TMP_Chamado_Resumo_TotalGeralPeriodoANT oGeralAnt = new TMP_Chamado_Resumo_TotalGeralPeriodoANT();
                    oGeralAnt.pPes_FantasiaCliente              = oCob.pPes_FantasiaCliente;
                    oGeralAnt.pTotalGeralPeriodoANT             = oCob.pTotalGeralPeriodoANT;
                    ListaATotalGeralPeriodoANT.Add(oGeralAnt);
                    TotalGeralPeriodoANT                       += Convert.ToDecimal(oCob.pTotalGeralPeriodoANT);

                    //PROBLEMAS
                    TMP_Chamado_Resumo_TotalProblemasPeriodo oProblemasPeriodo = new TMP_Chamado_Resumo_TotalProblemasPeriodo();
                    oProblemasPeriodo.pPes_FantasiaCliente                     = oCob.pPes_FantasiaCliente;
                    oProblemasPeriodo.pTotalProblemasPeriodo                   = oCob.pTotalProblemasPeriodo;
                    ListaATotalProblemasPeriodo.Add(oProblemasPeriodo);

                    TMP_Chamado_Resumo_TotalProblemasPeriodoANT oProblemasPeriodoANT = new TMP_Chamado_Resumo_TotalProblemasPeriodoANT();
                    oProblemasPeriodoANT.pPes_FantasiaCliente                  = oCob.pPes_FantasiaCliente;
                    oProblemasPeriodoANT.pTotalProblemasPeriodoANT             = oCob.pTotalProblemasPeriodoANT;
                    ListaATotalProblemasPeriodoANT.Add(oProblemasPeriodoANT);

                    //TAREFAS
                    TMP_Chamado_Resumo_TotalTarefasPeriodo oTarefasPeriodo = new TMP_Chamado_Resumo_TotalTarefasPeriodo();
                    oTarefasPeriodo.pPes_FantasiaCliente                   = oCob.pPes_FantasiaCliente;
                    oTarefasPeriodo.pTotalTarefasPeriodo                   = oCob.pTotalTarefasPeriodo;
                    ListaATotalTarefasPeriodo.Add(oTarefasPeriodo);

                    TMP_Chamado_Resumo_TotalTarefasPeriodoANT oTarefasPeriodoANT = new TMP_Chamado_Resumo_TotalTarefasPeriodoANT();
                    oTarefasPeriodoANT.pPes_FantasiaCliente                = oCob.pPes_FantasiaCliente;
                    oTarefasPeriodoANT.pTotalTarefasPeriodoANT             = oCob.pTotalTarefasPeriodoANT;
                    ListaATotalTarefasPeriodoANT.Add(oTarefasPeriodoANT);

                    //DUVIDAS
                    TMP_Chamado_Resumo_TotalDuvidasPeriodo oDuvidasPeriodo = new TMP_Chamado_Resumo_TotalDuvidasPeriodo();
                    oDuvidasPeriodo.pPes_FantasiaCliente                   = oCob.pPes_FantasiaCliente;
                    oDuvidasPeriodo.pTotalDuvidasPeriodo                   = oCob.pTotalDuvidasPeriodo;
                    ListaATotalDuvidasPeriodo.Add(oDuvidasPeriodo);

                    TMP_Chamado_Resumo_TotalDuvidasPeriodoANT oDuvidasPeriodoANT = new TMP_Chamado_Resumo_TotalDuvidasPeriodoANT();
                    oDuvidasPeriodoANT.pPes_FantasiaCliente                = oCob.pPes_FantasiaCliente;
                    oDuvidasPeriodoANT.pTotalDuvidasPeriodoANT             = oCob.pTotalDuvidasPeriodoANT;
                    ListaATotalDuvidasPeriodoANT.Add(oDuvidasPeriodoANT);
                    
                    //MONITORAMENTO
                    TMP_Chamado_Resumo_TotalMonitoramentoPeriodo oMonitoramentoPeriodo = new TMP_Chamado_Resumo_TotalMonitoramentoPeriodo();
                    oMonitoramentoPeriodo.pPes_FantasiaCliente                   = oCob.pPes_FantasiaCliente;
                    oMonitoramentoPeriodo.pTotalMonitoramentoPeriodo             = oCob.pTotalMonitoramentoPeriodo;
                    ListaATotalMonitoramentoPeriodo.Add(oMonitoramentoPeriodo);

                    TMP_Chamado_Resumo_TotalMonitoramentoPeriodoANT oMonitoramentoPeriodoANT = new TMP_Chamado_Resumo_TotalMonitoramentoPeriodoANT();
                    oMonitoramentoPeriodoANT.pPes_FantasiaCliente                = oCob.pPes_FantasiaCliente;
                    oMonitoramentoPeriodoANT.pTotalMonitoramentoPeriodoANT       = oCob.pTotalMonitoramentoPeriodoANT;
                    ListaATotalMonitoramentoPeriodoANT.Add(oMonitoramentoPeriodoANT);
                }

                // Fixes the order of the pie slices and their legend: Problemas, Tarefas, Dúvidas,
                // Monitoramento.
                ListaACategoria.Add(oGeralProblema);
                ListaACategoria.Add(oGeralTarefa);
                ListaACategoria.Add(oGeralDuvida);
                ListaACategoria.Add(oGeralMonitoramento);
                #endregion

                #region "CAPTURA A DATA NO MODELO ENVIADO POR EMAIL"
                // Period text used in chart titles and labels: the start date, ' à ', then the end
                // date, each in the current culture's short date format.
                string DataAtualizacao = Convert.ToDateTime(dePeriodos.pDataInicial).Date.ToShortDateString() + " à " + Convert.ToDateTime(dePeriodos.pDataFinal).Date.ToShortDateString();
                // Whole-day span between the two dates. A single-day period gives 0, so the
                // previous period computed below is also one day long.
                TimeSpan Diferenca     = Convert.ToDateTime(dePeriodos.pDataFinal).Date - Convert.ToDateTime(dePeriodos.pDataInicial).Date;
                // The previous period has the same length, in days, as the current one and ends
                // the day before it. For example, 01/03 to 31/03 is 31 days, so the previous
                // period runs from 29/01 to 28/02.
                string DataAtualizacaoAnt = Convert.ToDateTime(dePeriodos.pDataInicial).Date.AddDays((Diferenca.Days + 1) * -1).ToShortDateString() + " à " + Convert.ToDateTime(dePeriodos.pDataInicial).Date.AddDays(-1).ToShortDateString();
                #endregion

                #region "MONTA O GRÁFICO DE DADOS"
                // With update-all checked, both charts are rebuilt. Otherwise only the chart on
                // the current tab is rebuilt, and on any other tab the lists stay empty and
                // neither chart changes.
                if(ceAtualizarTodos.Checked)
                {
                    // Annotations from the last build are removed before the new series go in.
                    graficoComparativo.Annotations.Clear();
                    graficoProporcao.Annotations.Clear();

                    //CALCULA VARIACOES
                    decimal VARTOTAL = 0;
                    // VARTOTAL is the overall change in percent, for example 120 tickets against
                    // 100 gives 20. It is only computed when the previous total is positive, to
                    // avoid dividing by zero.
                    if(TotalGeralPeriodoANT > 0)
                        VARTOTAL = ((TotalGeralPeriodo/TotalGeralPeriodoANT)-1)*100;
                    
                    decimal VAR1     = 0;
                    // Percent change for a category, rounded to an integer: 30 against 20 gives
                    // 50. A count that appears from zero is shown as +100 and one that drops to
                    // zero as -100. When both are zero the change stays 0.
                    if(oGeralProblema.pTotalGeralPeriodo > 0 && oGeralProblema.pTotalGeralPeriodoANT > 0)
                        VAR1 = Math.Round(((Convert.ToDecimal(oGeralProblema.pTotalGeralPeriodo) / Convert.ToDecimal(oGeralProblema.pTotalGeralPeriodoANT))-1)*100);
                    else if(oGeralProblema.pTotalGeralPeriodoANT == 0 && oGeralProblema.pTotalGeralPeriodo > 0)
                        VAR1 = 100;
                    else if(oGeralProblema.pTotalGeralPeriodoANT > 0 && oGeralProblema.pTotalGeralPeriodo == 0)
                        VAR1 = -100;
                        
                    decimal VAR2     = 0;
                    if(oGeralTarefa.pTotalGeralPeriodo > 0 && oGeralTarefa.pTotalGeralPeriodoANT > 0)
                        VAR2 = Math.Round(((Convert.ToDecimal(oGeralTarefa.pTotalGeralPeriodo) / Convert.ToDecimal(oGeralTarefa.pTotalGeralPeriodoANT))-1)*100);
                    else if(oGeralTarefa.pTotalGeralPeriodoANT == 0 && oGeralTarefa.pTotalGeralPeriodo > 0)
                        VAR2 = 100;
                    else if(oGeralTarefa.pTotalGeralPeriodoANT > 0 && oGeralTarefa.pTotalGeralPeriodo == 0)
                        VAR2 = -100;

                    decimal VAR3     = 0;
                    if(oGeralDuvida.pTotalGeralPeriodo > 0 && oGeralDuvida.pTotalGeralPeriodoANT > 0)
                        VAR3 = Math.Round(((Convert.ToDecimal(oGeralDuvida.pTotalGeralPeriodo) / Convert.ToDecimal(oGeralDuvida.pTotalGeralPeriodoANT))-1)*100);
                    else if(oGeralDuvida.pTotalGeralPeriodoANT == 0 && oGeralDuvida.pTotalGeralPeriodo > 0)
                        VAR3 = 100;
                    else if(oGeralDuvida.pTotalGeralPeriodoANT > 0 && oGeralDuvida.pTotalGeralPeriodo == 0)
                        VAR3 = -100;

                    decimal VAR4     = 0;
                    if(oGeralMonitoramento.pTotalGeralPeriodo > 0 && oGeralMonitoramento.pTotalGeralPeriodoANT > 0)
                        VAR4 = Math.Round(((Convert.ToDecimal(oGeralMonitoramento.pTotalGeralPeriodo) / Convert.ToDecimal(oGeralMonitoramento.pTotalGeralPeriodoANT))-1)*100);
                    else if(oGeralMonitoramento.pTotalGeralPeriodoANT == 0 && oGeralMonitoramento.pTotalGeralPeriodo > 0)
                        VAR4 = 100;
                    else if(oGeralMonitoramento.pTotalGeralPeriodoANT > 0 && oGeralMonitoramento.pTotalGeralPeriodo == 0)
                        VAR4 = -100;

                    // Previous-period label: its date range, then one line per category with a
                    // non-zero count. With '##,###', a count of 1234 prints as 1,234 under a
                    // culture that uses comma as the group separator.
                    string TXT1     = DataAtualizacaoAnt +
                                     (oGeralProblema.pTotalGeralPeriodoANT  == 0 ? "" : "\r\nTotal Problemas: " + oGeralProblema.pTotalGeralPeriodoANT.ToString("##,###")) +
                                     (oGeralTarefa.pTotalGeralPeriodoANT    == 0 ? "" : "\r\nTotal Tarefas: " + oGeralTarefa.pTotalGeralPeriodoANT.ToString("##,###")) +
                                     (oGeralDuvida.pTotalGeralPeriodoANT    == 0 ? "" : "\r\nTotal Dúvidas: " + oGeralDuvida.pTotalGeralPeriodoANT.ToString("##,###")) +
                                     (oGeralMonitoramento.pTotalGeralPeriodoANT    == 0 ? "" : "\r\nTotal Monitoramento: " + oGeralMonitoramento.pTotalGeralPeriodoANT.ToString("##,###"));
                    // Each category line shows the current count, then ">" for an increase or "<"
                    // otherwise, then the absolute percent. The "##,###" format prints nothing for
                    // 0, so a zero change shows as " < %".
                    string TXT2     = DataAtualizacao +
                                     (oGeralProblema.pTotalGeralPeriodo == 0 ? "" : "\r\nTotal Problemas: " + oGeralProblema.pTotalGeralPeriodo.ToString("##,###") + (VAR1 > 0 ? " > " : " < ") + ((VAR1 < 0) ? (VAR1 * -1).ToString("##,###") : VAR1.ToString("##,###")) + "%") +
                                     (oGeralTarefa.pTotalGeralPeriodo   == 0 ? "" : "\r\nTotal Tarefas: " + oGeralTarefa.pTotalGeralPeriodo.ToString("##,###") + (VAR2 > 0 ? " > " : " < ") + ((VAR2 < 0) ? (VAR2 * -1).ToString("##,###") : VAR2.ToString("##,###")) + "%") +
                                     (oGeralDuvida.pTotalGeralPeriodo   == 0 ? "" : "\r\nTotal Dúvidas: " + oGeralDuvida.pTotalGeralPeriodo.ToString("##,###") + (VAR3 > 0 ? " > " : " < ") + ((VAR3 < 0) ? (VAR3 * -1).ToString("##,###") : VAR3.ToString("##,###")) + "%") +
                                     (oGeralMonitoramento.pTotalGeralPeriodo   == 0 ? "" : "\r\nTotal Monitoramento: " + oGeralMonitoramento.pTotalGeralPeriodo.ToString("##,###") + (VAR4 > 0 ? " > " : " < ") + ((VAR4 < 0) ? (VAR4 * -1).ToString("##,###") : VAR4.ToString("##,###")) + "%");
                    
                    // The previous-period series is added first, so it becomes Series[0] (silver)
                    // and the current period Series[1] (green) in the colouring below.
                    Lista.Add(new TemplateGrafico(new TMP_Chamado_Resumo_TotalGeralPeriodoANT(), ListaATotalGeralPeriodoANT, DevExpress.XtraCharts.ViewType.Bar, CYVIREN.FrameWork.Biblioteca.Funcoes.Medida.PosicaoDivididaEm.Meses, TXT1));
                    // TXT2 is passed to the template as its fifth argument, together with the
                    // current-period list.
                    Lista.Add(new TemplateGrafico(new TMP_Chamado_Resumo_TotalGeralPeriodo(), ListaATotalGeralPeriodo, DevExpress.XtraCharts.ViewType.Bar, CYVIREN.FrameWork.Biblioteca.Funcoes.Medida.PosicaoDivididaEm.Meses, TXT2));
                    
                    // The pie gets no text argument. Its slices come from the four category rows.
                    ListaProp.Add(new TemplateGrafico(new TMP_Chamado_Resumo_Categoria(), ListaACategoria, DevExpress.XtraCharts.ViewType.Pie, CYVIREN.FrameWork.Biblioteca.Funcoes.Medida.PosicaoDivididaEm.Meses));
                }
                else
                {
                    if(TC_Principal.SelectedTabPage == TP_GraficoComparativo)
                        graficoComparativo.Annotations.Clear();

                    if(TC_Principal.SelectedTabPage == TP_GraficoProporcao)
                        graficoProporcao.Annotations.Clear();

                    // Uses the same variation and label logic as the update-all branch. A change
                    // to either copy has to be repeated in the other.
                    if(TC_Principal.SelectedTabPage == TP_GraficoComparativo)
                    {
                        //CALCULA VARIACOES
                        decimal VARTOTAL = 0;
                        if(TotalGeralPeriodoANT > 0)
                            VARTOTAL = ((TotalGeralPeriodo/TotalGeralPeriodoANT)-1)*100;
                        
                        decimal VAR1     = 0;
                        if(oGeralProblema.pTotalGeralPeriodo > 0 && oGeralProblema.pTotalGeralPeriodoANT > 0)
                            VAR1 = Math.Round(((Convert.ToDecimal(oGeralProblema.pTotalGeralPeriodo) / Convert.ToDecimal(oGeralProblema.pTotalGeralPeriodoANT))-1)*100);
                        else if(oGeralProblema.pTotalGeralPeriodoANT == 0 && oGeralProblema.pTotalGeralPeriodo > 0)
                            VAR1 = 100;
                        else if(oGeralProblema.pTotalGeralPeriodoANT > 0 && oGeralProblema.pTotalGeralPeriodo == 0)
                            VAR1 = -100;
                            
                        decimal VAR2     = 0;
                        if(oGeralTarefa.pTotalGeralPeriodo > 0 && oGeralTarefa.pTotalGeralPeriodoANT > 0)
                            VAR2 = Math.Round(((Convert.ToDecimal(oGeralTarefa.pTotalGeralPeriodo) / Convert.ToDecimal(oGeralTarefa.pTotalGeralPeriodoANT))-1)*100);
                        else if(oGeralTarefa.pTotalGeralPeriodoANT == 0 && oGeralTarefa.pTotalGeralPeriodo > 0)
                            VAR2 = 100;
                        else if(oGeralTarefa.pTotalGeralPeriodoANT > 0 && oGeralTarefa.pTotalGeralPeriodo == 0)
                            VAR2 = -100;

                        decimal VAR3     = 0;
                        if(oGeralDuvida.pTotalGeralPeriodo > 0 && oGeralDuvida.pTotalGeralPeriodoANT > 0)
                            VAR3 = Math.Round(((Convert.ToDecimal(oGeralDuvida.pTotalGeralPeriodo) / Convert.ToDecimal(oGeralDuvida.pTotalGeralPeriodoANT))-1)*100);
                        else if(oGeralDuvida.pTotalGeralPeriodoANT == 0 && oGeralDuvida.pTotalGeralPeriodo > 0)
                            VAR3 = 100;
                        else if(oGeralDuvida.pTotalGeralPeriodoANT > 0 && oGeralDuvida.pTotalGeralPeriodo == 0)
                            VAR3 = -100;

                        decimal VAR4     = 0;
                        if(oGeralMonitoramento.pTotalGeralPeriodo > 0 && oGeralMonitoramento.pTotalGeralPeriodoANT > 0)
                            VAR4 = Math.Round(((Convert.ToDecimal(oGeralMonitoramento.pTotalGeralPeriodo) / Convert.ToDecimal(oGeralMonitoramento.pTotalGeralPeriodoANT))-1)*100);
                        else if(oGeralMonitoramento.pTotalGeralPeriodoANT == 0 && oGeralMonitoramento.pTotalGeralPeriodo > 0)
                            VAR4 = 100;
                        else if(oGeralMonitoramento.pTotalGeralPeriodoANT > 0 && oGeralMonitoramento.pTotalGeralPeriodo == 0)
                            VAR4 = -100;

                        string TXT1     = DataAtualizacaoAnt +
                                         (oGeralProblema.pTotalGeralPeriodoANT  == 0 ? "" : "\r\nTotal Problemas: " + oGeralProblema.pTotalGeralPeriodoANT.ToString("##,###")) +
                                         (oGeralTarefa.pTotalGeralPeriodoANT    == 0 ? "" : "\r\nTotal Tarefas: " + oGeralTarefa.pTotalGeralPeriodoANT.ToString("##,###")) +
                                         (oGeralDuvida.pTotalGeralPeriodoANT    == 0 ? "" : "\r\nTotal Dúvidas: " + oGeralDuvida.pTotalGeralPeriodoANT.ToString("##,###")) +
                                         (oGeralMonitoramento.pTotalGeralPeriodoANT    == 0 ? "" : "\r\nTotal Monitoramento: " + oGeralMonitoramento.pTotalGeralPeriodoANT.ToString("##,###"));
                        string TXT2     = DataAtualizacao +
                                         (oGeralProblema.pTotalGeralPeriodo == 0 ? "" : "\r\nTotal Problemas: " + oGeralProblema.pTotalGeralPeriodo.ToString("##,###") + (VAR1 > 0 ? " > " : " < ") + ((VAR1 < 0) ? (VAR1 * -1).ToString("##,###") : VAR1.ToString("##,###")) + "%") +
                                         (oGeralTarefa.pTotalGeralPeriodo   == 0 ? "" : "\r\nTotal Tarefas: " + oGeralTarefa.pTotalGeralPeriodo.ToString("##,###") + (VAR2 > 0 ? " > " : " < ") + ((VAR2 < 0) ? (VAR2 * -1).ToString("##,###") : VAR2.ToString("##,###")) + "%") +
                                         (oGeralDuvida.pTotalGeralPeriodo   == 0 ? "" : "\r\nTotal Dúvidas: " + oGeralDuvida.pTotalGeralPeriodo.ToString("##,###") + (VAR3 > 0 ? " > " : " < ") + ((VAR3 < 0) ? (VAR3 * -1).ToString("##,###") : VAR3.ToString("##,###")) + "%") +
                                         (oGeralMonitoramento.pTotalGeralPeriodo   == 0 ? "" : "\r\nTotal Monitoramento: " + oGeralMonitoramento.pTotalGeralPeriodo.ToString("##,###") + (VAR4 > 0 ? " > " : " < ") + ((VAR4 < 0) ? (VAR4 * -1).ToString("##,###") : VAR4.ToString("##,###")) + "%");
                        
                        Lista.Add(new TemplateGrafico(new TMP_Chamado_Resumo_TotalGeralPeriodoANT(), ListaATotalGeralPeriodoANT, DevExpress.XtraCharts.ViewType.Bar, CYVIREN.FrameWork.Biblioteca.Funcoes.Medida.PosicaoDivididaEm.Meses, TXT1));
                        Lista.Add(new TemplateGrafico(new TMP_Chamado_Resumo_TotalGeralPeriodo(), ListaATotalGeralPeriodo, DevExpress.XtraCharts.ViewType.Bar, CYVIREN.FrameWork.Biblioteca.Funcoes.Medida.PosicaoDivididaEm.Meses, TXT2));
                    }
                    else if(TC_Principal.SelectedTabPage == TP_GraficoProporcao)
                    {
                        // On the Proportion tab only the pie list is filled, and the bar lists
                        // stay empty.
                        ListaProp.Add(new TemplateGrafico(new TMP_Chamado_Resumo_Categoria(), ListaACategoria, DevExpress.XtraCharts.ViewType.Pie, CYVIREN.FrameWork.Biblioteca.Funcoes.Medida.PosicaoDivididaEm.Meses));
                    }
                }
                #endregion
                
                #region "CRIA ESTILOS DA TELA"
                // Titles are cleared only on the charts about to be rebuilt, so a new title is not
                // stacked on top of an old one.
                if(ceAtualizarTodos.Checked)
                {
                    if(graficoProporcao.Titles.Count > 0)
                        graficoProporcao.Titles.Clear();
                    
                    if(graficoComparativo.Titles.Count > 0)
                        graficoComparativo.Titles.Clear();
                }
                else
                {
                    if(TC_Principal.SelectedTabPage == TP_GraficoProporcao)
                    {
                        if(graficoProporcao.Titles.Count > 0)
                            graficoProporcao.Titles.Clear();
                    }
                    if(TC_Principal.SelectedTabPage == TP_GraficoComparativo)
                    {
                        if(graficoComparativo.Titles.Count > 0)
                            graficoComparativo.Titles.Clear();
                    }
                }

                #region "GRÁFICO POR CATEGORIA"
                // One title object is configured here and attached to at most one chart below.
                // Which chart gets it depends on the update-all box and the current tab.
                ChartTitle ChartTitleProporcao = new ChartTitle();
                ChartTitleProporcao.Dock             = ChartTitleDockStyle.Top;
                ChartTitleProporcao.Font             = new Font("Tahoma", 16);
                ChartTitleProporcao.Alignment        = System.Drawing.StringAlignment.Center;
                
                // Both title texts include the period text. The client name is prefixed only to
                // the Proportion title, and only when that tab is current.
                string TituloProporcao = "Gráfico de Atendimento por Categoria\r\n(" + DataAtualizacao + ")";
                string TituloComparativo = "Gráfico de Atendimento Comparativo\r\n(" + DataAtualizacao + ")";
                
                // The title's text depends on the current tab, not on the chart it is attached to.
                // In the "update all" branch it is overwritten through Titles[0].Text.
                if(TC_Principal.SelectedTabPage == TP_GraficoProporcao)
                    ChartTitleProporcao.Text = leCliente.Text + "\r\n" + TituloProporcao;
                else if(TC_Principal.SelectedTabPage == TP_GraficoComparativo)
                    ChartTitleProporcao.Text = TituloComparativo;
                
                // Antialiased text, with an indent of 30 applied to the title.
                ChartTitleProporcao.Antialiasing     = true;
                ChartTitleProporcao.Indent           = 30;

                #endregion
                #region "GRÁFICO COMPARATIVO"

                if(ceAtualizarTodos.Checked)
                {
                    // In update-all mode the Comparative chart gets a new title object of its own,
                    // so each chart carries a separate title.
                    ChartTitle ChartTitleEvolucao = new ChartTitle();
                    ChartTitleEvolucao.Dock             = ChartTitleDockStyle.Top;
                    ChartTitleEvolucao.Font             = new Font("Tahoma", 16);
                    ChartTitleEvolucao.Alignment        = System.Drawing.StringAlignment.Center;
                    
                    graficoComparativo.Titles.Add(ChartTitleEvolucao);
                    // Titles[0] is the title just added, because the collection was cleared above.
                    graficoComparativo.Titles[0].Text   = TituloComparativo;
                    
                    graficoProporcao.Titles.Add(ChartTitleProporcao);
                    // Overwrites any text set from the current tab, so in update-all mode the
                    // Proportion title has no client-name line.
                    graficoProporcao.Titles[0].Text     = TituloProporcao;
                }
                else
                {
                    // The shared title goes only to the chart on the current tab, and on any other
                    // tab it is attached nowhere.
                    if(TC_Principal.SelectedTabPage == TP_GraficoComparativo)
                        graficoComparativo.Titles.Add(ChartTitleProporcao);
                    else if(TC_Principal.SelectedTabPage == TP_GraficoProporcao)
                        graficoProporcao.Titles.Add(ChartTitleProporcao);
                }

                #endregion

                //ADICIONA NOS GRÁFICOS AS LISTAS E CONFIGUA NA TELA
                if(ceAtualizarTodos.Checked)
                {
                    #region "GRÁFICO PROPORÇÃO DAS CATEGORIAS"
                    // Legend placement is set before the template is assigned, to the right
                    // outside the plot and aligned to its top.
                    graficoProporcao.pLegendaAlinhamentoHorizontal  = LegendAlignmentHorizontal.RightOutside;
                    graficoProporcao.pLegendaAlinhamentoVertical    = LegendAlignmentVertical.Top;
                    // The series are rebuilt from ListaProp, so Series[0] below is the pie made
                    // from the four category rows.
                    graficoProporcao.Template                       = ListaProp;
                    #region "FORMATA GRÁFICO DE PZIZA"
                    // Pie formatting runs only when the template really produced pie point
                    // options. It shows argument and raw counts, not percentages, with whole
                    // numbers.
                    if(graficoProporcao.Series[0].PointOptions as DevExpress.XtraCharts.PiePointOptions != null)
                    {
                        // View of that pie series. The settings below draw every slice at full
                        // size and pulled apart.
                        PieSeriesView view = graficoProporcao.Series[0].View     as PieSeriesView;
                        
                        // A SizeAsPercentage of 100 draws the pie at the full size available to
                        // it.
                        view.SizeAsPercentage                                    = 100;
                        ((PiePointOptions)graficoProporcao.Series[0].PointOptions).PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
                        // Every slice is exploded outward from the centre.
                        view.ExplodeMode                                         = PieExplodeMode.All;
                        ((PiePointOptions)graficoProporcao.Series[0].PointOptions).PercentOptions.ValueAsPercent = false;
                        // Whole-number labels, so the counts show without decimals.
                        SetNumericOptions(graficoProporcao.Series[0], NumericFormat.Number, 0);
                        ((PiePointOptions)graficoProporcao.Series[0].LegendPointOptions).PointView = DevExpress.XtraCharts.PointView.Argument;
                    }
                    #endregion
                    #endregion
                    #region "GRÁFICO COMPARATIVO"
                    // Same legend placement as the pie chart.
                    graficoComparativo.pLegendaAlinhamentoHorizontal = LegendAlignmentHorizontal.RightOutside;
                    graficoComparativo.pLegendaAlinhamentoVertical = LegendAlignmentVertical.Top;
                    graficoComparativo.Template = Lista;
                    #region "FORMATA GRÁFICO DE PZIZA"
                    // Cast to a bar view, because both series were built with ViewType.Bar in the
                    // template list.
                    DevExpress.XtraCharts.BarSeriesView oViewCobranca = graficoComparativo.Series[0].View as DevExpress.XtraCharts.BarSeriesView;
                    oViewCobranca.Color = Color.Silver;
                    // Solid fills replace the default look, so the two periods differ by colour
                    // alone.
                    oViewCobranca.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;

                    DevExpress.XtraCharts.BarSeriesView oViewCli = graficoComparativo.Series[1].View as DevExpress.XtraCharts.BarSeriesView;
                    oViewCli.Color = Color.Green;
                    oViewCli.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
                    #endregion
                    #endregion
                }
                else
                {
                    // Repeats the update-all formatting for the single chart on the current tab.
                    if(TC_Principal.SelectedTabPage == TP_GraficoProporcao)
                    {
                        #region "GRÁFICO PROPORÇÃO DAS CATEGORIAS"
                        graficoProporcao.pLegendaAlinhamentoHorizontal = LegendAlignmentHorizontal.RightOutside;
                        graficoProporcao.pLegendaAlinhamentoVertical = LegendAlignmentVertical.Top;
                        graficoProporcao.Template = ListaProp;
                        if(graficoProporcao.Series[0].PointOptions as DevExpress.XtraCharts.PiePointOptions != null)
                        {
                            PieSeriesView view = graficoProporcao.Series[0].View     as PieSeriesView;
                            
                            view.SizeAsPercentage                                    = 100;
                            ((PiePointOptions)graficoProporcao.Series[0].PointOptions).PointView = DevExpress.XtraCharts.PointView.ArgumentAndValues;
                            view.ExplodeMode                                         = PieExplodeMode.All;
                            ((PiePointOptions)graficoProporcao.Series[0].PointOptions).PercentOptions.ValueAsPercent = false;
                            SetNumericOptions(graficoProporcao.Series[0], NumericFormat.Number, 0);
                            ((PiePointOptions)graficoProporcao.Series[0].LegendPointOptions).PointView = DevExpress.XtraCharts.PointView.Argument;
                        }
                        #endregion
                    }
                    else if(TC_Principal.SelectedTabPage == TP_GraficoComparativo)
                    {
                        #region "GRÁFICO COMPARATIVO DO PERÍODO"
                        graficoComparativo.pLegendaAlinhamentoHorizontal = LegendAlignmentHorizontal.RightOutside;
                        graficoComparativo.pLegendaAlinhamentoVertical = LegendAlignmentVertical.Top;
                        graficoComparativo.Template = Lista;
                        // Same silver and green colouring as the update-all branch, so both paths
                        // render the periods alike.
                        DevExpress.XtraCharts.BarSeriesView oViewBar = graficoComparativo.Series[0].View as DevExpress.XtraCharts.BarSeriesView;
                        oViewBar.Color = Color.Silver;
                        oViewBar.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;

                        DevExpress.XtraCharts.BarSeriesView oViewBarTotal = graficoComparativo.Series[1].View as DevExpress.XtraCharts.BarSeriesView;
                        oViewBarTotal.Color = Color.Green;
                        oViewBarTotal.FillStyle.FillMode = DevExpress.XtraCharts.FillMode.Solid;
                        #endregion
                    }
                }
                #endregion
                // Closes the wait window after a complete build.
                iFrom.FinalizaTela();
            }
            catch(Exception erro)
            {
                // The wait window is closed before the error message is shown.
                iFrom.FinalizaTela();
                TMP_Mensagens.MensagemErro(erro.Message);
            }
        }

        #endregion

        #region "ABA SLA"
        /// <summary>
        /// Loads the SLA grid for the chosen period and client. The grouping by client and then
        /// month is applied only the first time, while gridViewPrazos.Template is still null, so
        /// later refreshes keep the user's current grouping. Returns false after showing the error.
        /// </summary>
        private bool AtualizaPrazos()
        {
            // The wait window is closed on both paths, as in the other loaders.
            FRM_MensagemAguarde iFrom = new FRM_MensagemAguarde();
            // Empty list whose runtime type is passed to the BLL as the list type to build. It is
            // then replaced by the query result.
            BindingList<ENT_Chamado_EvolucaoAtendimento_Canal> ListaBindingList = new BindingList<ENT_Chamado_EvolucaoAtendimento_Canal>();
            
            try
            {
                iFrom.MostraTela();

                // Uses the same period bounds as the other loaders, the start date at midnight and
                // the end date at 23:59, for the client in aPes_CodigoFiltro, where null means
                // all.
                ListaBindingList = (BindingList<ENT_Chamado_EvolucaoAtendimento_Canal>)bllChamado.Chamados_EvolucaoAtendimento_Canal(new ENT_Chamado_EvolucaoAtendimento_Canal(), ListaBindingList.GetType(), Convert.ToDateTime(dePeriodos.pDataInicial).Date, Convert.ToDateTime(Convert.ToDateTime(dePeriodos.pDataFinal).Date.AddHours(23)).AddMinutes(59), aPes_CodigoFiltro);

                if (!bllChamado.pErro.Equals(""))
                    throw new Exception(bllChamado.pErro);

                 string Titulo = Convert.ToDateTime(dePeriodos.pDataInicial).Date.ToShortDateString() + " à " + Convert.ToDateTime(dePeriodos.pDataFinal).Date.ToShortDateString();
                // The caption carries the period, and Imprimir uses the caption as the print
                // title.
                this.TP_ResumoPrazos.Text = "Relatório SLA - " + Titulo;
                
                // Unbinding first makes the grid drop the previous list before the new one is
                // bound, even when the new list has the same type.
                grid.DataSource = null;
                grid.DataSource = ListaBindingList;

                if(gridViewPrazos.Template == null)
                {
                    gridViewPrazos.Template = new ENT_Chamado_EvolucaoAtendimento_Canal();
                    // Grouping follows call order, with client first and month inside it. The
                    // indexer looks columns up by field name, so both properties must exist on the
                    // bound type.
                    gridViewPrazos.Columns["pPes_FantasiaCliente"].Group();
                    gridViewPrazos.Columns["pMes"].Group();
                    // Groups open expanded, and AutoExpandAllGroups, set in InitializeComponent,
                    // keeps later regroupings expanded too.
                    gridViewPrazos.ExpandAllGroups();
                }
                
                iFrom.FinalizaTela();

                return true;
            }
            catch(Exception erro)
            {
                iFrom.FinalizaTela();
                TMP_Mensagens.MensagemErro(erro.Message);
                // False tells the caller the section failed. btnAtualizar_Click does not read the
                // value.
                return false;
            }
        }
        #endregion

        #region "ABA BACKUPS"
        /// <summary>
        /// Same pattern as AtualizaPrazos for the backup grid, grouped by client and then by
        /// equipment name. The group columns must exist on ENT_RelatorioBackups or the indexer
        /// lookup fails on the first load.
        /// </summary>
        private bool AtualizaBackups()
        {
            FRM_MensagemAguarde iFrom = new FRM_MensagemAguarde();
            BindingList<ENT_RelatorioBackups> ListaBindingList = new BindingList<ENT_RelatorioBackups>();
            
            try
            {
                iFrom.MostraTela();

                // Backup routines for the same period bounds and client filter as the other
                // sections.
                ListaBindingList = (BindingList<ENT_RelatorioBackups>)bllChamado.Backups_Relatorios(new ENT_RelatorioBackups(), ListaBindingList.GetType(), Convert.ToDateTime(dePeriodos.pDataInicial).Date, Convert.ToDateTime(Convert.ToDateTime(dePeriodos.pDataFinal).Date.AddHours(23)).AddMinutes(59), aPes_CodigoFiltro);

                if (!bllChamado.pErro.Equals(""))
                    throw new Exception(bllChamado.pErro);

                 string Titulo = Convert.ToDateTime(dePeriodos.pDataInicial).Date.ToShortDateString() + " à " + Convert.ToDateTime(dePeriodos.pDataFinal).Date.ToShortDateString();
                // Caption with the period, reused by Imprimir as the print title.
                TP_Backups.Text = "Relatório Rotinas de Backup - " + Titulo;
                
                // Unbound before rebinding, for the same reason as the SLA grid.
                gridBackup.DataSource = null;
                gridBackup.DataSource = ListaBindingList;

                if(gridViewBackup.Template == null)
                {
                    gridViewBackup.Template = new ENT_RelatorioBackups();
                    gridViewBackup.Columns["pPes_FantasiaCliente"].Group();
                    gridViewBackup.Columns["pEqu_Nome"].Group();
                    gridViewBackup.ExpandAllGroups();
                }
                
                iFrom.FinalizaTela();

                return true;
            }
            catch(Exception erro)
            {
                iFrom.FinalizaTela();
                TMP_Mensagens.MensagemErro(erro.Message);
                // btnAtualizar_Click does not read this value. After a failure the grid keeps
                // whatever it held before, and the e-mail PDF uses that.
                return false;
            }
        }

        #endregion
        
        #region "ABA EVOLUÇÃO"

        /// <summary>
        /// Builds one line series per bucket for the Evolution chart: total, Tarefa, Duvida,
        /// Monitoramento and Problema. Each bucket sums pTotalChamados per pMes, with a linear
        /// search per row, so the work grows with rows times months.
        /// </summary>
        private bool AtualizaGraficoEvolucaoCategoria()
        {
            FRM_MensagemAguarde iFrom = new FRM_MensagemAguarde();
            // This local hides the field of the same name, so this load leaves the
            // Comparative/Proportion data untouched.
            BindingList<ENT_Chamado_EvolucaoAtendimento_Categoria> oListaChamados = new BindingList<ENT_Chamado_EvolucaoAtendimento_Categoria>();
            
            try
            {
                iFrom.MostraTela();

                // Returns rows carrying a month, a category and a count.
                oListaChamados = (BindingList<ENT_Chamado_EvolucaoAtendimento_Categoria>)bllChamado.Chamados_EvolucaoAtendimento_Categoria(new ENT_Chamado_EvolucaoAtendimento_Categoria(), oListaChamados.GetType(), Convert.ToDateTime(dePeriodos.pDataInicial).Date, Convert.ToDateTime(Convert.ToDateTime(dePeriodos.pDataFinal).Date.AddHours(23)).AddMinutes(59), aPes_CodigoFiltro);

                if(!bllChamado.pErro.Equals(""))
                    throw new Exception(bllChamado.pErro);
                
                #region "CARREGA E AGRUPA AS INFORMAÇÕES POR CATEGORIA E MONTA OS GRÁFICOS DE EVOLUÇÃO"
                // Ends with five template entries, one per line series.
                BindingList<TemplateGrafico> Lista = new BindingList<TemplateGrafico>();
                
                // Per-month buckets: ListaA1 holds the total of all categories, ListaA2 Tarefa,
                // ListaDuvidas, ListaMonitoramento, and ListaA4 Problema. ListaA2 uses its own
                // TMP_ type, while the others reuse the query's type.
                BindingList<ENT_Chamado_EvolucaoAtendimento_Categoria> ListaA1   = new BindingList<ENT_Chamado_EvolucaoAtendimento_Categoria>();
                BindingList<TMP_Chamado_EvolucaoAtendimento_Categoria_Tarefas> ListaA2  = new BindingList<TMP_Chamado_EvolucaoAtendimento_Categoria_Tarefas>();
                BindingList<ENT_Chamado_EvolucaoAtendimento_Categoria> ListaDuvidas     = new BindingList<ENT_Chamado_EvolucaoAtendimento_Categoria>();
                BindingList<ENT_Chamado_EvolucaoAtendimento_Categoria> ListaMonitoramento     = new BindingList<ENT_Chamado_EvolucaoAtendimento_Categoria>();
                BindingList<ENT_Chamado_EvolucaoAtendimento_Categoria> ListaA4   = new BindingList<ENT_Chamado_EvolucaoAtendimento_Categoria>();

                // Reused by each bucket search to record whether the month already had an entry.
                bool Existe;
                foreach(ENT_Chamado_EvolucaoAtendimento_Categoria oChamado in oListaChamados)
                {
                    #region "BUMS - GERAL"
                    // Example: rows (month A, Tarefa, 3), (A, Problema, 2) and (B, Tarefa, 1) give
                    // ListaA1 A=5 and B=1, ListaA2 A=3 and B=1, and ListaA4 A=2.
                    Existe = false;
                    foreach(var ItemA1 in ListaA1)
                    {
                        ENT_Chamado_EvolucaoAtendimento_Categoria C = (ENT_Chamado_EvolucaoAtendimento_Categoria)ItemA1;
                        // Months are matched with ==, and the buckets keep the order in which each
                        // month first appears in the query result.
                        if(C.pMes == oChamado.pMes)
                        {
                            C.pTotalChamados   += oChamado.pTotalChamados;
                            Existe              = true;
                            break;
                        }
                    }

                    if(!Existe)
                    {
                        // A new bucket copies only the count and the month. Its category is left
                        // at the type's default.
                        ENT_Chamado_EvolucaoAtendimento_Categoria C = new ENT_Chamado_EvolucaoAtendimento_Categoria();
                        C.pTotalChamados    = oChamado.pTotalChamados;
                        C.pMes              = oChamado.pMes;
                        ListaA1.Add(C);
                    }
                    #endregion
                    
                    #region "BUMS - TAREFAS"
                    // Category matching is an exact, case-sensitive string comparison. A category
                    // spelled differently, for example with an accent, still counts toward the
                    // total but toward no specific bucket.
                    if (oChamado.pCategoria== "Tarefa")
                    {
                        // Same search as the total bucket, limited to rows whose category is
                        // exactly Tarefa.
                        Existe = false;
                        foreach(var ItemA2 in ListaA2)
                        {
                            TMP_Chamado_EvolucaoAtendimento_Categoria_Tarefas C = (TMP_Chamado_EvolucaoAtendimento_Categoria_Tarefas)ItemA2;
                            if(C.pMes == oChamado.pMes)
                            {
                                C.pTotalChamados += oChamado.pTotalChamados;
                                Existe           = true;
                                break;
                            }
                        }

                        if(!Existe)
                        {
                            TMP_Chamado_EvolucaoAtendimento_Categoria_Tarefas C = new TMP_Chamado_EvolucaoAtendimento_Categoria_Tarefas();
                            C.pTotalChamados   = oChamado.pTotalChamados;
                            C.pMes             = oChamado.pMes;
                            ListaA2.Add(C);
                        }
                    }
                    #endregion
                    
                    #region "BUMS - PROBLEMAS"
                    if (oChamado.pCategoria== "Problema")
                    {
                        // Problema rows go to ListaA4, which becomes the last series in Lista.
                        Existe = false;
                        foreach(var ItemA1 in ListaA4)
                        {
                            ENT_Chamado_EvolucaoAtendimento_Categoria C = (ENT_Chamado_EvolucaoAtendimento_Categoria)ItemA1;
                            if(C.pMes == oChamado.pMes)
                            {
                                C.pTotalChamados   += oChamado.pTotalChamados;
                                Existe              = true;
                                break;
                            }
                        }

                        if(!Existe)
                        {
                            ENT_Chamado_EvolucaoAtendimento_Categoria C = new ENT_Chamado_EvolucaoAtendimento_Categoria();
                            C.pTotalChamados    = oChamado.pTotalChamados;
                            C.pMes              = oChamado.pMes;
                            ListaA4.Add(C);
                        }
                    }
                    #endregion
                    
                    #region "BUMS - DUVIDAS"
                    if (oChamado.pCategoria== "Duvida")
                    {
                        // Matched against 'Duvida' with no accent.
                        Existe = false;
                        foreach(var _Item in ListaDuvidas)
                        {
                            ENT_Chamado_EvolucaoAtendimento_Categoria C = (ENT_Chamado_EvolucaoAtendimento_Categoria)_Item;
                            if(C.pMes == oChamado.pMes)
                            {
                                C.pTotalChamados   += oChamado.pTotalChamados;
                                Existe              = true;
                                break;
                            }
                        }

                        if(!Existe)
                        {
                            ENT_Chamado_EvolucaoAtendimento_Categoria C = new ENT_Chamado_EvolucaoAtendimento_Categoria();
                            C.pTotalChamados    = oChamado.pTotalChamados;
                            C.pMes              = oChamado.pMes;
                            ListaDuvidas.Add(C);
                        }
                    }
                    #endregion

                    #region "BUMS - MONITORAMENTO"
                    if (oChamado.pCategoria== "Monitoramento")
                    {
                        // Monitoramento rows, bucketed the same way.
                        Existe = false;
                        foreach(var _ItemMonitoramento in ListaMonitoramento)
                        {
                            ENT_Chamado_EvolucaoAtendimento_Categoria C = (ENT_Chamado_EvolucaoAtendimento_Categoria)_ItemMonitoramento;
                            if(C.pMes == oChamado.pMes)
                            {
                                C.pTotalChamados   += oChamado.pTotalChamados;
                                Existe              = true;
                                break;
                            }
                        }

                        if(!Existe)
                        {
                            ENT_Chamado_EvolucaoAtendimento_Categoria C = new ENT_Chamado_EvolucaoAtendimento_Categoria();
                            C.pTotalChamados    = oChamado.pTotalChamados;
                            C.pMes              = oChamado.pMes;
                            ListaMonitoramento.Add(C);
                        }
                    }
                    #endregion
                }

                #region "CAPTURA A DATA NO MODELO ENVIADO POR EMAIL"
                // Same period text as the other charts use.
                string DataAtualizacao = Convert.ToDateTime(dePeriodos.pDataInicial).Date.ToShortDateString() + " à " + Convert.ToDateTime(dePeriodos.pDataFinal).Date.ToShortDateString();
                #endregion

                #region "MONTA O GRÁFICO DE DADOS"
                // Annotations from the last build are removed.
                graficoEvolucao.Annotations.Clear();
                // The order added here fixes Series[0..4] in the chart, and the pane and axis code
                // below depends on it: Series[1] is Tarefas, Series[2] Duvidas, Series[3]
                // Monitoramento and Series[4] Problemas.
                Lista.Add(new TemplateGrafico(new ENT_Chamado_EvolucaoAtendimento_Categoria(), ListaA1, DevExpress.XtraCharts.ViewType.Line, CYVIREN.FrameWork.Biblioteca.Funcoes.Medida.PosicaoDivididaEm.Meses));
                Lista.Add(new TemplateGrafico(new TMP_Chamado_EvolucaoAtendimento_Categoria_Tarefas(), ListaA2, DevExpress.XtraCharts.ViewType.Line, CYVIREN.FrameWork.Biblioteca.Funcoes.Medida.PosicaoDivididaEm.Meses));
                Lista.Add(new TemplateGrafico(new ENT_Chamado_EvolucaoAtendimento_Duvidas(), ListaDuvidas, DevExpress.XtraCharts.ViewType.Line, CYVIREN.FrameWork.Biblioteca.Funcoes.Medida.PosicaoDivididaEm.Meses));
                Lista.Add(new TemplateGrafico(new ENT_Chamado_EvolucaoAtendimento_Monitoramento(), ListaMonitoramento, DevExpress.XtraCharts.ViewType.Line, CYVIREN.FrameWork.Biblioteca.Funcoes.Medida.PosicaoDivididaEm.Meses));
                Lista.Add(new TemplateGrafico(new ENT_Chamado_EvolucaoAtendimento_Categoria_Problemas(), ListaA4, DevExpress.XtraCharts.ViewType.Line, CYVIREN.FrameWork.Biblioteca.Funcoes.Medida.PosicaoDivididaEm.Meses));
                #endregion

                #region "CRIA ESTILOS DA TELA"
                // Cleared so that repeated refreshes do not stack titles.
                if(graficoEvolucao.Titles.Count > 0)
                    graficoEvolucao.Titles.Clear();
                
                ChartTitle ChartTitleEvolucao = new ChartTitle();
                ChartTitleEvolucao.Dock             = ChartTitleDockStyle.Top;
                ChartTitleEvolucao.Font             = new Font("Tahoma", 16);
                ChartTitleEvolucao.Alignment        = System.Drawing.StringAlignment.Center;
                string TituloEvolucao = "Evolução Atendimento por Categoria\r\n(" + DataAtualizacao + ")";
                ChartTitleEvolucao.Text             = (leCliente.Text != "TODOS" ? "" : "TODOS") + "\r\n" + TituloEvolucao;
                ChartTitleEvolucao.Antialiasing     = true;
                ChartTitleEvolucao.Indent           = 30;
                graficoEvolucao.Titles.Add(ChartTitleEvolucao);
                
                graficoEvolucao.pLegendaAlinhamentoHorizontal = LegendAlignmentHorizontal.RightOutside;
                graficoEvolucao.pLegendaAlinhamentoVertical = LegendAlignmentVertical.Top;
                // Rebuilds the series from Lista. The pane and axis code below indexes them by
                // position.
                graficoEvolucao.Template = Lista;
                
                // The diagram set in InitializeComponent is an XYDiagram with four extra panes.
                XYDiagram diagram = graficoEvolucao.Diagram as XYDiagram;

                // Panes are stacked from top to bottom.
                diagram.PaneLayoutDirection = PaneLayoutDirection.Vertical;
                // Secondary axes are cleared on every refresh. Without this, each click would add
                // another set of Tarefas, Duvidas, Monitoramento and Problemas axes.
                diagram.SecondaryAxesY.Clear();

                // All panes get the same weight of 15, so the total and the four categories share
                // the height equally.
                diagram.DefaultPane.Weight = 15;
                
                // GERAL
                if (ListaA1.Count> 0)
                {
                    // Fixed range. With no rows at all this block is skipped, and the axis keeps
                    // its earlier range settings.
                    diagram.AxisY.Range.Auto = false;
                    // Example: monthly totals of 4, 9 and 6 give a range from 4 to 9.
                    var min = ListaA1.Min(x => x.pTotalChamados);
                    var max = ListaA1.Max(x => x.pTotalChamados);
                    // When every month has the same total the range would be empty. Lowering min
                    // by one gives a visible span, for example 7..7 becomes 6..7.
                    if(min == max)
                        min--;
                    // MinValue is set to 0 first so the new MaxValue is never below the current
                    // minimum while the range is being replaced. It is then raised to the real
                    // minimum.
                    diagram.AxisY.Range.MinValue = 0;
                    diagram.AxisY.Range.MaxValue = max;
                    diagram.AxisY.Range.MinValue = min;
                    
                    // The default pane is hidden in InitializeComponent and is shown here only
                    // when there is a total series to plot.
                    diagram.DefaultPane.Visible = true;
                }
                    
                // The Tarefas series is placed in Panes[0], which the designer names
                // PainelTarefas. The total series stays in the default pane.
                diagram.Panes[0].Weight = 15;
                diagram.Panes[0].Visible = true;
                ((LineSeriesView)graficoEvolucao.Series[1].View).Pane = diagram.Panes[0];

                // TAREFAS
                SecondaryAxisY myAxisYSecondary1 = new SecondaryAxisY("AxisTarefas");
                // A new axis object is created on each refresh and titled for its category. Near
                // alignment places it on the left side.
                myAxisYSecondary1.GridLines.Visible = true;
                myAxisYSecondary1.Title.Text = "Tarefas";
                myAxisYSecondary1.Alignment = AxisAlignment.Near;
                
                // Without Tarefa rows this block is skipped, and the new axis's range is left
                // untouched.
                if(ListaA2.Count > 0)
                {
                    myAxisYSecondary1.Range.Auto = false;
                    var min = ListaA2.Min(x => x.pTotalChamados);
                    var max = ListaA2.Max(x => x.pTotalChamados);
                    if(min == max)
                        min--;
                    myAxisYSecondary1.Range.MinValue = 0;
                    myAxisYSecondary1.Range.MaxValue = max;
                    myAxisYSecondary1.Range.MinValue = min;
                }
                // Side margins add room at both ends of the range, so the extreme points do not
                // sit on the pane edge.
                myAxisYSecondary1.Range.SideMarginsEnabled = true;
                // The axis is added to the diagram first, and the Tarefas series is then plotted
                // against it.
                diagram.SecondaryAxesY.Add(myAxisYSecondary1);
                ((LineSeriesView)graficoEvolucao.Series[1].View).AxisY = myAxisYSecondary1;

                // Panes[1] receives the Duvidas series, matching the PainelDuvidas pane defined in
                // the designer.
                diagram.Panes[1].Weight = 15;
                diagram.Panes[1].Visible = true;
                ((LineSeriesView)graficoEvolucao.Series[2].View).Pane = diagram.Panes[1];

                // Dúvidas
                SecondaryAxisY myAxisYSecondary2 = new SecondaryAxisY("AxisDuvidas");
                // Axis for Duvidas, with the same setup as the Tarefas axis.
                myAxisYSecondary2.GridLines.Visible = true;
                myAxisYSecondary2.Title.Text = "Dúvidas";
                myAxisYSecondary2.Alignment = AxisAlignment.Near;
                
                if(ListaDuvidas.Count > 0)
                {
                    myAxisYSecondary2.Range.Auto = false;
                    var min = ListaDuvidas.Min(x => x.pTotalChamados);
                    var max = ListaDuvidas.Max(x => x.pTotalChamados);
                    if(min == max)
                        min--;
                    myAxisYSecondary2.Range.MinValue = 0;
                    myAxisYSecondary2.Range.MaxValue = max;
                    myAxisYSecondary2.Range.MinValue = min;
                }
                myAxisYSecondary2.Range.SideMarginsEnabled = true;
                diagram.SecondaryAxesY.Add(myAxisYSecondary2);
                ((LineSeriesView)graficoEvolucao.Series[2].View).AxisY = myAxisYSecondary2;

                // Monitoramento
                diagram.Panes[2].Weight = 15;
                // Panes[2] holds Monitoramento, which is Series[3].
                diagram.Panes[2].Visible = true;
                ((LineSeriesView)graficoEvolucao.Series[3].View).Pane = diagram.Panes[2];

                // The variable numbered 4 is the Monitoramento axis, while number 3 belongs to the
                // Problemas axis further down.
                SecondaryAxisY myAxisYSecondary4 = new SecondaryAxisY("AxisMonitoramento");
                myAxisYSecondary4.GridLines.Visible = true;
                myAxisYSecondary4.Title.Text = "Monitoramento";
                myAxisYSecondary4.Alignment = AxisAlignment.Near;
                
                if(ListaMonitoramento.Count > 0)
                {
                    myAxisYSecondary4.Range.Auto = false;
                    var min = ListaMonitoramento.Min(x => x.pTotalChamados);
                    var max = ListaMonitoramento.Max(x => x.pTotalChamados);
                    if(min == max)
                        min--;
                    myAxisYSecondary4.Range.MinValue = 0;
                    myAxisYSecondary4.Range.MaxValue = max;
                    myAxisYSecondary4.Range.MinValue = min;
                }
                myAxisYSecondary4.Range.SideMarginsEnabled = true;
                diagram.SecondaryAxesY.Add(myAxisYSecondary4);
                ((LineSeriesView)graficoEvolucao.Series[3].View).AxisY = myAxisYSecondary4;
                
                // Problemas
                diagram.Panes[3].Weight = 15;
                // Panes[3] holds Problemas, which is Series[4].
                diagram.Panes[3].Visible = true;
                ((LineSeriesView)graficoEvolucao.Series[4].View).Pane = diagram.Panes[3];

                SecondaryAxisY myAxisYSecondary3 = new SecondaryAxisY("AxisProblemas");
                myAxisYSecondary3.GridLines.Visible = true;
                myAxisYSecondary3.Title.Text = "Problemas";
                myAxisYSecondary3.Alignment = AxisAlignment.Near;
                
                if(ListaA4.Count > 0)
                {
                    myAxisYSecondary3.Range.Auto = false;
                    var min = ListaA4.Min(x => x.pTotalChamados);
                    var max = ListaA4.Max(x => x.pTotalChamados);
                    if(min == max)
                        min--;
                    myAxisYSecondary3.Range.MinValue = 0;
                    myAxisYSecondary3.Range.MaxValue = max;
                    myAxisYSecondary3.Range.MinValue = min;
                }
                myAxisYSecondary3.Range.SideMarginsEnabled = true;
                diagram.SecondaryAxesY.Add(myAxisYSecondary3);
                ((LineSeriesView)graficoEvolucao.Series[4].View).AxisY = myAxisYSecondary3;
                #endregion
                #endregion
                iFrom.FinalizaTela();
                // True on success. The caller does not read the value.
                return true;
            }
            catch(Exception erro)
            {
                iFrom.FinalizaTela();
                TMP_Mensagens.MensagemErro(erro.Message);
                return false;
            }
        }
        #endregion

        #region "ABA DEPARTAMENTOS"
        /// <summary>
        /// Builds one bar series per month for the Departments chart. Rows are ordered by pMes and
        /// split wherever the month changes, and each group becomes a series named after its month.
        /// </summary>
        private bool AtualizaGraficoEvolucaoDepartamento()
        {
            FRM_MensagemAguarde iFrom = new FRM_MensagemAguarde();
            // This local hides the field of the same name, so the summary data is left untouched.
            BindingList<TMP_Chamado_EvolucaoAtendimento_Departamentos> oListaChamados = new BindingList<TMP_Chamado_EvolucaoAtendimento_Departamentos>();
            
            try
            {
                iFrom.MostraTela();

                oListaChamados = (BindingList<TMP_Chamado_EvolucaoAtendimento_Departamentos>)bllChamado.Chamados_EvolucaoAtendimento_Departamento(new TMP_Chamado_EvolucaoAtendimento_Departamentos(), oListaChamados.GetType(), Convert.ToDateTime(dePeriodos.pDataInicial).Date, Convert.ToDateTime(Convert.ToDateTime(dePeriodos.pDataFinal).Date.AddHours(23)).AddMinutes(59), aPes_CodigoFiltro);

                if (!bllChamado.pErro.Equals(""))
                    throw new Exception(bllChamado.pErro);

                string Titulo = Convert.ToDateTime(dePeriodos.pDataInicial).Date.ToShortDateString() + " à " + Convert.ToDateTime(dePeriodos.pDataFinal).Date.ToShortDateString();
                // The caption with the period is reused by the PDF's chart section and by
                // Imprimir's chart print.
                this.TP_Departamentos.Text = "Gráfico de Atendimento por Departamentos - " + Titulo;

                BindingList<TemplateGrafico> Lista = new BindingList<TemplateGrafico>();
                // Starts empty, so the first row opens a new group unless its own month is empty.
                string Mes = "";
                // Trace for months A, A, B: the first A starts a group and the second A joins it.
                // B adds the A group as a series and starts its own, and the B group is added
                // after the loop, giving two series.
                bool Final = false;
                BindingList<TMP_Chamado_EvolucaoAtendimento_Departamentos> ListaA1   = new BindingList<TMP_Chamado_EvolucaoAtendimento_Departamentos>();
                // pMes is compared as a string, so the order is alphabetical. A format such as
                // "MM/yyyy" would sort months of different years out of calendar order.
                foreach(var Reg in oListaChamados.OrderBy(x => x.pMes))
                {
                    if(Reg.pMes != Mes)
                    {
                        if(ListaA1.Count > 0)
                        {
                            // When the month changes, the previous month's rows are flushed as a
                            // series. The final month is never flushed inside the loop, because
                            // Final is reset to false right after.
                            Lista.Add(new TemplateGrafico(new TMP_Chamado_EvolucaoAtendimento_Departamentos(), ListaA1, DevExpress.XtraCharts.ViewType.Bar, CYVIREN.FrameWork.Biblioteca.Funcoes.Medida.PosicaoDivididaEm.Meses, Mes));
                            Final = true;
                        }
                            
                        // A fresh list per month, so each series already added keeps only its own
                        // rows.
                        Mes = Reg.pMes;
                        ListaA1   = new BindingList<TMP_Chamado_EvolucaoAtendimento_Departamentos>();
                        ListaA1.Add(Reg);
                        Final = false;
                    }
                    else
                    {
                        ListaA1.Add(Reg);
                        Final = false;
                    }
                }
                // Adds the last month's group. With no rows at all, ListaA1 is empty and one empty
                // series named "" is still added.
                if(!Final)
                    Lista.Add(new TemplateGrafico(new TMP_Chamado_EvolucaoAtendimento_Departamentos(), ListaA1, DevExpress.XtraCharts.ViewType.Bar, CYVIREN.FrameWork.Biblioteca.Funcoes.Medida.PosicaoDivididaEm.Meses, Mes));

                #region "CRIA ESTILOS DA TELA"
                graficoDepartamento.pLegendaAlinhamentoHorizontal = LegendAlignmentHorizontal.RightOutside;
                graficoDepartamento.pLegendaAlinhamentoVertical = LegendAlignmentVertical.Top;

                if(graficoDepartamento.Titles.Count > 0)
                    graficoDepartamento.Titles.Clear();

                ChartTitle ChartTitle = new ChartTitle();
                ChartTitle.Dock             = ChartTitleDockStyle.Top;
                ChartTitle.Font             = new Font("Tahoma", 16);
                ChartTitle.Alignment        = System.Drawing.StringAlignment.Center;
                string TituloDepto          = "Gráfico de Atendimento por Departamentos\r\n(" + Titulo + ")";
                ChartTitle.Text             = (leCliente.Text != "TODOS" ? "" : "TODOS") + "\r\n" + TituloDepto;
                ChartTitle.Antialiasing     = true;
                ChartTitle.Indent           = 30;
                graficoDepartamento.Titles.Add(ChartTitle);
                // Assigned last, after the legend and the title are in place.
                graficoDepartamento.Template = Lista;
                #endregion
                iFrom.FinalizaTela();
                return true;
            }
            catch(Exception erro)
            {
                iFrom.FinalizaTela();
                TMP_Mensagens.MensagemErro(erro.Message);
                return false;
            }
        }

        #endregion

        #region "ABA CHECKLIST E ORIENTAÇÕES"
        private bool AtualizaLogEventos()
        {
            return true;
        }

        #endregion

        #region "COMPONENTES"
        /// <summary>
        /// Standard pattern: components are disposed only when called with disposing true, and the
        /// base form then disposes its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the parameter panel above a nine-page tab control, each page holding one docked
        /// chart or grid. The Evolution diagram gets four hidden panes with PaneID 0 to 3, which
        /// AtualizaGraficoEvolucaoCategoria later shows and fills. The lookup, its label, both
        /// checkboxes and the e-mail button start hidden, and the Comparative page starts selected
        /// until ConstroiTela switches to Evolution.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel1 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
            DevExpress.XtraCharts.XYDiagram xyDiagram1 = new DevExpress.XtraCharts.XYDiagram();
            DevExpress.XtraCharts.XYDiagramPane xyDiagramPane1 = new DevExpress.XtraCharts.XYDiagramPane();
            DevExpress.XtraCharts.XYDiagramPane xyDiagramPane2 = new DevExpress.XtraCharts.XYDiagramPane();
            DevExpress.XtraCharts.XYDiagramPane xyDiagramPane3 = new DevExpress.XtraCharts.XYDiagramPane();
            DevExpress.XtraCharts.XYDiagramPane xyDiagramPane4 = new DevExpress.XtraCharts.XYDiagramPane();
            DevExpress.XtraCharts.Series series1 = new DevExpress.XtraCharts.Series();
            DevExpress.XtraCharts.PointSeriesLabel pointSeriesLabel1 = new DevExpress.XtraCharts.PointSeriesLabel();
            DevExpress.XtraCharts.LineSeriesView lineSeriesView1 = new DevExpress.XtraCharts.LineSeriesView();
            DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel2 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
            DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel3 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
            DevExpress.XtraCharts.SideBySideBarSeriesLabel sideBySideBarSeriesLabel4 = new DevExpress.XtraCharts.SideBySideBarSeriesLabel();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_Chamados_Resumo));
            this.gcParametros = new DevExpress.XtraEditors.GroupControl();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.btnAtualizar = new System.Windows.Forms.Button();
            this.ceEnviarTodos = new DevExpress.XtraEditors.CheckEdit();
            this.ceAtualizarTodos = new DevExpress.XtraEditors.CheckEdit();
            this.btnEnviaEmail = new System.Windows.Forms.Button();
            this.lblPeriodo = new DevExpress.XtraEditors.LabelControl();
            this.dePeriodos = new CYVIREN.FrameWork.DateEdit.DateEdit();
            this.leCliente = new DevExpress.XtraEditors.LookUpEdit();
            this.lblCliente = new DevExpress.XtraEditors.LabelControl();
            this.TC_Principal = new DevExpress.XtraTab.XtraTabControl();
            this.TP_GraficoComparativo = new DevExpress.XtraTab.XtraTabPage();
            this.graficoComparativo = new CYVIREN.FrameWork.Grafico.ChartControl();
            this.TP_GraficoEvolucao = new DevExpress.XtraTab.XtraTabPage();
            this.graficoEvolucao = new CYVIREN.FrameWork.Grafico.ChartControl();
            this.TP_GraficoProporcao = new DevExpress.XtraTab.XtraTabPage();
            this.graficoProporcao = new CYVIREN.FrameWork.Grafico.ChartControl();
            this.TP_Departamentos = new DevExpress.XtraTab.XtraTabPage();
            this.graficoDepartamento = new CYVIREN.FrameWork.Grafico.ChartControl();
            this.TP_ResumoPrazos = new DevExpress.XtraTab.XtraTabPage();
            this.grid = new DevExpress.XtraGrid.GridControl();
            this.gridViewPrazos = new CYVIREN.FrameWork.GridControl.GridView();
            this.TP_Backups = new DevExpress.XtraTab.XtraTabPage();
            this.gridBackup = new DevExpress.XtraGrid.GridControl();
            this.gridViewBackup = new CYVIREN.FrameWork.GridControl.GridView();
            this.TP_AtividadeCotidiana = new DevExpress.XtraTab.XtraTabPage();
            this.gridAtividadeCotidiana = new DevExpress.XtraGrid.GridControl();
            this.gridViewAtividadeCotidiana = new CYVIREN.FrameWork.GridControl.GridView();
            this.TP_Checklist = new DevExpress.XtraTab.XtraTabPage();
            this.gridChecklist = new DevExpress.XtraGrid.GridControl();
            this.gridviewChecklist = new CYVIREN.FrameWork.GridControl.GridView();
            this.TP_Orientacoes = new DevExpress.XtraTab.XtraTabPage();
            this.gridOrientacoes = new DevExpress.XtraGrid.GridControl();
            this.gridviewOrientacoes = new CYVIREN.FrameWork.GridControl.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gcParametros)).BeginInit();
            this.gcParametros.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceEnviarTodos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceAtualizarTodos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dePeriodos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leCliente.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TC_Principal)).BeginInit();
            this.TC_Principal.SuspendLayout();
            this.TP_GraficoComparativo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graficoComparativo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).BeginInit();
            this.TP_GraficoEvolucao.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graficoEvolucao)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagramPane1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagramPane2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagramPane3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagramPane4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel2)).BeginInit();
            this.TP_GraficoProporcao.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graficoProporcao)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel3)).BeginInit();
            this.TP_Departamentos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graficoDepartamento)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel4)).BeginInit();
            this.TP_ResumoPrazos.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPrazos)).BeginInit();
            this.TP_Backups.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridBackup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBackup)).BeginInit();
            this.TP_AtividadeCotidiana.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridAtividadeCotidiana)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAtividadeCotidiana)).BeginInit();
            this.TP_Checklist.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridChecklist)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewChecklist)).BeginInit();
            this.TP_Orientacoes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridOrientacoes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewOrientacoes)).BeginInit();
            this.SuspendLayout();
            // 
            // gcParametros
            // 
            this.gcParametros.Controls.Add(this.btnImprimir);
            this.gcParametros.Controls.Add(this.btnAtualizar);
            this.gcParametros.Controls.Add(this.ceEnviarTodos);
            this.gcParametros.Controls.Add(this.ceAtualizarTodos);
            this.gcParametros.Controls.Add(this.btnEnviaEmail);
            this.gcParametros.Controls.Add(this.lblPeriodo);
            this.gcParametros.Controls.Add(this.dePeriodos);
            this.gcParametros.Controls.Add(this.leCliente);
            this.gcParametros.Controls.Add(this.lblCliente);
            this.gcParametros.Dock = System.Windows.Forms.DockStyle.Top;
            this.gcParametros.Location = new System.Drawing.Point(0, 0);
            this.gcParametros.Name = "gcParametros";
            this.gcParametros.Size = new System.Drawing.Size(862, 70);
            this.gcParametros.TabIndex = 11;
            this.gcParametros.Text = "Parametros";
            // 
            // btnImprimir
            // 
            this.btnImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImprimir.Location = new System.Drawing.Point(672, 29);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(99, 22);
            this.btnImprimir.TabIndex = 7;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnAtualizar
            // 
            this.btnAtualizar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAtualizar.Location = new System.Drawing.Point(777, 29);
            this.btnAtualizar.Name = "btnAtualizar";
            this.btnAtualizar.Size = new System.Drawing.Size(73, 22);
            this.btnAtualizar.TabIndex = 1;
            this.btnAtualizar.Text = "Atualizar";
            this.btnAtualizar.UseVisualStyleBackColor = true;
            this.btnAtualizar.Click += new System.EventHandler(this.btnAtualizar_Click);
            // 
            // ceEnviarTodos
            // 
            this.ceEnviarTodos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ceEnviarTodos.Location = new System.Drawing.Point(831, 26);
            this.ceEnviarTodos.Name = "ceEnviarTodos";
            this.ceEnviarTodos.Properties.Caption = "";
            this.ceEnviarTodos.Size = new System.Drawing.Size(20, 19);
            toolTipTitleItem1.Text = "Enviar Todos";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Mantenha selecionado para enviar todos os gráficos e relatórios de todas as abas para o parametro informado a todos os clientes.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.ceEnviarTodos.SuperTip = superToolTip1;
            this.ceEnviarTodos.TabIndex = 10;
            this.ceEnviarTodos.Visible = false;
            // 
            // ceAtualizarTodos
            // 
            this.ceAtualizarTodos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ceAtualizarTodos.Location = new System.Drawing.Point(831, 51);
            this.ceAtualizarTodos.Name = "ceAtualizarTodos";
            this.ceAtualizarTodos.Properties.Caption = "";
            this.ceAtualizarTodos.Size = new System.Drawing.Size(20, 19);
            toolTipTitleItem2.Text = "Atualizar Todos";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Mantenha selecionado para atualizar todos os gráficos e relatórios de todas as abas para o parametro informado.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.ceAtualizarTodos.SuperTip = superToolTip2;
            this.ceAtualizarTodos.TabIndex = 9;
            this.ceAtualizarTodos.Visible = false;
            // 
            // btnEnviaEmail
            // 
            this.btnEnviaEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEnviaEmail.Location = new System.Drawing.Point(751, 24);
            this.btnEnviaEmail.Name = "btnEnviaEmail";
            this.btnEnviaEmail.Size = new System.Drawing.Size(73, 22);
            this.btnEnviaEmail.TabIndex = 8;
            this.btnEnviaEmail.Text = "&Envia e-mail";
            this.btnEnviaEmail.UseVisualStyleBackColor = true;
            this.btnEnviaEmail.Visible = false;
            this.btnEnviaEmail.Click += new System.EventHandler(this.btnEnviaEmail_Click);
            // 
            // lblPeriodo
            // 
            this.lblPeriodo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPeriodo.Location = new System.Drawing.Point(12, 46);
            this.lblPeriodo.Name = "lblPeriodo";
            this.lblPeriodo.Size = new System.Drawing.Size(49, 13);
            this.lblPeriodo.TabIndex = 5;
            this.lblPeriodo.Text = "&Período(s)";
            // 
            // dePeriodos
            // 
            this.dePeriodos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dePeriodos.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.dePeriodos.Location = new System.Drawing.Point(68, 24);
            this.dePeriodos.Name = "dePeriodos";
            this.dePeriodos.Size = new System.Drawing.Size(237, 39);
            this.dePeriodos.TabIndex = 6;
            // 
            // leCliente
            // 
            this.leCliente.Location = new System.Drawing.Point(52, 26);
            this.leCliente.Name = "leCliente";
            this.leCliente.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.leCliente.Properties.NullText = "";
            this.leCliente.Size = new System.Drawing.Size(357, 20);
            this.leCliente.TabIndex = 4;
            this.leCliente.Visible = false;
            this.leCliente.EditValueChanged += new System.EventHandler(this.leCliente_EditValueChanged);
            // 
            // lblCliente
            // 
            this.lblCliente.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCliente.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.lblCliente.Location = new System.Drawing.Point(13, 29);
            this.lblCliente.Name = "lblCliente";
            this.lblCliente.Size = new System.Drawing.Size(33, 13);
            this.lblCliente.TabIndex = 3;
            this.lblCliente.Text = "&Cliente";
            this.lblCliente.Visible = false;
            // 
            // TC_Principal
            // 
            this.TC_Principal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TC_Principal.Location = new System.Drawing.Point(0, 76);
            this.TC_Principal.Name = "TC_Principal";
            this.TC_Principal.SelectedTabPage = this.TP_GraficoComparativo;
            this.TC_Principal.Size = new System.Drawing.Size(862, 511);
            this.TC_Principal.TabIndex = 12;
            this.TC_Principal.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TP_GraficoEvolucao,
            this.TP_GraficoComparativo,
            this.TP_GraficoProporcao,
            this.TP_Departamentos,
            this.TP_ResumoPrazos,
            this.TP_Backups,
            this.TP_AtividadeCotidiana,
            this.TP_Checklist,
            this.TP_Orientacoes});
            // 
            // TP_GraficoComparativo
            // 
            this.TP_GraficoComparativo.Controls.Add(this.graficoComparativo);
            this.TP_GraficoComparativo.Name = "TP_GraficoComparativo";
            this.TP_GraficoComparativo.Size = new System.Drawing.Size(856, 483);
            this.TP_GraficoComparativo.Text = "Comparativo";
            // 
            // graficoComparativo
            // 
            this.graficoComparativo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graficoComparativo.Location = new System.Drawing.Point(0, 0);
            this.graficoComparativo.Name = "graficoComparativo";
            this.graficoComparativo.pAnalise = null;
            this.graficoComparativo.pLegendaAlinhamentoHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.RightOutside;
            this.graficoComparativo.pLegendaAlinhamentoVertical = DevExpress.XtraCharts.LegendAlignmentVertical.TopOutside;
            this.graficoComparativo.pPaisagem = false;
            this.graficoComparativo.pParametroAnalise = null;
            this.graficoComparativo.pTamanhoCustomizado = new System.Drawing.Size(0, 0);
            this.graficoComparativo.pTipoPapel = System.Drawing.Printing.PaperKind.A4;
            this.graficoComparativo.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
            sideBySideBarSeriesLabel1.LineVisible = true;
            this.graficoComparativo.SeriesTemplate.Label = sideBySideBarSeriesLabel1;
            this.graficoComparativo.Size = new System.Drawing.Size(856, 483);
            this.graficoComparativo.TabIndex = 4;
            // 
            // TP_GraficoEvolucao
            // 
            this.TP_GraficoEvolucao.Controls.Add(this.graficoEvolucao);
            this.TP_GraficoEvolucao.Name = "TP_GraficoEvolucao";
            this.TP_GraficoEvolucao.Size = new System.Drawing.Size(856, 499);
            this.TP_GraficoEvolucao.Text = "Evolução";
            // 
            // graficoEvolucao
            // 
            xyDiagram1.AxisX.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisX.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisX.VisibleInPanesSerializable = "-1";
            xyDiagram1.AxisY.Range.ScrollingRange.SideMarginsEnabled = true;
            xyDiagram1.AxisY.Range.SideMarginsEnabled = true;
            xyDiagram1.AxisY.VisibleInPanesSerializable = "-1";
            xyDiagram1.DefaultPane.Visible = false;
            xyDiagramPane1.Name = "PainelTarefas";
            xyDiagramPane1.PaneID = 0;
            xyDiagramPane1.Visible = false;
            xyDiagramPane2.Name = "PainelDuvidas";
            xyDiagramPane2.PaneID = 1;
            xyDiagramPane2.Visible = false;
            xyDiagramPane3.Name = "PainelMonitoramento";
            xyDiagramPane3.PaneID = 2;
            xyDiagramPane3.Visible = false;
            xyDiagramPane4.Name = "PainelProblema";
            xyDiagramPane4.PaneID = 3;
            xyDiagramPane4.Visible = false;
            xyDiagram1.Panes.AddRange(new DevExpress.XtraCharts.XYDiagramPane[] {
            xyDiagramPane1,
            xyDiagramPane2,
            xyDiagramPane3,
            xyDiagramPane4});
            this.graficoEvolucao.Diagram = xyDiagram1;
            this.graficoEvolucao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graficoEvolucao.Location = new System.Drawing.Point(0, 0);
            this.graficoEvolucao.Name = "graficoEvolucao";
            this.graficoEvolucao.pAnalise = null;
            this.graficoEvolucao.pLegendaAlinhamentoHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.RightOutside;
            this.graficoEvolucao.pLegendaAlinhamentoVertical = DevExpress.XtraCharts.LegendAlignmentVertical.TopOutside;
            this.graficoEvolucao.pPaisagem = false;
            this.graficoEvolucao.pParametroAnalise = null;
            this.graficoEvolucao.pTamanhoCustomizado = new System.Drawing.Size(0, 0);
            this.graficoEvolucao.pTipoPapel = System.Drawing.Printing.PaperKind.A4;
            pointSeriesLabel1.LineVisible = true;
            series1.Label = pointSeriesLabel1;
            series1.Name = "Series 1";
            series1.View = lineSeriesView1;
            this.graficoEvolucao.SeriesSerializable = new DevExpress.XtraCharts.Series[] {
            series1};
            sideBySideBarSeriesLabel2.LineVisible = true;
            this.graficoEvolucao.SeriesTemplate.Label = sideBySideBarSeriesLabel2;
            this.graficoEvolucao.Size = new System.Drawing.Size(856, 499);
            this.graficoEvolucao.TabIndex = 2;
            // 
            // TP_GraficoProporcao
            // 
            this.TP_GraficoProporcao.Controls.Add(this.graficoProporcao);
            this.TP_GraficoProporcao.Name = "TP_GraficoProporcao";
            this.TP_GraficoProporcao.Size = new System.Drawing.Size(856, 499);
            this.TP_GraficoProporcao.Text = "Proporção";
            // 
            // graficoProporcao
            // 
            this.graficoProporcao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graficoProporcao.Location = new System.Drawing.Point(0, 0);
            this.graficoProporcao.Name = "graficoProporcao";
            this.graficoProporcao.pAnalise = null;
            this.graficoProporcao.pLegendaAlinhamentoHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.RightOutside;
            this.graficoProporcao.pLegendaAlinhamentoVertical = DevExpress.XtraCharts.LegendAlignmentVertical.TopOutside;
            this.graficoProporcao.pPaisagem = false;
            this.graficoProporcao.pParametroAnalise = null;
            this.graficoProporcao.pTamanhoCustomizado = new System.Drawing.Size(0, 0);
            this.graficoProporcao.pTipoPapel = System.Drawing.Printing.PaperKind.A4;
            this.graficoProporcao.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
            sideBySideBarSeriesLabel3.LineVisible = true;
            this.graficoProporcao.SeriesTemplate.Label = sideBySideBarSeriesLabel3;
            this.graficoProporcao.Size = new System.Drawing.Size(856, 499);
            this.graficoProporcao.TabIndex = 3;
            // 
            // TP_Departamentos
            // 
            this.TP_Departamentos.Controls.Add(this.graficoDepartamento);
            this.TP_Departamentos.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.TP_Departamentos.Name = "TP_Departamentos";
            this.TP_Departamentos.Size = new System.Drawing.Size(856, 499);
            this.TP_Departamentos.Text = "Departamentos";
            // 
            // graficoDepartamento
            // 
            this.graficoDepartamento.Dock = System.Windows.Forms.DockStyle.Fill;
            this.graficoDepartamento.Location = new System.Drawing.Point(0, 0);
            this.graficoDepartamento.Name = "graficoDepartamento";
            this.graficoDepartamento.pAnalise = null;
            this.graficoDepartamento.pLegendaAlinhamentoHorizontal = DevExpress.XtraCharts.LegendAlignmentHorizontal.RightOutside;
            this.graficoDepartamento.pLegendaAlinhamentoVertical = DevExpress.XtraCharts.LegendAlignmentVertical.TopOutside;
            this.graficoDepartamento.pPaisagem = false;
            this.graficoDepartamento.pParametroAnalise = null;
            this.graficoDepartamento.pTamanhoCustomizado = new System.Drawing.Size(0, 0);
            this.graficoDepartamento.pTipoPapel = System.Drawing.Printing.PaperKind.A4;
            this.graficoDepartamento.SeriesSerializable = new DevExpress.XtraCharts.Series[0];
            sideBySideBarSeriesLabel4.LineVisible = true;
            this.graficoDepartamento.SeriesTemplate.Label = sideBySideBarSeriesLabel4;
            this.graficoDepartamento.Size = new System.Drawing.Size(856, 499);
            this.graficoDepartamento.TabIndex = 5;
            // 
            // TP_ResumoPrazos
            // 
            this.TP_ResumoPrazos.Controls.Add(this.grid);
            this.TP_ResumoPrazos.Name = "TP_ResumoPrazos";
            this.TP_ResumoPrazos.Size = new System.Drawing.Size(856, 499);
            this.TP_ResumoPrazos.Text = "Relatório SLA";
            // 
            // grid
            // 
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.MainView = this.gridViewPrazos;
            this.grid.Name = "grid";
            this.grid.ShowOnlyPredefinedDetails = true;
            this.grid.Size = new System.Drawing.Size(856, 499);
            this.grid.TabIndex = 23;
            this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPrazos});
            // 
            // gridViewPrazos
            // 
            this.gridViewPrazos.AppearancePrint.EvenRow.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.gridViewPrazos.AppearancePrint.EvenRow.Options.UseBackColor = true;
            this.gridViewPrazos.AppearancePrint.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewPrazos.AppearancePrint.HeaderPanel.Options.UseBackColor = true;
            this.gridViewPrazos.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewPrazos.GridControl = this.grid;
            this.gridViewPrazos.Name = "gridViewPrazos";
            this.gridViewPrazos.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewPrazos.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewPrazos.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridViewPrazos.OptionsDetail.EnableDetailToolTip = true;
            this.gridViewPrazos.OptionsDetail.ShowDetailTabs = false;
            this.gridViewPrazos.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            this.gridViewPrazos.OptionsPrint.EnableAppearanceEvenRow = true;
            this.gridViewPrazos.OptionsPrint.PrintDetails = true;
            this.gridViewPrazos.OptionsPrint.PrintFilterInfo = true;
            this.gridViewPrazos.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewPrazos.UsaFormatacaoSumarizacao = false;
            // 
            // TP_Backups
            // 
            this.TP_Backups.Controls.Add(this.gridBackup);
            this.TP_Backups.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.TP_Backups.Name = "TP_Backups";
            this.TP_Backups.Size = new System.Drawing.Size(856, 499);
            this.TP_Backups.Text = "Rotinas de Backups";
            // 
            // gridBackup
            // 
            this.gridBackup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridBackup.Location = new System.Drawing.Point(0, 0);
            this.gridBackup.MainView = this.gridViewBackup;
            this.gridBackup.Name = "gridBackup";
            this.gridBackup.ShowOnlyPredefinedDetails = true;
            this.gridBackup.Size = new System.Drawing.Size(856, 499);
            this.gridBackup.TabIndex = 24;
            this.gridBackup.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewBackup});
            // 
            // gridViewBackup
            // 
            this.gridViewBackup.AppearancePrint.EvenRow.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.gridViewBackup.AppearancePrint.EvenRow.Options.UseBackColor = true;
            this.gridViewBackup.AppearancePrint.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewBackup.AppearancePrint.HeaderPanel.Options.UseBackColor = true;
            this.gridViewBackup.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewBackup.GridControl = this.gridBackup;
            this.gridViewBackup.Name = "gridViewBackup";
            this.gridViewBackup.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewBackup.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewBackup.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridViewBackup.OptionsDetail.EnableDetailToolTip = true;
            this.gridViewBackup.OptionsDetail.ShowDetailTabs = false;
            this.gridViewBackup.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            this.gridViewBackup.OptionsPrint.EnableAppearanceEvenRow = true;
            this.gridViewBackup.OptionsPrint.PrintDetails = true;
            this.gridViewBackup.OptionsPrint.PrintFilterInfo = true;
            this.gridViewBackup.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewBackup.UsaFormatacaoSumarizacao = false;
            // 
            // TP_AtividadeCotidiana
            // 
            this.TP_AtividadeCotidiana.Controls.Add(this.gridAtividadeCotidiana);
            this.TP_AtividadeCotidiana.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.TP_AtividadeCotidiana.Name = "TP_AtividadeCotidiana";
            this.TP_AtividadeCotidiana.Size = new System.Drawing.Size(856, 499);
            this.TP_AtividadeCotidiana.Text = "Atividades Cotidianas";
            // 
            // gridAtividadeCotidiana
            // 
            this.gridAtividadeCotidiana.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridAtividadeCotidiana.Location = new System.Drawing.Point(0, 0);
            this.gridAtividadeCotidiana.MainView = this.gridViewAtividadeCotidiana;
            this.gridAtividadeCotidiana.Name = "gridAtividadeCotidiana";
            this.gridAtividadeCotidiana.ShowOnlyPredefinedDetails = true;
            this.gridAtividadeCotidiana.Size = new System.Drawing.Size(856, 499);
            this.gridAtividadeCotidiana.TabIndex = 24;
            this.gridAtividadeCotidiana.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewAtividadeCotidiana});
            // 
            // gridViewAtividadeCotidiana
            // 
            this.gridViewAtividadeCotidiana.AppearancePrint.EvenRow.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.gridViewAtividadeCotidiana.AppearancePrint.EvenRow.Options.UseBackColor = true;
            this.gridViewAtividadeCotidiana.AppearancePrint.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewAtividadeCotidiana.AppearancePrint.HeaderPanel.Options.UseBackColor = true;
            this.gridViewAtividadeCotidiana.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewAtividadeCotidiana.GridControl = this.gridAtividadeCotidiana;
            this.gridViewAtividadeCotidiana.Name = "gridViewAtividadeCotidiana";
            this.gridViewAtividadeCotidiana.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewAtividadeCotidiana.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewAtividadeCotidiana.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridViewAtividadeCotidiana.OptionsDetail.EnableDetailToolTip = true;
            this.gridViewAtividadeCotidiana.OptionsDetail.ShowDetailTabs = false;
            this.gridViewAtividadeCotidiana.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            this.gridViewAtividadeCotidiana.OptionsPrint.EnableAppearanceEvenRow = true;
            this.gridViewAtividadeCotidiana.OptionsPrint.PrintDetails = true;
            this.gridViewAtividadeCotidiana.OptionsPrint.PrintFilterInfo = true;
            this.gridViewAtividadeCotidiana.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewAtividadeCotidiana.OptionsView.RowAutoHeight = true;
            this.gridViewAtividadeCotidiana.UsaFormatacaoSumarizacao = false;
            // 
            // TP_Checklist
            // 
            this.TP_Checklist.Controls.Add(this.gridChecklist);
            this.TP_Checklist.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.TP_Checklist.Name = "TP_Checklist";
            this.TP_Checklist.Size = new System.Drawing.Size(856, 499);
            this.TP_Checklist.Text = "CheckList Preventivo";
            // 
            // gridChecklist
            // 
            this.gridChecklist.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridChecklist.Location = new System.Drawing.Point(0, 0);
            this.gridChecklist.MainView = this.gridviewChecklist;
            this.gridChecklist.Name = "gridChecklist";
            this.gridChecklist.ShowOnlyPredefinedDetails = true;
            this.gridChecklist.Size = new System.Drawing.Size(856, 499);
            this.gridChecklist.TabIndex = 25;
            this.gridChecklist.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridviewChecklist});
            // 
            // gridviewChecklist
            // 
            this.gridviewChecklist.AppearancePrint.EvenRow.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.gridviewChecklist.AppearancePrint.EvenRow.Options.UseBackColor = true;
            this.gridviewChecklist.AppearancePrint.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridviewChecklist.AppearancePrint.HeaderPanel.Options.UseBackColor = true;
            this.gridviewChecklist.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridviewChecklist.GridControl = this.gridChecklist;
            this.gridviewChecklist.Name = "gridviewChecklist";
            this.gridviewChecklist.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridviewChecklist.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridviewChecklist.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridviewChecklist.OptionsDetail.EnableDetailToolTip = true;
            this.gridviewChecklist.OptionsDetail.ShowDetailTabs = false;
            this.gridviewChecklist.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            this.gridviewChecklist.OptionsPrint.EnableAppearanceEvenRow = true;
            this.gridviewChecklist.OptionsPrint.PrintDetails = true;
            this.gridviewChecklist.OptionsPrint.PrintFilterInfo = true;
            this.gridviewChecklist.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridviewChecklist.OptionsView.RowAutoHeight = true;
            this.gridviewChecklist.UsaFormatacaoSumarizacao = false;
            // 
            // TP_Orientacoes
            // 
            this.TP_Orientacoes.Controls.Add(this.gridOrientacoes);
            this.TP_Orientacoes.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.TP_Orientacoes.Name = "TP_Orientacoes";
            this.TP_Orientacoes.Size = new System.Drawing.Size(856, 499);
            this.TP_Orientacoes.Text = "Orientações";
            // 
            // gridOrientacoes
            // 
            this.gridOrientacoes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridOrientacoes.Location = new System.Drawing.Point(0, 0);
            this.gridOrientacoes.MainView = this.gridviewOrientacoes;
            this.gridOrientacoes.Name = "gridOrientacoes";
            this.gridOrientacoes.ShowOnlyPredefinedDetails = true;
            this.gridOrientacoes.Size = new System.Drawing.Size(856, 499);
            this.gridOrientacoes.TabIndex = 26;
            this.gridOrientacoes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridviewOrientacoes});
            // 
            // gridviewOrientacoes
            // 
            this.gridviewOrientacoes.AppearancePrint.EvenRow.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.gridviewOrientacoes.AppearancePrint.EvenRow.Options.UseBackColor = true;
            this.gridviewOrientacoes.AppearancePrint.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridviewOrientacoes.AppearancePrint.HeaderPanel.Options.UseBackColor = true;
            this.gridviewOrientacoes.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridviewOrientacoes.GridControl = this.gridOrientacoes;
            this.gridviewOrientacoes.Name = "gridviewOrientacoes";
            this.gridviewOrientacoes.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridviewOrientacoes.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridviewOrientacoes.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridviewOrientacoes.OptionsDetail.EnableDetailToolTip = true;
            this.gridviewOrientacoes.OptionsDetail.ShowDetailTabs = false;
            this.gridviewOrientacoes.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            this.gridviewOrientacoes.OptionsPrint.EnableAppearanceEvenRow = true;
            this.gridviewOrientacoes.OptionsPrint.PrintDetails = true;
            this.gridviewOrientacoes.OptionsPrint.PrintFilterInfo = true;
            this.gridviewOrientacoes.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridviewOrientacoes.OptionsView.RowAutoHeight = true;
            this.gridviewOrientacoes.UsaFormatacaoSumarizacao = false;
            // 
            // FRM_Chamados_Resumo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(862, 586);
            this.Controls.Add(this.TC_Principal);
            this.Controls.Add(this.gcParametros);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FRM_Chamados_Resumo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gráficos de Atendimento";
            ((System.ComponentModel.ISupportInitialize)(this.gcParametros)).EndInit();
            this.gcParametros.ResumeLayout(false);
            this.gcParametros.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceEnviarTodos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ceAtualizarTodos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dePeriodos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leCliente.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TC_Principal)).EndInit();
            this.TC_Principal.ResumeLayout(false);
            this.TP_GraficoComparativo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.graficoComparativo)).EndInit();
            this.TP_GraficoEvolucao.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(xyDiagramPane1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagramPane2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagramPane3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagramPane4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(xyDiagram1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pointSeriesLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(lineSeriesView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(series1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.graficoEvolucao)).EndInit();
            this.TP_GraficoProporcao.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.graficoProporcao)).EndInit();
            this.TP_Departamentos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(sideBySideBarSeriesLabel4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.graficoDepartamento)).EndInit();
            this.TP_ResumoPrazos.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPrazos)).EndInit();
            this.TP_Backups.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridBackup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewBackup)).EndInit();
            this.TP_AtividadeCotidiana.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridAtividadeCotidiana)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewAtividadeCotidiana)).EndInit();
            this.TP_Checklist.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridChecklist)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewChecklist)).EndInit();
            this.TP_Orientacoes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridOrientacoes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewOrientacoes)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
