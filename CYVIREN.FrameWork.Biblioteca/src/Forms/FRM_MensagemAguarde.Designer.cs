namespace CYVIREN.FrameWork.Biblioteca.Forms
{
    partial class FRM_MensagemAguarde
    {
        private DevExpress.XtraEditors.MarqueeProgressBarControl progressbar;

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
            this.progressbar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.progressbar.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressbar
            // 
            this.progressbar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressbar.EditValue = 0;
            this.progressbar.Location = new System.Drawing.Point(0, -1);
            this.progressbar.Name = "progressbar";
            this.progressbar.Size = new System.Drawing.Size(307, 33);
            this.progressbar.TabIndex = 0;
            // 
            // FRM_MensagemAguarde
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(307, 32);
            this.ControlBox = false;
            this.Controls.Add(this.progressbar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FRM_MensagemAguarde";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Aguarde";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FRM_MensagemAguarde_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.progressbar.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
