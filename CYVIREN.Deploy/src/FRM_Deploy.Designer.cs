namespace CYVIREN.Deploy
{
    partial class FRM_Deploy
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_Deploy));
            this.gridProjetoInstalacao = new DevExpress.XtraGrid.GridControl();
            this.gridViewProjetosInstalacao = new CYVIREN.FrameWork.GridControl.GridView();
            this.gridViewChamados = new CYVIREN.FrameWork.GridControl.GridView();
            this.gcProjetoInstalacao = new DevExpress.XtraEditors.GroupControl();
            this.gcPacotes = new DevExpress.XtraEditors.GroupControl();
            this.ceMarcaTodos = new DevExpress.XtraEditors.CheckEdit();
            this.lblProcessoDownload = new DevExpress.XtraEditors.LabelControl();
            this.bcdownload = new DevExpress.XtraEditors.ProgressBarControl();
            this.gridPacotes = new DevExpress.XtraGrid.GridControl();
            this.gridViewPacotes = new CYVIREN.FrameWork.GridControl.GridView();
            this.gridView2 = new CYVIREN.FrameWork.GridControl.GridView();
            this.pBotoes = new DevExpress.XtraEditors.PanelControl();
            this.btnVerificaRepositorio = new DevExpress.XtraEditors.SimpleButton();
            this.btnVerificar = new DevExpress.XtraEditors.SimpleButton();
            this.btnExecutar = new DevExpress.XtraEditors.SimpleButton();
            this.btnRetornar = new DevExpress.XtraEditors.SimpleButton();
            this.cgLogInstalacao = new DevExpress.XtraEditors.GroupControl();
            this.txtLog = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.gridProjetoInstalacao)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewProjetosInstalacao)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewChamados)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcProjetoInstalacao)).BeginInit();
            this.gcProjetoInstalacao.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gcPacotes)).BeginInit();
            this.gcPacotes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceMarcaTodos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcdownload.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPacotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPacotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBotoes)).BeginInit();
            this.pBotoes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cgLogInstalacao)).BeginInit();
            this.cgLogInstalacao.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLog.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gridProjetoInstalacao
            // 
            this.gridProjetoInstalacao.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridProjetoInstalacao.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridProjetoInstalacao.Location = new System.Drawing.Point(2, 24);
            this.gridProjetoInstalacao.MainView = this.gridViewProjetosInstalacao;
            this.gridProjetoInstalacao.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridProjetoInstalacao.Name = "gridProjetoInstalacao";
            this.gridProjetoInstalacao.ShowOnlyPredefinedDetails = true;
            this.gridProjetoInstalacao.Size = new System.Drawing.Size(684, 159);
            this.gridProjetoInstalacao.TabIndex = 0;
            this.gridProjetoInstalacao.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewProjetosInstalacao,
            this.gridViewChamados});
            // 
            // gridViewProjetosInstalacao
            // 
            this.gridViewProjetosInstalacao.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewProjetosInstalacao.Appearance.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridViewProjetosInstalacao.AppearancePrint.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gridViewProjetosInstalacao.AppearancePrint.EvenRow.Options.UseBackColor = true;
            this.gridViewProjetosInstalacao.AppearancePrint.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewProjetosInstalacao.AppearancePrint.HeaderPanel.Options.UseBackColor = true;
            this.gridViewProjetosInstalacao.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewProjetosInstalacao.GridControl = this.gridProjetoInstalacao;
            this.gridViewProjetosInstalacao.Name = "gridViewProjetosInstalacao";
            this.gridViewProjetosInstalacao.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewProjetosInstalacao.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewProjetosInstalacao.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridViewProjetosInstalacao.OptionsBehavior.Editable = false;
            this.gridViewProjetosInstalacao.OptionsCustomization.AllowFilter = false;
            this.gridViewProjetosInstalacao.OptionsCustomization.AllowGroup = false;
            this.gridViewProjetosInstalacao.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridViewProjetosInstalacao.OptionsCustomization.AllowRowSizing = true;
            this.gridViewProjetosInstalacao.OptionsCustomization.AllowSort = false;
            this.gridViewProjetosInstalacao.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gridViewProjetosInstalacao.OptionsDetail.EnableDetailToolTip = true;
            this.gridViewProjetosInstalacao.OptionsDetail.ShowDetailTabs = false;
            this.gridViewProjetosInstalacao.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
            this.gridViewProjetosInstalacao.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewProjetosInstalacao.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridViewProjetosInstalacao.OptionsMenu.ShowGroupSummaryEditorItem = true;
            this.gridViewProjetosInstalacao.OptionsPrint.EnableAppearanceEvenRow = true;
            this.gridViewProjetosInstalacao.OptionsPrint.PrintDetails = true;
            this.gridViewProjetosInstalacao.OptionsPrint.PrintFilterInfo = true;
            this.gridViewProjetosInstalacao.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewProjetosInstalacao.OptionsView.RowAutoHeight = true;
            this.gridViewProjetosInstalacao.OptionsView.ShowGroupPanel = false;
            this.gridViewProjetosInstalacao.UsaFormatacaoSumarizacao = false;
            this.gridViewProjetosInstalacao.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewProjetosInstalacao_FocusedRowChanged);
            // 
            // gridViewChamados
            // 
            this.gridViewChamados.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewChamados.Appearance.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridViewChamados.GridControl = this.gridProjetoInstalacao;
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
            this.gridViewChamados.ViewCaption = "Interações(s) - Clique com o mouse no + para expadir/suprimir as interações deste chamado.";
            // 
            // gcProjetoInstalacao
            // 
            this.gcProjetoInstalacao.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcProjetoInstalacao.Controls.Add(this.gridProjetoInstalacao);
            this.gcProjetoInstalacao.Location = new System.Drawing.Point(12, 12);
            this.gcProjetoInstalacao.Name = "gcProjetoInstalacao";
            this.gcProjetoInstalacao.Size = new System.Drawing.Size(688, 185);
            this.gcProjetoInstalacao.TabIndex = 0;
            this.gcProjetoInstalacao.Text = "Selecione um projeto de instalação";
            // 
            // gcPacotes
            // 
            this.gcPacotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gcPacotes.Controls.Add(this.ceMarcaTodos);
            this.gcPacotes.Controls.Add(this.lblProcessoDownload);
            this.gcPacotes.Controls.Add(this.bcdownload);
            this.gcPacotes.Controls.Add(this.gridPacotes);
            this.gcPacotes.Location = new System.Drawing.Point(10, 203);
            this.gcPacotes.Name = "gcPacotes";
            this.gcPacotes.Size = new System.Drawing.Size(688, 447);
            this.gcPacotes.TabIndex = 1;
            this.gcPacotes.Text = "Selecione os pacotes a serem implantados";
            // 
            // ceMarcaTodos
            // 
            this.ceMarcaTodos.Location = new System.Drawing.Point(283, 0);
            this.ceMarcaTodos.Name = "ceMarcaTodos";
            this.ceMarcaTodos.Properties.Caption = "Selecionar Todos";
            this.ceMarcaTodos.Size = new System.Drawing.Size(129, 21);
            this.ceMarcaTodos.TabIndex = 24;
            this.ceMarcaTodos.CheckedChanged += new System.EventHandler(this.ceMarcaTodos_CheckedChanged);
            // 
            // lblProcessoDownload
            // 
            this.lblProcessoDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblProcessoDownload.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.lblProcessoDownload.Location = new System.Drawing.Point(5, 422);
            this.lblProcessoDownload.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblProcessoDownload.Name = "lblProcessoDownload";
            this.lblProcessoDownload.Size = new System.Drawing.Size(117, 16);
            this.lblProcessoDownload.TabIndex = 23;
            this.lblProcessoDownload.Text = "Progresso Download";
            // 
            // bcdownload
            // 
            this.bcdownload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bcdownload.Location = new System.Drawing.Point(224, 416);
            this.bcdownload.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.bcdownload.Name = "bcdownload";
            this.bcdownload.Size = new System.Drawing.Size(459, 22);
            this.bcdownload.TabIndex = 22;
            // 
            // gridPacotes
            // 
            this.gridPacotes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridPacotes.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridPacotes.Location = new System.Drawing.Point(2, 24);
            this.gridPacotes.MainView = this.gridViewPacotes;
            this.gridPacotes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridPacotes.Name = "gridPacotes";
            this.gridPacotes.ShowOnlyPredefinedDetails = true;
            this.gridPacotes.Size = new System.Drawing.Size(684, 384);
            this.gridPacotes.TabIndex = 0;
            this.gridPacotes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewPacotes,
            this.gridView2});
            // 
            // gridViewPacotes
            // 
            this.gridViewPacotes.Appearance.Row.Options.UseTextOptions = true;
            this.gridViewPacotes.Appearance.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridViewPacotes.AppearancePrint.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.gridViewPacotes.AppearancePrint.EvenRow.Options.UseBackColor = true;
            this.gridViewPacotes.AppearancePrint.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.gridViewPacotes.AppearancePrint.HeaderPanel.Options.UseBackColor = true;
            this.gridViewPacotes.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewPacotes.GridControl = this.gridPacotes;
            this.gridViewPacotes.Name = "gridViewPacotes";
            this.gridViewPacotes.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewPacotes.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewPacotes.OptionsCustomization.AllowGroup = false;
            this.gridViewPacotes.OptionsCustomization.AllowRowSizing = true;
            this.gridViewPacotes.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gridViewPacotes.OptionsDetail.EnableDetailToolTip = true;
            this.gridViewPacotes.OptionsDetail.ShowDetailTabs = false;
            this.gridViewPacotes.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
            this.gridViewPacotes.OptionsPrint.EnableAppearanceEvenRow = true;
            this.gridViewPacotes.OptionsPrint.PrintDetails = true;
            this.gridViewPacotes.OptionsPrint.PrintFilterInfo = true;
            this.gridViewPacotes.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewPacotes.OptionsView.RowAutoHeight = true;
            this.gridViewPacotes.OptionsView.ShowGroupPanel = false;
            this.gridViewPacotes.UsaFormatacaoSumarizacao = false;
            // 
            // gridView2
            // 
            this.gridView2.Appearance.Row.Options.UseTextOptions = true;
            this.gridView2.Appearance.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.gridView2.GridControl = this.gridPacotes;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsCustomization.AllowFilter = false;
            this.gridView2.OptionsCustomization.AllowGroup = false;
            this.gridView2.OptionsCustomization.AllowSort = false;
            this.gridView2.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gridView2.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView2.OptionsView.RowAutoHeight = true;
            this.gridView2.OptionsView.ShowGroupPanel = false;
            this.gridView2.UsaFormatacaoSumarizacao = false;
            this.gridView2.ViewCaption = "Interações(s) - Clique com o mouse no + para expadir/suprimir as interações deste chamado.";
            // 
            // pBotoes
            // 
            this.pBotoes.Controls.Add(this.btnVerificaRepositorio);
            this.pBotoes.Controls.Add(this.btnVerificar);
            this.pBotoes.Controls.Add(this.btnExecutar);
            this.pBotoes.Controls.Add(this.btnRetornar);
            this.pBotoes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBotoes.Location = new System.Drawing.Point(0, 659);
            this.pBotoes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pBotoes.Name = "pBotoes";
            this.pBotoes.Size = new System.Drawing.Size(1006, 62);
            this.pBotoes.TabIndex = 2;
            // 
            // btnVerificaRepositorio
            // 
            this.btnVerificaRepositorio.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVerificaRepositorio.Location = new System.Drawing.Point(360, 8);
            this.btnVerificaRepositorio.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnVerificaRepositorio.Name = "btnVerificaRepositorio";
            this.btnVerificaRepositorio.Size = new System.Drawing.Size(167, 41);
            toolTipTitleItem1.Text = "Verifica Repositório";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "Faz uma verificação no repositorio dos pacotes para analisar se todos os arquivos estão presentes e disponiveis para instalação";
            toolTipTitleItem2.LeftIndent = 6;
            toolTipTitleItem2.Text = "Caso não estejam de acordordo com o que deve ser instalado, faz o download do cloud.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.btnVerificaRepositorio.SuperTip = superToolTip1;
            this.btnVerificaRepositorio.TabIndex = 3;
            this.btnVerificaRepositorio.Text = "Verifica repositorio";
            this.btnVerificaRepositorio.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // btnVerificar
            // 
            this.btnVerificar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVerificar.Location = new System.Drawing.Point(533, 8);
            this.btnVerificar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnVerificar.Name = "btnVerificar";
            this.btnVerificar.Size = new System.Drawing.Size(201, 41);
            toolTipTitleItem3.Text = "Busca os softwares instalados";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Faz a comparação com a lista de pacotes a ser implantado, comparando o nome do software exatamente como é mostrado no appwiz.cpl.";
            superToolTip2.Items.Add(toolTipTitleItem3);
            superToolTip2.Items.Add(toolTipItem2);
            this.btnVerificar.SuperTip = superToolTip2;
            this.btnVerificar.TabIndex = 0;
            this.btnVerificar.Text = "Verificar Softwares Instalados";
            this.btnVerificar.Click += new System.EventHandler(this.btnVerificar_Click);
            // 
            // btnExecutar
            // 
            this.btnExecutar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExecutar.Location = new System.Drawing.Point(740, 8);
            this.btnExecutar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnExecutar.Name = "btnExecutar";
            this.btnExecutar.Size = new System.Drawing.Size(141, 41);
            toolTipTitleItem4.Text = "Instalar";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Inicia a instalação dos pacotes que não estão marcados como instalados.";
            superToolTip3.Items.Add(toolTipTitleItem4);
            superToolTip3.Items.Add(toolTipItem3);
            this.btnExecutar.SuperTip = superToolTip3;
            this.btnExecutar.TabIndex = 1;
            this.btnExecutar.Text = "Instalar";
            this.btnExecutar.Click += new System.EventHandler(this.btnExecutar_Click);
            // 
            // btnRetornar
            // 
            this.btnRetornar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnRetornar.Location = new System.Drawing.Point(887, 8);
            this.btnRetornar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRetornar.Name = "btnRetornar";
            this.btnRetornar.Size = new System.Drawing.Size(107, 41);
            toolTipTitleItem5.Text = "Retorna";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Retorna para a tela anterior.";
            superToolTip4.Items.Add(toolTipTitleItem5);
            superToolTip4.Items.Add(toolTipItem4);
            this.btnRetornar.SuperTip = superToolTip4;
            this.btnRetornar.TabIndex = 2;
            this.btnRetornar.Text = "Retornar";
            this.btnRetornar.Click += new System.EventHandler(this.btnRetornar_Click);
            // 
            // cgLogInstalacao
            // 
            this.cgLogInstalacao.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cgLogInstalacao.Controls.Add(this.txtLog);
            this.cgLogInstalacao.Location = new System.Drawing.Point(706, 12);
            this.cgLogInstalacao.Name = "cgLogInstalacao";
            this.cgLogInstalacao.Size = new System.Drawing.Size(288, 640);
            this.cgLogInstalacao.TabIndex = 3;
            this.cgLogInstalacao.Text = "Log de Instalação";
            // 
            // txtLog
            // 
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtLog.EditValue = "";
            this.txtLog.Location = new System.Drawing.Point(2, 24);
            this.txtLog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtLog.Name = "txtLog";
            this.txtLog.Properties.ReadOnly = true;
            this.txtLog.Size = new System.Drawing.Size(284, 614);
            this.txtLog.TabIndex = 20;
            this.txtLog.TextChanged += new System.EventHandler(this.txtLog_TextChanged);
            // 
            // FRM_Deploy
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1006, 721);
            this.Controls.Add(this.cgLogInstalacao);
            this.Controls.Add(this.pBotoes);
            this.Controls.Add(this.gcPacotes);
            this.Controls.Add(this.gcProjetoInstalacao);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FRM_Deploy";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Instalação de aplicativos";
            this.Shown += new System.EventHandler(this.FRM_Deploy_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.gridProjetoInstalacao)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewProjetosInstalacao)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewChamados)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcProjetoInstalacao)).EndInit();
            this.gcProjetoInstalacao.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gcPacotes)).EndInit();
            this.gcPacotes.ResumeLayout(false);
            this.gcPacotes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ceMarcaTodos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bcdownload.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPacotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewPacotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBotoes)).EndInit();
            this.pBotoes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cgLogInstalacao)).EndInit();
            this.cgLogInstalacao.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtLog.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        private DevExpress.XtraGrid.GridControl gridProjetoInstalacao;
        private CYVIREN.FrameWork.GridControl.GridView gridViewProjetosInstalacao;
        private CYVIREN.FrameWork.GridControl.GridView gridViewChamados;
        private DevExpress.XtraEditors.GroupControl gcProjetoInstalacao;
        private DevExpress.XtraEditors.GroupControl gcPacotes;
        private DevExpress.XtraGrid.GridControl gridPacotes;
        private CYVIREN.FrameWork.GridControl.GridView gridViewPacotes;
        private CYVIREN.FrameWork.GridControl.GridView gridView2;
        private DevExpress.XtraEditors.PanelControl pBotoes;
        private DevExpress.XtraEditors.SimpleButton btnExecutar;
        private DevExpress.XtraEditors.SimpleButton btnRetornar;
        private DevExpress.XtraEditors.SimpleButton btnVerificar;
        private DevExpress.XtraEditors.GroupControl cgLogInstalacao;
        private DevExpress.XtraEditors.MemoEdit txtLog;
        private DevExpress.XtraEditors.LabelControl lblProcessoDownload;
        private DevExpress.XtraEditors.ProgressBarControl bcdownload;
        private DevExpress.XtraEditors.SimpleButton btnVerificaRepositorio;
        private DevExpress.XtraEditors.CheckEdit ceMarcaTodos;
    }
}
