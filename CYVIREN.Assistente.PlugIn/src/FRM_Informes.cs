/*
 * A Windows Forms dialog that shows a read-only grid of ENT_Informes rows inside a group box
 * titled "Informes pendentes". InitializeComponent builds the controls, and the constructor then
 * gives the grid view its row template. Pressing "Buscar" binds the grid to the static
 * DAL.ListaInformes. The Shown handler is attached but does nothing, so the grid has no data until
 * that first click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraGrid.Columns;
using CYVIREN.Apoio;
using CYVIREN.FrameWork.GridControl;
using CYVIREN.FrameWork.Biblioteca.Criptografia;
using System.Drawing.Drawing2D;

namespace CYVIREN.Assistente.PlugIn
{
    /// <summary>
    /// Lists pending notices in a grid whose rows cannot be added, deleted, filtered, grouped or
    /// sorted; it stays empty until the search button is pressed.
    /// </summary>
    public class FRM_Informes : Form
    {
        #region Variáveis Locais...
        /// <summary>
        /// Being Nullable&lt;&gt;, DadosSistema must be a value type, and this field starts with no
        /// value.
        /// </summary>
        private Nullable<DadosSistema> Sistema;
        private DevExpress.XtraEditors.GroupControl gcProjetoInstalacao;
        private DevExpress.XtraGrid.GridControl gridControl;
        /// <summary>
        /// Set as gridControl's MainView, so this view decides how bound rows are drawn and which
        /// edits are allowed.
        /// </summary>
        private CYVIREN.FrameWork.GridControl.GridView gridView;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private BindingList<ENT_Informes> ListaInformes = new BindingList<ENT_Informes>();
        private List<DadosRede> Rede = null;
        private DAL oDAL = new DAL();
        private Biblioteca clBiblioteca = new Biblioteca();
        private Criptografia oCriptografia = new Criptografia();
        private IContainer components = null;
        #endregion

        #region Contrutores
        public FRM_Informes()
        {
            InitializeComponent();
            // Template must be set after InitializeComponent, since gridView is created there and
            // is null before it.
            this.gridView.Template = new ENT_Informes();
        }

        #endregion

        #region Eventos
        /// <summary>
        /// Attached to Shown in InitializeComponent; it runs once, on the form's first display, and
        /// its empty body loads nothing.
        /// </summary>
        private void FRM_Informes_Shown(object sender, EventArgs e)
        {
            
        }

        private void FRM_Informes_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Wired to simpleButton1, the "Buscar" button, in InitializeComponent.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Rows are read from the static DAL.ListaInformes on every click, so each press
            // rebinds the grid to whatever that list holds then.
            this.gridControl.DataSource = DAL.ListaInformes;
        }

        protected override void Dispose(bool disposing)
        {
            // components is only disposed on an explicit Dispose, not from the finalizer path.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs whatever the value of disposing, so the base Form still releases its own
            // resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each BeginInit and SuspendLayout here is paired with an EndInit or ResumeLayout at the
        /// end, so settings apply together.
        /// </summary>
        private void InitializeComponent()
        {
            this.gcProjetoInstalacao = new DevExpress.XtraEditors.GroupControl();
            this.gridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView = new CYVIREN.FrameWork.GridControl.GridView();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            ((ISupportInitialize)(this.gcProjetoInstalacao)).BeginInit();
            this.gcProjetoInstalacao.SuspendLayout();
            ((ISupportInitialize)(this.gridControl)).BeginInit();
            ((ISupportInitialize)(this.gridView)).BeginInit();
            this.SuspendLayout();
            // 
            // gcProjetoInstalacao
            // 
            this.gcProjetoInstalacao.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gcProjetoInstalacao.Controls.Add(this.gridControl);
            this.gcProjetoInstalacao.Location = new Point(12, 12);
            this.gcProjetoInstalacao.Name = "gcProjetoInstalacao";
            this.gcProjetoInstalacao.Size = new Size(880, 557);
            this.gcProjetoInstalacao.TabIndex = 1;
            this.gcProjetoInstalacao.Text = "Informes pendentes";
            // 
            // gridControl
            // 
            this.gridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.gridControl.Location = new Point(5, 27);
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.Size = new Size(870, 525);
            this.gridControl.TabIndex = 0;
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView });
            // 
            // gridView
            // 
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            this.gridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            this.gridView.OptionsCustomization.AllowFilter = false;
            this.gridView.OptionsCustomization.AllowGroup = false;
            this.gridView.OptionsCustomization.AllowSort = false;
            this.gridView.OptionsDetail.AllowExpandEmptyDetails = true;
            this.gridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView.OptionsView.RowAutoHeight = true;
            this.gridView.OptionsView.ShowGroupPanel = false;
            this.gridView.UsaFormatacaoSumarizacao = false;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.simpleButton1.Location = new Point(776, 575);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new Size(116, 39);
            this.simpleButton1.TabIndex = 2;
            this.simpleButton1.Text = "Buscar";
            this.simpleButton1.Click += new EventHandler(this.simpleButton1_Click);
            // 
            // FRM_Informes
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(904, 626);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.gcProjetoInstalacao);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FRM_Informes";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Informes";
            this.Shown += new EventHandler(this.FRM_Informes_Shown);
            ((ISupportInitialize)(this.gcProjetoInstalacao)).EndInit();
            this.gcProjetoInstalacao.ResumeLayout(false);
            ((ISupportInitialize)(this.gridControl)).EndInit();
            ((ISupportInitialize)(this.gridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
