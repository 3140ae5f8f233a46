namespace CYVIREN.Assistente.Chamado
{
    partial class FRM_PesquisaChamado
    {
          
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_PesquisaChamado));
            this.gridViewChamados = new CYVIREN.FrameWork.GridControl.GridView();
            this.grid = new DevExpress.XtraGrid.GridControl();
            this.gridViewHelpDesk = new CYVIREN.FrameWork.GridControl.GridView();
            this.bs = new System.Windows.Forms.BindingSource(this.components);
            this.barCabecalho = new DevExpress.XtraBars.Bar();
            this.btnIncluir = new DevExpress.XtraBars.BarButtonItem();
            this.btnAlterar = new DevExpress.XtraBars.BarButtonItem();
            this.btnFechar = new DevExpress.XtraBars.BarButtonItem();
            this.btnImprimir = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem5 = new DevExpress.XtraBars.BarStaticItem();
            this.repositorioLookUpOrdenacao = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.repositorioComboBoxModoBusca = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoriotxtPesquisa = new CYVIREN.FrameWork.Biblioteca.DevCustomEditors.RepositoryItemCustomEdit();
            this.StatusBar = new DevExpress.XtraBars.Bar();
            this.lblPagina = new DevExpress.XtraBars.BarStaticItem();
            this.btnPrimeiro = new DevExpress.XtraBars.BarButtonItem();
            this.btnAnterior = new DevExpress.XtraBars.BarButtonItem();
            this.btnProximo = new DevExpress.XtraBars.BarButtonItem();
            this.btnUltimo = new DevExpress.XtraBars.BarButtonItem();
            this.lblRegistrosporPagina = new DevExpress.XtraBars.BarStaticItem();
            this.cbUsaPaginacao = new DevExpress.XtraBars.BarEditItem();
            this.repositorioUsaPaginacao = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.txtRegistrosporPagina = new DevExpress.XtraBars.BarEditItem();
            this.repositorioRegistrosPorPagina = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.lblPesquisar = new DevExpress.XtraBars.BarStaticItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.txtID = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
            this.deDataAbertura = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.barStaticItem4 = new DevExpress.XtraBars.BarStaticItem();
            this.cbStatus = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.btnBuscar = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.timerPesquisar = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewChamados)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewHelpDesk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorioLookUpOrdenacao)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorioComboBoxModoBusca)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoriotxtPesquisa)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorioUsaPaginacao)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorioRegistrosPorPagina)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            this.SuspendLayout();
            // 
            // gridViewChamados
            // 
            this.gridViewChamados.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewChamados.Appearance.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridViewChamados.GridControl = this.grid;
            this.gridViewChamados.Name = "gridViewChamados";
            this.gridViewChamados.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewChamados.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewChamados.OptionsBehavior.Editable = false;
            this.gridViewChamados.OptionsCustomization.AllowFilter = false;
            this.gridViewChamados.OptionsCustomization.AllowGroup = false;
            this.gridViewChamados.OptionsCustomization.AllowSort = false;
            this.gridViewChamados.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gridViewChamados.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewChamados.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewChamados.OptionsView.RowAutoHeight = true;
            this.gridViewChamados.OptionsView.ShowGroupPanel = false;
            this.gridViewChamados.UsaFormatacaoSumarizacao = false;
            this.gridViewChamados.ViewCaption = "Interações(s) - Clique com o mouse no + para expadir/suprimir as interações deste" +
    " chamado.";
            // 
            // grid
            // 
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grid.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            gridLevelNode1.LevelTemplate = this.gridViewChamados;
            gridLevelNode1.RelationName = "pListaChamados";
            this.grid.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.grid.Location = new System.Drawing.Point(1, 71);
            this.grid.MainView = this.gridViewHelpDesk;
            this.grid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grid.Name = "grid";
            this.grid.ShowOnlyPredefinedDetails = true;
            this.grid.Size = new System.Drawing.Size(1175, 793);
            this.grid.TabIndex = 22;
            this.grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewHelpDesk,
            this.gridViewChamados});
            this.grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grid_KeyDown);
            // 
            // gridViewHelpDesk
            // 
            this.gridViewHelpDesk.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewHelpDesk.Appearance.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.gridViewHelpDesk.AppearancePrint.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gridViewHelpDesk.AppearancePrint.EvenRow.Options.UseBackColor = true;
            this.gridViewHelpDesk.AppearancePrint.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewHelpDesk.AppearancePrint.HeaderPanel.Options.UseBackColor = true;
            this.gridViewHelpDesk.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewHelpDesk.GridControl = this.grid;
            this.gridViewHelpDesk.Name = "gridViewHelpDesk";
            this.gridViewHelpDesk.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewHelpDesk.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewHelpDesk.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridViewHelpDesk.OptionsBehavior.Editable = false;
            this.gridViewHelpDesk.OptionsCustomization.AllowGroup = false;
            this.gridViewHelpDesk.OptionsCustomization.AllowRowSizing = true;
            this.gridViewHelpDesk.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gridViewHelpDesk.OptionsDetail.EnableDetailToolTip = true;
            this.gridViewHelpDesk.OptionsDetail.ShowDetailTabs = false;
            this.gridViewHelpDesk.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckAllDetails;
            this.gridViewHelpDesk.OptionsPrint.EnableAppearanceEvenRow = true;
            this.gridViewHelpDesk.OptionsPrint.PrintDetails = true;
            this.gridViewHelpDesk.OptionsPrint.PrintFilterInfo = true;
            this.gridViewHelpDesk.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewHelpDesk.OptionsView.RowAutoHeight = true;
            this.gridViewHelpDesk.UsaFormatacaoSumarizacao = false;
            this.gridViewHelpDesk.DragObjectDrop += new DevExpress.XtraGrid.Views.Base.DragObjectDropEventHandler(this.gridViewChamado_DragObjectDrop);
            this.gridViewHelpDesk.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridViewHelpDesk_MouseDown);
            this.gridViewHelpDesk.Layout += new System.EventHandler(this.gridViewHelpDesk_Layout);
            // 
            // bs
            // 
            this.bs.DataSourceChanged += new System.EventHandler(this.bs_DataSourceChanged);
            // 
            // barCabecalho
            // 
            this.barCabecalho.BarName = "Main menu";
            this.barCabecalho.DockCol = 0;
            this.barCabecalho.DockRow = 1;
            this.barCabecalho.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.barCabecalho.FloatLocation = new System.Drawing.Point(98, 131);
            this.barCabecalho.FloatSize = new System.Drawing.Size(738, 28);
            this.barCabecalho.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnIncluir, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAlterar),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnFechar),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnImprimir),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem5)});
            this.barCabecalho.OptionsBar.UseWholeRow = true;
            this.barCabecalho.Text = "Barra de cima";
            // 
            // btnIncluir
            // 
            this.btnIncluir.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.btnIncluir.Caption = "No&vo Chamado";
            this.btnIncluir.CategoryGuid = new System.Guid("7ed7d11c-77e2-463e-9d62-e4614218a34e");
            this.btnIncluir.Id = 16;
            this.btnIncluir.Name = "btnIncluir";
            toolTipTitleItem1.Text = "Novo";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Usado para incluir um novo chamado.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.btnIncluir.SuperTip = superToolTip1;
            this.btnIncluir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnIncluir_ItemClick);
            // 
            // btnAlterar
            // 
            this.btnAlterar.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.btnAlterar.Caption = "&Responder Chamado";
            this.btnAlterar.CategoryGuid = new System.Guid("7ed7d11c-77e2-463e-9d62-e4614218a34e");
            this.btnAlterar.Id = 20;
            this.btnAlterar.Name = "btnAlterar";
            toolTipTitleItem2.Text = "Responder";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Usado para interagir com um chamado.";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.btnAlterar.SuperTip = superToolTip2;
            this.btnAlterar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAlterar_ItemClick);
            // 
            // btnFechar
            // 
            this.btnFechar.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.btnFechar.Caption = "&Fechar Chamado";
            this.btnFechar.CategoryGuid = new System.Guid("7ed7d11c-77e2-463e-9d62-e4614218a34e");
            this.btnFechar.Id = 15;
            this.btnFechar.Name = "btnFechar";
            toolTipTitleItem3.Text = "Fechar Chamado";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Usado para finalizar um chamado.";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnFechar.SuperTip = superToolTip3;
            this.btnFechar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnApagar_ItemClick);
            // 
            // btnImprimir
            // 
            this.btnImprimir.Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.btnImprimir.Caption = "I&mprimir";
            this.btnImprimir.CategoryGuid = new System.Guid("7ed7d11c-77e2-463e-9d62-e4614218a34e");
            this.btnImprimir.Id = 19;
            this.btnImprimir.Name = "btnImprimir";
            toolTipTitleItem4.Text = "Imprimir dados da tela";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Imprime um relatório com as informações contidas na tela.";
            superToolTip4.Items.Add(toolTipTitleItem4);
            superToolTip4.Items.Add(toolTipItem4);
            this.btnImprimir.SuperTip = superToolTip4;
            this.btnImprimir.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnImprimir_ItemClick);
            // 
            // barStaticItem5
            // 
            this.barStaticItem5.Caption = "Para visualizar os detalhes do chamado, pressionar + ao lado da linha desejada.";
            this.barStaticItem5.Id = 39;
            this.barStaticItem5.ItemAppearance.Normal.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.barStaticItem5.ItemAppearance.Normal.Options.UseFont = true;
            this.barStaticItem5.Name = "barStaticItem5";
            this.barStaticItem5.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // repositorioLookUpOrdenacao
            // 
            this.repositorioLookUpOrdenacao.AutoHeight = false;
            this.repositorioLookUpOrdenacao.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "Pressione F4 ou Alt + Seta para baixo para ver as opções", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, false)});
            this.repositorioLookUpOrdenacao.Name = "repositorioLookUpOrdenacao";
            this.repositorioLookUpOrdenacao.NullText = "";
            this.repositorioLookUpOrdenacao.EditValueChanged += new System.EventHandler(this.repositorioLookUpOrdenacao_EditValueChanged);
            // 
            // repositorioComboBoxModoBusca
            // 
            this.repositorioComboBoxModoBusca.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositorioComboBoxModoBusca.AutoHeight = false;
            this.repositorioComboBoxModoBusca.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo, "Pressione F4 ou Alt + Seta para baixo para ver as opções", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, null, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, false)});
            this.repositorioComboBoxModoBusca.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.repositorioComboBoxModoBusca.Items.AddRange(new object[] {
            "Começa com",
            "Termina com",
            "Contém o texto",
            "Igual a"});
            this.repositorioComboBoxModoBusca.Name = "repositorioComboBoxModoBusca";
            this.repositorioComboBoxModoBusca.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositorioComboBoxModoBusca.EditValueChanged += new System.EventHandler(this.repositorioLookUpOrdenacao_EditValueChanged);
            // 
            // repositoriotxtPesquisa
            // 
            this.repositoriotxtPesquisa.Appearance.Options.UseTextOptions = true;
            this.repositoriotxtPesquisa.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.None;
            this.repositoriotxtPesquisa.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.repositoriotxtPesquisa.Name = "repositoriotxtPesquisa";
            this.repositoriotxtPesquisa.UseDefaultMode = true;
            this.repositoriotxtPesquisa.EditValueChanged += new System.EventHandler(this.repositoriotxtPesquisa_EditValueChanged);
            this.repositoriotxtPesquisa.KeyDown += new System.Windows.Forms.KeyEventHandler(this.repositoriotxtPesquisa_KeyDown);
            // 
            // StatusBar
            // 
            this.StatusBar.BarName = "Status bar";
            this.StatusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.StatusBar.DockCol = 0;
            this.StatusBar.DockRow = 0;
            this.StatusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.StatusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.lblPagina),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPrimeiro),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnAnterior),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnProximo),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUltimo),
            new DevExpress.XtraBars.LinkPersistInfo(this.lblRegistrosporPagina),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.cbUsaPaginacao, "", false, true, true, 20),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.Width, this.txtRegistrosporPagina, "", false, true, true, 34)});
            this.StatusBar.OptionsBar.AllowQuickCustomization = false;
            this.StatusBar.OptionsBar.DrawDragBorder = false;
            this.StatusBar.OptionsBar.UseWholeRow = true;
            this.StatusBar.Text = "Barra de baixo";
            // 
            // lblPagina
            // 
            this.lblPagina.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblPagina.Caption = "Página 1 de 1";
            this.lblPagina.CategoryGuid = new System.Guid("018a4115-cc9b-497a-a7b9-fc4b8b187a45");
            this.lblPagina.Id = 1;
            this.lblPagina.Name = "lblPagina";
            this.lblPagina.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.Caption;
            this.lblPagina.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // btnPrimeiro
            // 
            this.btnPrimeiro.Caption = "<<";
            this.btnPrimeiro.CategoryGuid = new System.Guid("018a4115-cc9b-497a-a7b9-fc4b8b187a45");
            this.btnPrimeiro.Id = 11;
            this.btnPrimeiro.Name = "btnPrimeiro";
            toolTipTitleItem5.Text = "Primeira página";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Se posiciona na primeira página.";
            superToolTip5.Items.Add(toolTipTitleItem5);
            superToolTip5.Items.Add(toolTipItem5);
            this.btnPrimeiro.SuperTip = superToolTip5;
            this.btnPrimeiro.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPrimeiro_ItemClick);
            // 
            // btnAnterior
            // 
            this.btnAnterior.Caption = "<";
            this.btnAnterior.CategoryGuid = new System.Guid("018a4115-cc9b-497a-a7b9-fc4b8b187a45");
            this.btnAnterior.Id = 12;
            this.btnAnterior.Name = "btnAnterior";
            toolTipTitleItem6.Text = "Página Anterior";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Seleciona uma página anterior a atual.";
            superToolTip6.Items.Add(toolTipTitleItem6);
            superToolTip6.Items.Add(toolTipItem6);
            this.btnAnterior.SuperTip = superToolTip6;
            this.btnAnterior.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnAnterior_ItemClick);
            // 
            // btnProximo
            // 
            this.btnProximo.Caption = ">";
            this.btnProximo.CategoryGuid = new System.Guid("018a4115-cc9b-497a-a7b9-fc4b8b187a45");
            this.btnProximo.Id = 13;
            this.btnProximo.Name = "btnProximo";
            toolTipTitleItem7.Text = "Próxima página";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Seleciona uma página depois da atual.";
            superToolTip7.Items.Add(toolTipTitleItem7);
            superToolTip7.Items.Add(toolTipItem7);
            this.btnProximo.SuperTip = superToolTip7;
            this.btnProximo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnProximo_ItemClick);
            // 
            // btnUltimo
            // 
            this.btnUltimo.Caption = ">>";
            this.btnUltimo.CategoryGuid = new System.Guid("018a4115-cc9b-497a-a7b9-fc4b8b187a45");
            this.btnUltimo.Id = 14;
            this.btnUltimo.Name = "btnUltimo";
            toolTipTitleItem8.Text = "Última página";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Se posiciona na última página.";
            superToolTip8.Items.Add(toolTipTitleItem8);
            superToolTip8.Items.Add(toolTipItem8);
            this.btnUltimo.SuperTip = superToolTip8;
            this.btnUltimo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUltimo_ItemClick);
            // 
            // lblRegistrosporPagina
            // 
            this.lblRegistrosporPagina.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.lblRegistrosporPagina.Border = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblRegistrosporPagina.Caption = "Registros por página:";
            this.lblRegistrosporPagina.CategoryGuid = new System.Guid("018a4115-cc9b-497a-a7b9-fc4b8b187a45");
            this.lblRegistrosporPagina.Id = 27;
            this.lblRegistrosporPagina.Name = "lblRegistrosporPagina";
            this.lblRegistrosporPagina.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // cbUsaPaginacao
            // 
            this.cbUsaPaginacao.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.cbUsaPaginacao.Caption = "Usa Paginação";
            this.cbUsaPaginacao.CategoryGuid = new System.Guid("018a4115-cc9b-497a-a7b9-fc4b8b187a45");
            this.cbUsaPaginacao.Edit = this.repositorioUsaPaginacao;
            this.cbUsaPaginacao.EditValue = true;
            this.cbUsaPaginacao.Id = 25;
            this.cbUsaPaginacao.Name = "cbUsaPaginacao";
            toolTipTitleItem9.Text = "Habilita paginação";
            superToolTip9.Items.Add(toolTipTitleItem9);
            this.cbUsaPaginacao.SuperTip = superToolTip9;
            this.cbUsaPaginacao.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repositorioUsaPaginacao
            // 
            this.repositorioUsaPaginacao.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.repositorioUsaPaginacao.Appearance.BackColor2 = System.Drawing.Color.Transparent;
            this.repositorioUsaPaginacao.Appearance.Options.UseBackColor = true;
            this.repositorioUsaPaginacao.AppearanceFocused.BackColor = System.Drawing.Color.Transparent;
            this.repositorioUsaPaginacao.AppearanceFocused.BackColor2 = System.Drawing.Color.Transparent;
            this.repositorioUsaPaginacao.AppearanceFocused.Options.UseBackColor = true;
            this.repositorioUsaPaginacao.AutoHeight = false;
            this.repositorioUsaPaginacao.Name = "repositorioUsaPaginacao";
            this.repositorioUsaPaginacao.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositorioUsaPaginacao.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.repositorioUsaPaginacao_EditValueChanging);
            // 
            // txtRegistrosporPagina
            // 
            this.txtRegistrosporPagina.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.txtRegistrosporPagina.Caption = "Número de registros por página";
            this.txtRegistrosporPagina.CategoryGuid = new System.Guid("018a4115-cc9b-497a-a7b9-fc4b8b187a45");
            this.txtRegistrosporPagina.Edit = this.repositorioRegistrosPorPagina;
            this.txtRegistrosporPagina.Id = 28;
            this.txtRegistrosporPagina.Name = "txtRegistrosporPagina";
            toolTipTitleItem10.Text = "Registros por página";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Indica o número de registros por página que seram exibidos caso a paginação seja" +
                " ativada no cadastro.";
            superToolTip10.Items.Add(toolTipTitleItem10);
            superToolTip10.Items.Add(toolTipItem9);
            this.txtRegistrosporPagina.SuperTip = superToolTip10;
            this.txtRegistrosporPagina.EditValueChanged += new System.EventHandler(this.txtRegistrosporPagina_EditValueChanged);
            // 
            // repositorioRegistrosPorPagina
            // 
            this.repositorioRegistrosPorPagina.Appearance.Options.UseTextOptions = true;
            this.repositorioRegistrosPorPagina.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.repositorioRegistrosPorPagina.AutoHeight = false;
            this.repositorioRegistrosPorPagina.Mask.EditMask = "d";
            this.repositorioRegistrosPorPagina.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositorioRegistrosPorPagina.Mask.SaveLiteral = false;
            this.repositorioRegistrosPorPagina.MaxLength = 4;
            this.repositorioRegistrosPorPagina.Name = "repositorioRegistrosPorPagina";
            this.repositorioRegistrosPorPagina.ValidateOnEnterKey = true;
            // 
            // barManager
            // 
            this.barManager.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.barCabecalho,
            this.StatusBar,
            this.bar1});
            this.barManager.Categories.AddRange(new DevExpress.XtraBars.BarManagerCategory[] {
            new DevExpress.XtraBars.BarManagerCategory("Paginação", new System.Guid("018a4115-cc9b-497a-a7b9-fc4b8b187a45")),
            new DevExpress.XtraBars.BarManagerCategory("Botões", new System.Guid("7ed7d11c-77e2-463e-9d62-e4614218a34e")),
            new DevExpress.XtraBars.BarManagerCategory("Pesquisa", new System.Guid("95bc34ff-8c7f-42a6-8944-38ef3eb52ced"))});
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.lblPagina,
            this.btnPrimeiro,
            this.btnAnterior,
            this.btnProximo,
            this.btnUltimo,
            this.btnFechar,
            this.btnIncluir,
            this.btnImprimir,
            this.btnAlterar,
            this.cbUsaPaginacao,
            this.lblRegistrosporPagina,
            this.txtRegistrosporPagina,
            this.barStaticItem2,
            this.txtID,
            this.barStaticItem3,
            this.deDataAbertura,
            this.barStaticItem4,
            this.cbStatus,
            this.btnBuscar,
            this.lblPesquisar,
            this.barStaticItem5});
            this.barManager.MainMenu = this.barCabecalho;
            this.barManager.MaxItemId = 40;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoriotxtPesquisa,
            this.repositorioLookUpOrdenacao,
            this.repositorioComboBoxModoBusca,
            this.repositorioUsaPaginacao,
            this.repositorioRegistrosPorPagina,
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemDateEdit1,
            this.repositoryItemComboBox1});
            this.barManager.StatusBar = this.StatusBar;
            // 
            // bar1
            // 
            this.bar1.BarName = "BuscaRapida";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.lblPesquisar),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.txtID),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem3),
            new DevExpress.XtraBars.LinkPersistInfo(this.deDataAbertura),
            new DevExpress.XtraBars.LinkPersistInfo(this.barStaticItem4),
            new DevExpress.XtraBars.LinkPersistInfo(this.cbStatus),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnBuscar, true)});
            this.bar1.OptionsBar.AllowRename = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "BuscaRapida";
            // 
            // lblPesquisar
            // 
            this.lblPesquisar.Caption = "Barra de Pesquisa";
            this.lblPesquisar.Id = 38;
            this.lblPesquisar.Name = "lblPesquisar";
            this.lblPesquisar.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.barStaticItem2.Caption = "Número do Chamado";
            this.barStaticItem2.Id = 30;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // txtID
            // 
            this.txtID.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.txtID.Caption = "ID Chamado";
            this.txtID.Edit = this.repositoryItemTextEdit1;
            this.txtID.Id = 31;
            this.txtID.Name = "txtID";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // barStaticItem3
            // 
            this.barStaticItem3.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.barStaticItem3.Caption = "Data Abertura";
            this.barStaticItem3.Id = 32;
            this.barStaticItem3.Name = "barStaticItem3";
            this.barStaticItem3.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // deDataAbertura
            // 
            this.deDataAbertura.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.deDataAbertura.Caption = "Data Abertura";
            this.deDataAbertura.Edit = this.repositoryItemDateEdit1;
            this.deDataAbertura.Id = 34;
            this.deDataAbertura.Name = "deDataAbertura";
            this.deDataAbertura.Width = 152;
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            this.repositoryItemDateEdit1.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // barStaticItem4
            // 
            this.barStaticItem4.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.barStaticItem4.Caption = "Status";
            this.barStaticItem4.Id = 35;
            this.barStaticItem4.Name = "barStaticItem4";
            this.barStaticItem4.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // cbStatus
            // 
            this.cbStatus.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Left;
            this.cbStatus.Caption = "Status";
            this.cbStatus.Edit = this.repositoryItemComboBox1;
            this.cbStatus.EditValue = "PENDENTE_PHSBRASIL OU PENDENTE_COM_CLIENTE";
            this.cbStatus.Id = 36;
            this.cbStatus.Name = "cbStatus";
            this.cbStatus.Width = 179;
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Items.AddRange(new object[] {
            "PENDENTE_PHSBRASIL",
            "PENDENTE_COM_CLIENTE",
            "FECHADO",
            "PENDENTE_PHSBRASIL OU PENDENTE_COM_CLIENTE"});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // btnBuscar
            // 
            this.btnBuscar.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.btnBuscar.Caption = "Buscar";
            this.btnBuscar.Id = 37;
            this.btnBuscar.Name = "btnBuscar";
            this.btnBuscar.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnBuscar_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlTop.Size = new System.Drawing.Size(1176, 61);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 871);
            this.barDockControlBottom.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlBottom.Size = new System.Drawing.Size(1176, 30);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 61);
            this.barDockControlLeft.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 810);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1176, 61);
            this.barDockControlRight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 810);
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            // 
            // timerPesquisar
            // 
            this.timerPesquisar.Enabled = true;
            this.timerPesquisar.Interval = 500;
            this.timerPesquisar.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // FRM_PesquisaChamado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1176, 901);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FRM_PesquisaChamado";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pesquisa de Chamados";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FRM_PesquisaChamado_FormClosing);
            this.Shown += new System.EventHandler(this.FRM_PesquisaChamado_Shown);
            this.Enter += new System.EventHandler(this.FRM_PesquisaChamado_Enter);
            this.StyleChanged += new System.EventHandler(this.FRM_PesquisaChamado_StyleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewChamados)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewHelpDesk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorioLookUpOrdenacao)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorioComboBoxModoBusca)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoriotxtPesquisa)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorioUsaPaginacao)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositorioRegistrosPorPagina)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private DevExpress.XtraBars.Bar barCabecalho;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositorioLookUpOrdenacao;
        private DevExpress.XtraBars.BarButtonItem btnIncluir;
        private DevExpress.XtraBars.BarButtonItem btnFechar;
        private DevExpress.XtraBars.BarButtonItem btnImprimir;
        private DevExpress.XtraBars.Bar StatusBar;
        private DevExpress.XtraBars.BarStaticItem lblPagina;
        private DevExpress.XtraBars.BarButtonItem btnPrimeiro;
        private DevExpress.XtraBars.BarButtonItem btnAnterior;
        private DevExpress.XtraBars.BarButtonItem btnProximo;
        private DevExpress.XtraBars.BarButtonItem btnUltimo;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraGrid.GridControl grid;
        private System.Windows.Forms.Timer timerPesquisar;
        private CYVIREN.FrameWork.GridControl.GridView gridViewHelpDesk;
        private DevExpress.XtraBars.BarButtonItem btnAlterar;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositorioComboBoxModoBusca;
        private DevExpress.XtraBars.BarEditItem cbUsaPaginacao;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositorioUsaPaginacao;
        private DevExpress.XtraBars.BarStaticItem lblRegistrosporPagina;
        private DevExpress.XtraBars.BarEditItem txtRegistrosporPagina;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositorioRegistrosPorPagina;
        private CYVIREN.FrameWork.Biblioteca.DevCustomEditors.RepositoryItemCustomEdit repositoriotxtPesquisa;
        private CYVIREN.FrameWork.GridControl.GridView gridViewChamados;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarEditItem txtID;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem3;
        private DevExpress.XtraBars.BarEditItem deDataAbertura;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem4;
        private DevExpress.XtraBars.BarEditItem cbStatus;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraBars.BarButtonItem btnBuscar;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraBars.BarStaticItem lblPesquisar;
        private DevExpress.XtraBars.BarStaticItem barStaticItem5;
    }
}
