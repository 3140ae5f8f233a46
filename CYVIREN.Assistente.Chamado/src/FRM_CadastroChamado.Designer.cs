namespace CYVIREN.Assistente.Chamado
{
    partial class FRM_CadastroChamado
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
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_CadastroChamado));
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem1 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem4 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem5 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem2 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem6 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip4 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem4 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem3 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip5 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem5 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem6 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem4 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem12 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem13 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem14 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem15 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem16 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem17 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip11 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem18 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipSeparatorItem toolTipSeparatorItem5 = new DevExpress.Utils.ToolTipSeparatorItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem19 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip12 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem20 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem12 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip13 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem21 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem13 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem22 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip14 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem23 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem14 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem24 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.SuperToolTip superToolTip15 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem25 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem15 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip16 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem26 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem16 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip17 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem27 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem17 = new DevExpress.Utils.ToolTipItem();
            this.TCPrincipal = new DevExpress.XtraTab.XtraTabControl();
            this.TPDadosPrincipais = new DevExpress.XtraTab.XtraTabPage();
            this.txtpTxP_PrazoInicioAtendimentoSLAExibir = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.lblTendencia = new DevExpress.XtraEditors.LabelControl();
            this.cbTendencia = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblUrgencia = new DevExpress.XtraEditors.LabelControl();
            this.cbUrgencia = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.cbGravidade = new DevExpress.XtraEditors.ComboBoxEdit();
            this.popupContainerControl2 = new DevExpress.XtraEditors.PopupContainerControl();
            this.gridSubGrupoProblema = new DevExpress.XtraGrid.GridControl();
            this.gridViewSubGrupoProblema = new CYVIREN.FrameWork.GridControl.GridView();
            this.gridView3 = new CYVIREN.FrameWork.GridControl.GridView();
            this.ppeSubGrupoProblema = new DevExpress.XtraEditors.PopupContainerEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.lblEquipamentos = new DevExpress.XtraEditors.LabelControl();
            this.txtEquipamentos = new DevExpress.XtraEditors.TextEdit();
            this.txtEmailResponsavel = new DevExpress.XtraEditors.TextEdit();
            this.lblSeuEmail = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtAutor = new DevExpress.XtraEditors.TextEdit();
            this.lblAutor = new DevExpress.XtraEditors.LabelControl();
            this.lblHistorico = new DevExpress.XtraEditors.LabelControl();
            this.txtComentario = new DevExpress.XtraEditors.MemoEdit();
            this.leCategoria = new DevExpress.XtraEditors.LookUpEdit();
            this.txtEmail = new DevExpress.XtraEditors.TextEdit();
            this.txtTelefone = new DevExpress.XtraEditors.TextEdit();
            this.txtContato = new DevExpress.XtraEditors.TextEdit();
            this.lblNomeContato = new DevExpress.XtraEditors.LabelControl();
            this.lblCategoria = new DevExpress.XtraEditors.LabelControl();
            this.txtAssunto = new DevExpress.XtraEditors.TextEdit();
            this.lblAssunto = new DevExpress.XtraEditors.LabelControl();
            this.txtId = new DevExpress.XtraEditors.TextEdit();
            this.lblId = new DevExpress.XtraEditors.LabelControl();
            this.txtHistorico = new DevExpress.XtraEditors.MemoEdit();
            this.btnGravarRetornar = new DevExpress.XtraEditors.SimpleButton();
            this.btnRetornar = new DevExpress.XtraEditors.SimpleButton();
            this.dxErrorProviderChamado = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.pBotoes = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.TCPrincipal)).BeginInit();
            this.TCPrincipal.SuspendLayout();
            this.TPDadosPrincipais.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtpTxP_PrazoInicioAtendimentoSLAExibir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTendencia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUrgencia.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGravidade.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl2)).BeginInit();
            this.popupContainerControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSubGrupoProblema)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSubGrupoProblema)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ppeSubGrupoProblema.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEquipamentos.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailResponsavel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAutor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComentario.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leCategoria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTelefone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContato.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAssunto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHistorico.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderChamado)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBotoes)).BeginInit();
            this.pBotoes.SuspendLayout();
            this.SuspendLayout();
            // 
            // TCPrincipal
            // 
            this.TCPrincipal.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.TCPrincipal.Location = new System.Drawing.Point(22, 16);
            this.TCPrincipal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TCPrincipal.Name = "TCPrincipal";
            this.TCPrincipal.SelectedTabPage = this.TPDadosPrincipais;
            this.TCPrincipal.Size = new System.Drawing.Size(962, 623);
            this.TCPrincipal.TabIndex = 0;
            this.TCPrincipal.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.TPDadosPrincipais});
            // 
            // TPDadosPrincipais
            // 
            this.TPDadosPrincipais.Controls.Add(this.txtpTxP_PrazoInicioAtendimentoSLAExibir);
            this.TPDadosPrincipais.Controls.Add(this.labelControl6);
            this.TPDadosPrincipais.Controls.Add(this.lblTendencia);
            this.TPDadosPrincipais.Controls.Add(this.cbTendencia);
            this.TPDadosPrincipais.Controls.Add(this.lblUrgencia);
            this.TPDadosPrincipais.Controls.Add(this.cbUrgencia);
            this.TPDadosPrincipais.Controls.Add(this.labelControl5);
            this.TPDadosPrincipais.Controls.Add(this.cbGravidade);
            this.TPDadosPrincipais.Controls.Add(this.popupContainerControl2);
            this.TPDadosPrincipais.Controls.Add(this.ppeSubGrupoProblema);
            this.TPDadosPrincipais.Controls.Add(this.labelControl3);
            this.TPDadosPrincipais.Controls.Add(this.labelControl4);
            this.TPDadosPrincipais.Controls.Add(this.lblEquipamentos);
            this.TPDadosPrincipais.Controls.Add(this.txtEquipamentos);
            this.TPDadosPrincipais.Controls.Add(this.txtEmailResponsavel);
            this.TPDadosPrincipais.Controls.Add(this.lblSeuEmail);
            this.TPDadosPrincipais.Controls.Add(this.labelControl2);
            this.TPDadosPrincipais.Controls.Add(this.labelControl1);
            this.TPDadosPrincipais.Controls.Add(this.txtAutor);
            this.TPDadosPrincipais.Controls.Add(this.lblAutor);
            this.TPDadosPrincipais.Controls.Add(this.lblHistorico);
            this.TPDadosPrincipais.Controls.Add(this.txtComentario);
            this.TPDadosPrincipais.Controls.Add(this.leCategoria);
            this.TPDadosPrincipais.Controls.Add(this.txtEmail);
            this.TPDadosPrincipais.Controls.Add(this.txtTelefone);
            this.TPDadosPrincipais.Controls.Add(this.txtContato);
            this.TPDadosPrincipais.Controls.Add(this.lblNomeContato);
            this.TPDadosPrincipais.Controls.Add(this.lblCategoria);
            this.TPDadosPrincipais.Controls.Add(this.txtAssunto);
            this.TPDadosPrincipais.Controls.Add(this.lblAssunto);
            this.TPDadosPrincipais.Controls.Add(this.txtId);
            this.TPDadosPrincipais.Controls.Add(this.lblId);
            this.TPDadosPrincipais.Controls.Add(this.txtHistorico);
            this.TPDadosPrincipais.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.TPDadosPrincipais.Name = "TPDadosPrincipais";
            this.TPDadosPrincipais.Size = new System.Drawing.Size(956, 592);
            this.TPDadosPrincipais.Text = "Dados do &Chamado";
            // 
            // txtpTxP_PrazoInicioAtendimentoSLAExibir
            // 
            this.txtpTxP_PrazoInicioAtendimentoSLAExibir.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtpTxP_PrazoInicioAtendimentoSLAExibir.Enabled = false;
            this.txtpTxP_PrazoInicioAtendimentoSLAExibir.EnterMoveNextControl = true;
            this.txtpTxP_PrazoInicioAtendimentoSLAExibir.Location = new System.Drawing.Point(766, 83);
            this.txtpTxP_PrazoInicioAtendimentoSLAExibir.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtpTxP_PrazoInicioAtendimentoSLAExibir.Name = "txtpTxP_PrazoInicioAtendimentoSLAExibir";
            this.txtpTxP_PrazoInicioAtendimentoSLAExibir.Size = new System.Drawing.Size(144, 22);
            toolTipTitleItem1.Text = "Prazo";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = resources.GetString("toolTipItem1.Text");
            toolTipTitleItem2.LeftIndent = 6;
            toolTipTitleItem2.Text = "Consulte a coordenação de suporte da CYVIREN Brasil sobre os prazos acordados e mcaso de dúvidas.";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            superToolTip1.Items.Add(toolTipTitleItem2);
            this.txtpTxP_PrazoInicioAtendimentoSLAExibir.SuperTip = superToolTip1;
            this.txtpTxP_PrazoInicioAtendimentoSLAExibir.TabIndex = 42;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.labelControl6.Location = new System.Drawing.Point(728, 89);
            this.labelControl6.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(32, 16);
            this.labelControl6.TabIndex = 41;
            this.labelControl6.Text = "Prazo";
            // 
            // lblTendencia
            // 
            this.lblTendencia.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.lblTendencia.Location = new System.Drawing.Point(509, 89);
            this.lblTendencia.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblTendencia.Name = "lblTendencia";
            this.lblTendencia.Size = new System.Drawing.Size(59, 16);
            this.lblTendencia.TabIndex = 40;
            this.lblTendencia.Text = "Tendência";
            // 
            // cbTendencia
            // 
            this.cbTendencia.EditValue = "";
            this.cbTendencia.Enabled = false;
            this.cbTendencia.Location = new System.Drawing.Point(574, 83);
            this.cbTendencia.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbTendencia.Name = "cbTendencia";
            this.cbTendencia.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbTendencia.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbTendencia.Size = new System.Drawing.Size(132, 22);
            toolTipTitleItem3.Text = "Tendência";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "Informe o grau de tendência do chamado\r\n1=NÃO VAI PIORAR                 \r\n5=PIORA\r\n";
            toolTipTitleItem4.LeftIndent = 6;
            toolTipTitleItem4.Text = "Potêncial de crescimento do problema";
            superToolTip2.Items.Add(toolTipTitleItem3);
            superToolTip2.Items.Add(toolTipItem2);
            superToolTip2.Items.Add(toolTipSeparatorItem1);
            superToolTip2.Items.Add(toolTipTitleItem4);
            this.cbTendencia.SuperTip = superToolTip2;
            this.cbTendencia.TabIndex = 39;
            // 
            // lblUrgencia
            // 
            this.lblUrgencia.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.lblUrgencia.Location = new System.Drawing.Point(304, 89);
            this.lblUrgencia.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblUrgencia.Name = "lblUrgencia";
            this.lblUrgencia.Size = new System.Drawing.Size(50, 16);
            this.lblUrgencia.TabIndex = 38;
            this.lblUrgencia.Text = "Urgência";
            // 
            // cbUrgencia
            // 
            this.cbUrgencia.EditValue = "";
            this.cbUrgencia.Enabled = false;
            this.cbUrgencia.Location = new System.Drawing.Point(360, 83);
            this.cbUrgencia.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbUrgencia.Name = "cbUrgencia";
            this.cbUrgencia.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbUrgencia.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbUrgencia.Size = new System.Drawing.Size(126, 22);
            toolTipTitleItem5.Text = "Urgência";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "Informe o grau de urgência do chamado\r\n1=NÃO HÁ PRESSA                 \r\n5=AÇÃO IMEDIATA\r\n";
            toolTipTitleItem6.LeftIndent = 6;
            toolTipTitleItem6.Text = "O tempo disponível para resolver o problema";
            superToolTip3.Items.Add(toolTipTitleItem5);
            superToolTip3.Items.Add(toolTipItem3);
            superToolTip3.Items.Add(toolTipSeparatorItem2);
            superToolTip3.Items.Add(toolTipTitleItem6);
            this.cbUrgencia.SuperTip = superToolTip3;
            this.cbUrgencia.TabIndex = 37;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.labelControl5.Location = new System.Drawing.Point(85, 89);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(57, 16);
            this.labelControl5.TabIndex = 36;
            this.labelControl5.Text = "Gravidade";
            // 
            // cbGravidade
            // 
            this.cbGravidade.EditValue = "";
            this.cbGravidade.Enabled = false;
            this.cbGravidade.Location = new System.Drawing.Point(147, 83);
            this.cbGravidade.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cbGravidade.Name = "cbGravidade";
            this.cbGravidade.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cbGravidade.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbGravidade.Size = new System.Drawing.Size(143, 22);
            toolTipTitleItem7.Text = "Gravidade";
            toolTipItem4.LeftIndent = 6;
            toolTipItem4.Text = "Informe o grau de Gravidade do chamado\r\n1=BAIXO                      \r\n5=URGENTE\t\r\n";
            toolTipTitleItem8.LeftIndent = 6;
            toolTipTitleItem8.Text = "Impacto negativo que o problema pode causar para a empresa caso não atuemos\t\t\t\r\n\t\t\t\t\r\n";
            superToolTip4.Items.Add(toolTipTitleItem7);
            superToolTip4.Items.Add(toolTipItem4);
            superToolTip4.Items.Add(toolTipSeparatorItem3);
            superToolTip4.Items.Add(toolTipTitleItem8);
            this.cbGravidade.SuperTip = superToolTip4;
            this.cbGravidade.TabIndex = 35;
            // 
            // popupContainerControl2
            // 
            this.popupContainerControl2.Controls.Add(this.gridSubGrupoProblema);
            this.popupContainerControl2.Location = new System.Drawing.Point(545, 289);
            this.popupContainerControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.popupContainerControl2.Name = "popupContainerControl2";
            this.popupContainerControl2.Size = new System.Drawing.Size(416, 159);
            this.popupContainerControl2.TabIndex = 34;
            // 
            // gridSubGrupoProblema
            // 
            this.gridSubGrupoProblema.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSubGrupoProblema.EmbeddedNavigator.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridSubGrupoProblema.Location = new System.Drawing.Point(0, 0);
            this.gridSubGrupoProblema.MainView = this.gridViewSubGrupoProblema;
            this.gridSubGrupoProblema.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gridSubGrupoProblema.Name = "gridSubGrupoProblema";
            this.gridSubGrupoProblema.ShowOnlyPredefinedDetails = true;
            this.gridSubGrupoProblema.Size = new System.Drawing.Size(416, 159);
            this.gridSubGrupoProblema.TabIndex = 0;
            this.gridSubGrupoProblema.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewSubGrupoProblema,
            this.gridView3});
            // 
            // gridViewSubGrupoProblema
            // 
            this.gridViewSubGrupoProblema.AppearancePrint.EvenRow.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.gridViewSubGrupoProblema.AppearancePrint.EvenRow.Options.UseBackColor = true;
            this.gridViewSubGrupoProblema.AppearancePrint.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.gridViewSubGrupoProblema.AppearancePrint.HeaderPanel.Options.UseBackColor = true;
            this.gridViewSubGrupoProblema.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridViewSubGrupoProblema.GridControl = this.gridSubGrupoProblema;
            this.gridViewSubGrupoProblema.Name = "gridViewSubGrupoProblema";
            this.gridViewSubGrupoProblema.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewSubGrupoProblema.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridViewSubGrupoProblema.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridViewSubGrupoProblema.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gridViewSubGrupoProblema.OptionsDetail.EnableDetailToolTip = true;
            this.gridViewSubGrupoProblema.OptionsDetail.ShowDetailTabs = false;
            this.gridViewSubGrupoProblema.OptionsDetail.SmartDetailExpandButtonMode = DevExpress.XtraGrid.Views.Grid.DetailExpandButtonMode.CheckDefaultDetail;
            this.gridViewSubGrupoProblema.OptionsFind.AlwaysVisible = true;
            this.gridViewSubGrupoProblema.OptionsPrint.EnableAppearanceEvenRow = true;
            this.gridViewSubGrupoProblema.OptionsPrint.PrintDetails = true;
            this.gridViewSubGrupoProblema.OptionsPrint.PrintFilterInfo = true;
            this.gridViewSubGrupoProblema.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridViewSubGrupoProblema.OptionsView.RowAutoHeight = true;
            this.gridViewSubGrupoProblema.OptionsView.ShowGroupPanel = false;
            this.gridViewSubGrupoProblema.UsaFormatacaoSumarizacao = false;
            // 
            // gridView3
            // 
            this.gridView3.GridControl = this.gridSubGrupoProblema;
            this.gridView3.Name = "gridView3";
            this.gridView3.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView3.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView3.OptionsBehavior.Editable = false;
            this.gridView3.OptionsCustomization.AllowFilter = false;
            this.gridView3.OptionsCustomization.AllowGroup = false;
            this.gridView3.OptionsCustomization.AllowSort = false;
            this.gridView3.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gridView3.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView3.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView3.OptionsView.RowAutoHeight = true;
            this.gridView3.OptionsView.ShowGroupPanel = false;
            this.gridView3.UsaFormatacaoSumarizacao = false;
            this.gridView3.ViewCaption = "Interações(s) - Clique com o mouse no + para expadir/suprimir as interações deste chamado.";
            // 
            // ppeSubGrupoProblema
            // 
            this.ppeSubGrupoProblema.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ppeSubGrupoProblema.Location = new System.Drawing.Point(147, 53);
            this.ppeSubGrupoProblema.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ppeSubGrupoProblema.Name = "ppeSubGrupoProblema";
            this.ppeSubGrupoProblema.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ppeSubGrupoProblema.Properties.PopupControl = this.popupContainerControl2;
            this.ppeSubGrupoProblema.Size = new System.Drawing.Size(763, 22);
            toolTipTitleItem9.Text = "Catalogo de Serviços";
            toolTipItem5.LeftIndent = 6;
            toolTipItem5.Text = "Informe neste campo qual dos serviços de suporte oferecidos no seu contrato de atendimento deseja atendimento.";
            toolTipTitleItem10.LeftIndent = 6;
            toolTipTitleItem10.Text = "O prazo para atendimento será exibido conforme a Gravidade, Urgência e Tendência pré-definidos no catalogo de serviço para sua solicitação.";
            superToolTip5.Items.Add(toolTipTitleItem9);
            superToolTip5.Items.Add(toolTipItem5);
            superToolTip5.Items.Add(toolTipTitleItem10);
            this.ppeSubGrupoProblema.SuperTip = superToolTip5;
            this.ppeSubGrupoProblema.TabIndex = 23;
            this.ppeSubGrupoProblema.QueryResultValue += new DevExpress.XtraEditors.Controls.QueryResultValueEventHandler(this.ppeSubGrupoProblema_QueryResultValue);
            this.ppeSubGrupoProblema.QueryPopUp += new System.ComponentModel.CancelEventHandler(this.ppeSubGrupoProblema_QueryPopUp);
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelControl3.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.labelControl3.Location = new System.Drawing.Point(45, 56);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(96, 16);
            this.labelControl3.TabIndex = 22;
            this.labelControl3.Text = "Catálogo Serviço";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl4.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl4.Location = new System.Drawing.Point(20, 355);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(122, 160);
            this.labelControl4.TabIndex = 18;
            this.labelControl4.Text = "Descreva o máximo possível a necessiade de quem será atendido para que possamos ajuda-lo. Mensagens de erro, modelos de equipamentos entre outras informações são muito úteis.";
            // 
            // lblEquipamentos
            // 
            this.lblEquipamentos.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblEquipamentos.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblEquipamentos.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.lblEquipamentos.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblEquipamentos.Location = new System.Drawing.Point(25, 244);
            this.lblEquipamentos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblEquipamentos.Name = "lblEquipamentos";
            this.lblEquipamentos.Size = new System.Drawing.Size(304, 32);
            this.lblEquipamentos.TabIndex = 16;
            this.lblEquipamentos.Text = "Informe a TAG, IP, Nome da Maquina, ou ID do Team Viewer. Separe por ; caso seja mais que uma";
            this.lblEquipamentos.Click += new System.EventHandler(this.lblEquipamentos_Click);
            // 
            // txtEquipamentos
            // 
            this.txtEquipamentos.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtEquipamentos.EnterMoveNextControl = true;
            this.txtEquipamentos.Location = new System.Drawing.Point(335, 254);
            this.txtEquipamentos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtEquipamentos.Name = "txtEquipamentos";
            this.txtEquipamentos.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtEquipamentos.Size = new System.Drawing.Size(575, 22);
            toolTipTitleItem11.Text = "Identificação dos equipamentos que precisam de atendimento";
            toolTipItem6.LeftIndent = 6;
            toolTipItem6.Text = "Informe qualquer um dos dados abaixo para identificarmos os equipamentos que presam de atendimento:";
            toolTipTitleItem12.LeftIndent = 6;
            toolTipTitleItem12.Text = resources.GetString("toolTipTitleItem12.Text");
            superToolTip6.Items.Add(toolTipTitleItem11);
            superToolTip6.Items.Add(toolTipItem6);
            superToolTip6.Items.Add(toolTipSeparatorItem4);
            superToolTip6.Items.Add(toolTipTitleItem12);
            this.txtEquipamentos.SuperTip = superToolTip6;
            this.txtEquipamentos.TabIndex = 17;
            // 
            // txtEmailResponsavel
            // 
            this.txtEmailResponsavel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtEmailResponsavel.EnterMoveNextControl = true;
            this.txtEmailResponsavel.Location = new System.Drawing.Point(533, 143);
            this.txtEmailResponsavel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtEmailResponsavel.Name = "txtEmailResponsavel";
            this.txtEmailResponsavel.Size = new System.Drawing.Size(378, 22);
            toolTipTitleItem13.Text = "Endereço de e-mail";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Informe seu endereço de e-mail para receber as interações deste chamado sempre que nossa equipe executar alterações relevantes, de forma que possa acompanhar seu andamento.";
            toolTipTitleItem14.LeftIndent = 6;
            toolTipTitleItem14.Text = "Se precisar inserir mais de 1 email, separe estes por ; (ponto e virgula)\r\nExemplo: email1@seudominio.com.br; email2@seudominio.com.br";
            superToolTip7.Items.Add(toolTipTitleItem13);
            superToolTip7.Items.Add(toolTipItem7);
            superToolTip7.Items.Add(toolTipTitleItem14);
            this.txtEmailResponsavel.SuperTip = superToolTip7;
            this.txtEmailResponsavel.TabIndex = 9;
            // 
            // lblSeuEmail
            // 
            this.lblSeuEmail.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblSeuEmail.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.lblSeuEmail.Location = new System.Drawing.Point(418, 146);
            this.lblSeuEmail.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblSeuEmail.Name = "lblSeuEmail";
            this.lblSeuEmail.Size = new System.Drawing.Size(109, 16);
            this.lblSeuEmail.TabIndex = 8;
            this.lblSeuEmail.Text = "Informe seu e-mail";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl2.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl2.Location = new System.Drawing.Point(20, 209);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(122, 32);
            this.labelControl2.TabIndex = 14;
            this.labelControl2.Text = "&Email de quem será contatado";
            // 
            // labelControl1
            // 
            this.labelControl1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.labelControl1.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.labelControl1.Location = new System.Drawing.Point(461, 173);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(261, 16);
            this.labelControl1.TabIndex = 12;
            this.labelControl1.Text = "&Telefone com Ramal de quem será contatado";
            // 
            // txtAutor
            // 
            this.txtAutor.EnterMoveNextControl = true;
            this.txtAutor.Location = new System.Drawing.Point(146, 143);
            this.txtAutor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtAutor.Name = "txtAutor";
            this.txtAutor.Size = new System.Drawing.Size(249, 22);
            toolTipTitleItem15.Text = "Seu nome";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Informe aqui seu nome para o sistema identifica-lo como autor da solicitação.";
            superToolTip8.Items.Add(toolTipTitleItem15);
            superToolTip8.Items.Add(toolTipItem8);
            this.txtAutor.SuperTip = superToolTip8;
            this.txtAutor.TabIndex = 7;
            // 
            // lblAutor
            // 
            this.lblAutor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblAutor.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.lblAutor.Location = new System.Drawing.Point(35, 146);
            this.lblAutor.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblAutor.Name = "lblAutor";
            this.lblAutor.Size = new System.Drawing.Size(106, 16);
            this.lblAutor.TabIndex = 6;
            this.lblAutor.Text = "Informe seu Nome";
            // 
            // lblHistorico
            // 
            this.lblHistorico.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblHistorico.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.lblHistorico.Location = new System.Drawing.Point(91, 578);
            this.lblHistorico.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblHistorico.Name = "lblHistorico";
            this.lblHistorico.Size = new System.Drawing.Size(49, 16);
            this.lblHistorico.TabIndex = 20;
            this.lblHistorico.Text = "Histórico";
            this.lblHistorico.Visible = false;
            // 
            // txtComentario
            // 
            this.txtComentario.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtComentario.EditValue = "";
            this.txtComentario.Location = new System.Drawing.Point(147, 293);
            this.txtComentario.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtComentario.Name = "txtComentario";
            this.txtComentario.Size = new System.Drawing.Size(764, 285);
            toolTipTitleItem16.Text = "Comentário";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = resources.GetString("toolTipItem9.Text");
            superToolTip9.Items.Add(toolTipTitleItem16);
            superToolTip9.Items.Add(toolTipItem9);
            this.txtComentario.SuperTip = superToolTip9;
            this.txtComentario.TabIndex = 19;
            // 
            // leCategoria
            // 
            this.leCategoria.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.leCategoria.Location = new System.Drawing.Point(360, 19);
            this.leCategoria.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.leCategoria.Name = "leCategoria";
            this.leCategoria.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.leCategoria.Properties.NullText = "";
            this.leCategoria.Size = new System.Drawing.Size(550, 22);
            toolTipTitleItem17.Text = "Categoria";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = resources.GetString("toolTipItem10.Text");
            superToolTip10.Items.Add(toolTipTitleItem17);
            superToolTip10.Items.Add(toolTipItem10);
            this.leCategoria.SuperTip = superToolTip10;
            this.leCategoria.TabIndex = 3;
            // 
            // txtEmail
            // 
            this.txtEmail.EnterMoveNextControl = true;
            this.txtEmail.Location = new System.Drawing.Point(147, 213);
            this.txtEmail.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtEmail.Size = new System.Drawing.Size(763, 22);
            toolTipTitleItem18.Text = "E-mails dos interessados";
            toolTipItem11.LeftIndent = 6;
            toolTipItem11.Text = "Informe aqui o(s) e-mail(s) dos usuários interessados na solução deste atendimento. Através desses e-mails é que entraremos em contato para prover a solução aos colaboradores.";
            toolTipTitleItem19.LeftIndent = 6;
            toolTipTitleItem19.Text = "Se precisar inserir mais de 1 email, separe estes por ; (ponto e virgula)\r\nExemplo: email1@seudominio.com.br; email2@seudominio.com.br";
            superToolTip11.Items.Add(toolTipTitleItem18);
            superToolTip11.Items.Add(toolTipItem11);
            superToolTip11.Items.Add(toolTipSeparatorItem5);
            superToolTip11.Items.Add(toolTipTitleItem19);
            this.txtEmail.SuperTip = superToolTip11;
            this.txtEmail.TabIndex = 15;
            this.txtEmail.Validating += new System.ComponentModel.CancelEventHandler(this.txtEmail_Validating);
            // 
            // txtTelefone
            // 
            this.txtTelefone.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtTelefone.EnterMoveNextControl = true;
            this.txtTelefone.Location = new System.Drawing.Point(728, 173);
            this.txtTelefone.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtTelefone.Name = "txtTelefone";
            this.txtTelefone.Size = new System.Drawing.Size(182, 22);
            toolTipTitleItem20.Text = "Telefone para contato";
            toolTipItem12.LeftIndent = 6;
            toolTipItem12.Text = "Informe um telefone com ramal quando houver para entrarmos em contato com o solicitante.";
            superToolTip12.Items.Add(toolTipTitleItem20);
            superToolTip12.Items.Add(toolTipItem12);
            this.txtTelefone.SuperTip = superToolTip12;
            this.txtTelefone.TabIndex = 13;
            // 
            // txtContato
            // 
            this.txtContato.EnterMoveNextControl = true;
            this.txtContato.Location = new System.Drawing.Point(146, 173);
            this.txtContato.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtContato.Name = "txtContato";
            this.txtContato.Size = new System.Drawing.Size(249, 22);
            toolTipTitleItem21.Text = "Nome para contato";
            toolTipItem13.LeftIndent = 6;
            toolTipItem13.Text = "Muito importante para entrarmos em contato diretamente com o usuário solicitante.";
            toolTipTitleItem22.LeftIndent = 6;
            toolTipTitleItem22.Text = "Informe o nome ou nomes das pessoas interessadas na solução deste chamado.";
            superToolTip13.Items.Add(toolTipTitleItem21);
            superToolTip13.Items.Add(toolTipItem13);
            superToolTip13.Items.Add(toolTipTitleItem22);
            this.txtContato.SuperTip = superToolTip13;
            this.txtContato.TabIndex = 11;
            // 
            // lblNomeContato
            // 
            this.lblNomeContato.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.lblNomeContato.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.lblNomeContato.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblNomeContato.Location = new System.Drawing.Point(2, 176);
            this.lblNomeContato.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblNomeContato.Name = "lblNomeContato";
            this.lblNomeContato.Size = new System.Drawing.Size(139, 16);
            this.lblNomeContato.TabIndex = 10;
            this.lblNomeContato.Text = "&Nome do contatado";
            // 
            // lblCategoria
            // 
            this.lblCategoria.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblCategoria.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.lblCategoria.Location = new System.Drawing.Point(302, 22);
            this.lblCategoria.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblCategoria.Name = "lblCategoria";
            this.lblCategoria.Size = new System.Drawing.Size(55, 16);
            this.lblCategoria.TabIndex = 2;
            this.lblCategoria.Text = "Cate&goria";
            // 
            // txtAssunto
            // 
            this.txtAssunto.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtAssunto.EnterMoveNextControl = true;
            this.txtAssunto.Location = new System.Drawing.Point(147, 113);
            this.txtAssunto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtAssunto.Name = "txtAssunto";
            this.txtAssunto.Size = new System.Drawing.Size(764, 22);
            toolTipTitleItem23.Text = "Assunto";
            toolTipItem14.LeftIndent = 6;
            toolTipItem14.Text = "Indique um texto que facilite posteriormente você encontrar este chamado na tela de pesquisa para consulta e interação.";
            toolTipTitleItem24.LeftIndent = 6;
            toolTipTitleItem24.Text = "Ex: Instalação de Nova impressora HP na maquina do João número 0001";
            superToolTip14.Items.Add(toolTipTitleItem23);
            superToolTip14.Items.Add(toolTipItem14);
            superToolTip14.Items.Add(toolTipTitleItem24);
            this.txtAssunto.SuperTip = superToolTip14;
            this.txtAssunto.TabIndex = 5;
            // 
            // lblAssunto
            // 
            this.lblAssunto.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblAssunto.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.lblAssunto.Location = new System.Drawing.Point(96, 116);
            this.lblAssunto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblAssunto.Name = "lblAssunto";
            this.lblAssunto.Size = new System.Drawing.Size(45, 16);
            this.lblAssunto.TabIndex = 4;
            this.lblAssunto.Text = "&Assunto";
            // 
            // txtId
            // 
            this.txtId.Enabled = false;
            this.txtId.EnterMoveNextControl = true;
            this.txtId.Location = new System.Drawing.Point(147, 19);
            this.txtId.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtId.Name = "txtId";
            this.txtId.Properties.AllowFocused = false;
            this.txtId.Properties.Appearance.Options.UseTextOptions = true;
            this.txtId.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.txtId.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtId.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.txtId.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.txtId.Size = new System.Drawing.Size(143, 22);
            toolTipTitleItem25.Text = "Código Interno";
            toolTipItem15.LeftIndent = 6;
            toolTipItem15.Text = "Código do Chamado";
            superToolTip15.Items.Add(toolTipTitleItem25);
            superToolTip15.Items.Add(toolTipItem15);
            this.txtId.SuperTip = superToolTip15;
            this.txtId.TabIndex = 1;
            this.txtId.TabStop = false;
            // 
            // lblId
            // 
            this.lblId.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblId.Location = new System.Drawing.Point(19, 22);
            this.lblId.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(121, 16);
            this.lblId.TabIndex = 0;
            this.lblId.Text = "Número do Chamado";
            // 
            // txtHistorico
            // 
            this.txtHistorico.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtHistorico.Location = new System.Drawing.Point(146, 575);
            this.txtHistorico.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtHistorico.Name = "txtHistorico";
            this.txtHistorico.Properties.ReadOnly = true;
            this.txtHistorico.Size = new System.Drawing.Size(764, 82);
            this.txtHistorico.TabIndex = 21;
            this.txtHistorico.Visible = false;
            // 
            // btnGravarRetornar
            // 
            this.btnGravarRetornar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnGravarRetornar.Location = new System.Drawing.Point(723, 11);
            this.btnGravarRetornar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnGravarRetornar.Name = "btnGravarRetornar";
            this.btnGravarRetornar.Size = new System.Drawing.Size(141, 41);
            toolTipTitleItem26.Text = "Grava e Retorna";
            toolTipItem16.LeftIndent = 6;
            toolTipItem16.Text = "Grava as informações da tela e retorna para tela anterior.";
            superToolTip16.Items.Add(toolTipTitleItem26);
            superToolTip16.Items.Add(toolTipItem16);
            this.btnGravarRetornar.SuperTip = superToolTip16;
            this.btnGravarRetornar.TabIndex = 1;
            this.btnGravarRetornar.Text = "F6 - Gravar e retornar";
            this.btnGravarRetornar.Click += new System.EventHandler(this.btnGravarRetornar_Click);
            // 
            // btnRetornar
            // 
            this.btnRetornar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnRetornar.Location = new System.Drawing.Point(871, 11);
            this.btnRetornar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRetornar.Name = "btnRetornar";
            this.btnRetornar.Size = new System.Drawing.Size(107, 41);
            toolTipTitleItem27.Text = "Retorna";
            toolTipItem17.LeftIndent = 6;
            toolTipItem17.Text = "Retorna para a tela anterior.";
            superToolTip17.Items.Add(toolTipTitleItem27);
            superToolTip17.Items.Add(toolTipItem17);
            this.btnRetornar.SuperTip = superToolTip17;
            this.btnRetornar.TabIndex = 3;
            this.btnRetornar.Text = "F8 - Retornar";
            this.btnRetornar.Click += new System.EventHandler(this.btnRetornar_Click);
            // 
            // dxErrorProviderChamado
            // 
            this.dxErrorProviderChamado.ContainerControl = this;
            // 
            // pBotoes
            // 
            this.pBotoes.Controls.Add(this.btnGravarRetornar);
            this.pBotoes.Controls.Add(this.btnRetornar);
            this.pBotoes.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBotoes.Location = new System.Drawing.Point(0, 659);
            this.pBotoes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.pBotoes.Name = "pBotoes";
            this.pBotoes.Size = new System.Drawing.Size(1006, 62);
            this.pBotoes.TabIndex = 2;
            // 
            // FRM_CadastroChamado
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1006, 721);
            this.Controls.Add(this.pBotoes);
            this.Controls.Add(this.TCPrincipal);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FRM_CadastroChamado";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cadastro de Chamado";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FRM_CadastroChamado_FormClosing);
            this.Load += new System.EventHandler(this.FRM_CadastroChamado_Load);
            this.Shown += new System.EventHandler(this.FRM_CadastroChamado_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FRM_CadastroChamado_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.TCPrincipal)).EndInit();
            this.TCPrincipal.ResumeLayout(false);
            this.TPDadosPrincipais.ResumeLayout(false);
            this.TPDadosPrincipais.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtpTxP_PrazoInicioAtendimentoSLAExibir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbTendencia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUrgencia.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbGravidade.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl2)).EndInit();
            this.popupContainerControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridSubGrupoProblema)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewSubGrupoProblema)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ppeSubGrupoProblema.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEquipamentos.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmailResponsavel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAutor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtComentario.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leCategoria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtEmail.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTelefone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtContato.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAssunto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHistorico.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderChamado)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pBotoes)).EndInit();
            this.pBotoes.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraTab.XtraTabControl TCPrincipal;
        private DevExpress.XtraTab.XtraTabPage TPDadosPrincipais;
        private DevExpress.XtraEditors.LabelControl lblId;
        private DevExpress.XtraEditors.TextEdit txtId;
        private DevExpress.XtraEditors.TextEdit txtAssunto;
        private DevExpress.XtraEditors.LabelControl lblAssunto;
        private DevExpress.XtraEditors.LabelControl lblCategoria;
        private DevExpress.XtraEditors.SimpleButton btnRetornar;
        private DevExpress.XtraEditors.SimpleButton btnGravarRetornar;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProviderChamado;
        private DevExpress.XtraEditors.TextEdit txtEmail;
        private DevExpress.XtraEditors.TextEdit txtTelefone;
        private DevExpress.XtraEditors.TextEdit txtContato;
        private DevExpress.XtraEditors.LabelControl lblNomeContato;
        private DevExpress.XtraEditors.LookUpEdit leCategoria;
        private DevExpress.XtraEditors.MemoEdit txtComentario;
        private DevExpress.XtraEditors.LabelControl lblHistorico;
        private DevExpress.XtraEditors.MemoEdit txtHistorico;
        private DevExpress.XtraEditors.TextEdit txtAutor;
        private DevExpress.XtraEditors.LabelControl lblAutor;
        private DevExpress.XtraEditors.PanelControl pBotoes;
        private DevExpress.XtraEditors.TextEdit txtEmailResponsavel;
        private DevExpress.XtraEditors.LabelControl lblSeuEmail;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl lblEquipamentos;
        private DevExpress.XtraEditors.TextEdit txtEquipamentos;
        private DevExpress.XtraEditors.PopupContainerEdit ppeSubGrupoProblema;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl2;
        private DevExpress.XtraGrid.GridControl gridSubGrupoProblema;
        private CYVIREN.FrameWork.GridControl.GridView gridViewSubGrupoProblema;
        private CYVIREN.FrameWork.GridControl.GridView gridView3;
        private DevExpress.XtraEditors.TextEdit txtpTxP_PrazoInicioAtendimentoSLAExibir;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl lblTendencia;
        private DevExpress.XtraEditors.ComboBoxEdit cbTendencia;
        private DevExpress.XtraEditors.LabelControl lblUrgencia;
        private DevExpress.XtraEditors.ComboBoxEdit cbUrgencia;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.ComboBoxEdit cbGravidade;
    }
}
