namespace CYVIREN.Assistente.PlugIn
{
    partial class FRM_Configuracao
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FRM_Configuracao));
            this.cbInicializacao = new System.Windows.Forms.CheckBox();
            this.cbCompartilhamento = new System.Windows.Forms.CheckBox();
            this.cbMapeamentos = new System.Windows.Forms.CheckBox();
            this.cbFirewall = new System.Windows.Forms.CheckBox();
            this.cbAntiVirus = new System.Windows.Forms.CheckBox();
            this.cbAntiSypware = new System.Windows.Forms.CheckBox();
            this.cbSoftware = new System.Windows.Forms.CheckBox();
            this.cbImpressoras = new System.Windows.Forms.CheckBox();
            this.cbDiscos = new System.Windows.Forms.CheckBox();
            this.btnAtualizar = new System.Windows.Forms.Button();
            this.cbLogEventos = new System.Windows.Forms.CheckBox();
            this.cbEmail = new System.Windows.Forms.CheckBox();
            this.cbWindowsUpdate = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // cbInicializacao
            // 
            this.cbInicializacao.AutoSize = true;
            this.cbInicializacao.Location = new System.Drawing.Point(12, 12);
            this.cbInicializacao.Name = "cbInicializacao";
            this.cbInicializacao.Size = new System.Drawing.Size(187, 17);
            this.cbInicializacao.TabIndex = 0;
            this.cbInicializacao.Text = "Inventariar Softwares Inicialização";
            this.cbInicializacao.UseVisualStyleBackColor = true;
            // 
            // cbCompartilhamento
            // 
            this.cbCompartilhamento.AutoSize = true;
            this.cbCompartilhamento.Location = new System.Drawing.Point(12, 35);
            this.cbCompartilhamento.Name = "cbCompartilhamento";
            this.cbCompartilhamento.Size = new System.Drawing.Size(168, 17);
            this.cbCompartilhamento.TabIndex = 1;
            this.cbCompartilhamento.Text = "Inventariar Compartilhamentos";
            this.cbCompartilhamento.UseVisualStyleBackColor = true;
            // 
            // cbMapeamentos
            // 
            this.cbMapeamentos.AutoSize = true;
            this.cbMapeamentos.Location = new System.Drawing.Point(12, 58);
            this.cbMapeamentos.Name = "cbMapeamentos";
            this.cbMapeamentos.Size = new System.Drawing.Size(146, 17);
            this.cbMapeamentos.TabIndex = 2;
            this.cbMapeamentos.Text = "Inventariar Mapeamentos";
            this.cbMapeamentos.UseVisualStyleBackColor = true;
            // 
            // cbFirewall
            // 
            this.cbFirewall.AutoSize = true;
            this.cbFirewall.Location = new System.Drawing.Point(12, 81);
            this.cbFirewall.Name = "cbFirewall";
            this.cbFirewall.Size = new System.Drawing.Size(114, 17);
            this.cbFirewall.TabIndex = 3;
            this.cbFirewall.Text = "Inventariar Firewall";
            this.cbFirewall.UseVisualStyleBackColor = true;
            // 
            // cbAntiVirus
            // 
            this.cbAntiVirus.AutoSize = true;
            this.cbAntiVirus.Location = new System.Drawing.Point(12, 104);
            this.cbAntiVirus.Name = "cbAntiVirus";
            this.cbAntiVirus.Size = new System.Drawing.Size(120, 17);
            this.cbAntiVirus.TabIndex = 4;
            this.cbAntiVirus.Text = "Inventariar AntiVirus";
            this.cbAntiVirus.UseVisualStyleBackColor = true;
            // 
            // cbAntiSypware
            // 
            this.cbAntiSypware.AutoSize = true;
            this.cbAntiSypware.Location = new System.Drawing.Point(12, 127);
            this.cbAntiSypware.Name = "cbAntiSypware";
            this.cbAntiSypware.Size = new System.Drawing.Size(138, 17);
            this.cbAntiSypware.TabIndex = 5;
            this.cbAntiSypware.Text = "Inventariar AntiSpyware";
            this.cbAntiSypware.UseVisualStyleBackColor = true;
            // 
            // cbSoftware
            // 
            this.cbSoftware.AutoSize = true;
            this.cbSoftware.Location = new System.Drawing.Point(12, 150);
            this.cbSoftware.Name = "cbSoftware";
            this.cbSoftware.Size = new System.Drawing.Size(126, 17);
            this.cbSoftware.TabIndex = 6;
            this.cbSoftware.Text = "Inventariar Softwares";
            this.cbSoftware.UseVisualStyleBackColor = true;
            // 
            // cbImpressoras
            // 
            this.cbImpressoras.AutoSize = true;
            this.cbImpressoras.Location = new System.Drawing.Point(12, 173);
            this.cbImpressoras.Name = "cbImpressoras";
            this.cbImpressoras.Size = new System.Drawing.Size(135, 17);
            this.cbImpressoras.TabIndex = 7;
            this.cbImpressoras.Text = "Inventariar Impressoras";
            this.cbImpressoras.UseVisualStyleBackColor = true;
            // 
            // cbDiscos
            // 
            this.cbDiscos.AutoSize = true;
            this.cbDiscos.Location = new System.Drawing.Point(12, 196);
            this.cbDiscos.Name = "cbDiscos";
            this.cbDiscos.Size = new System.Drawing.Size(111, 17);
            this.cbDiscos.TabIndex = 8;
            this.cbDiscos.Text = "Inventariar Discos";
            this.cbDiscos.UseVisualStyleBackColor = true;
            // 
            // btnAtualizar
            // 
            this.btnAtualizar.Location = new System.Drawing.Point(367, 273);
            this.btnAtualizar.Name = "btnAtualizar";
            this.btnAtualizar.Size = new System.Drawing.Size(75, 23);
            this.btnAtualizar.TabIndex = 9;
            this.btnAtualizar.Text = "Atualizar";
            this.btnAtualizar.UseVisualStyleBackColor = true;
            this.btnAtualizar.Click += new System.EventHandler(this.btnAtualizar_Click);
            // 
            // cbLogEventos
            // 
            this.cbLogEventos.AutoSize = true;
            this.cbLogEventos.Location = new System.Drawing.Point(12, 219);
            this.cbLogEventos.Name = "cbLogEventos";
            this.cbLogEventos.Size = new System.Drawing.Size(191, 17);
            this.cbLogEventos.TabIndex = 10;
            this.cbLogEventos.Text = "Inventariar Erros Log Eventos Hoje";
            this.cbLogEventos.UseVisualStyleBackColor = true;
            // 
            // cbEmail
            // 
            this.cbEmail.AutoSize = true;
            this.cbEmail.Location = new System.Drawing.Point(12, 243);
            this.cbEmail.Name = "cbEmail";
            this.cbEmail.Size = new System.Drawing.Size(205, 17);
            this.cbEmail.TabIndex = 11;
            this.cbEmail.Text = "Inventariar contas e arquivos de email";
            this.cbEmail.UseVisualStyleBackColor = true;
            // 
            // cbWindowsUpdate
            // 
            this.cbWindowsUpdate.AutoSize = true;
            this.cbWindowsUpdate.Location = new System.Drawing.Point(12, 266);
            this.cbWindowsUpdate.Name = "cbWindowsUpdate";
            this.cbWindowsUpdate.Size = new System.Drawing.Size(161, 17);
            this.cbWindowsUpdate.TabIndex = 15;
            this.cbWindowsUpdate.Text = "Inventariar Windows Update";
            this.cbWindowsUpdate.UseVisualStyleBackColor = true;
            // 
            // FRM_Configuracao
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(456, 313);
            this.Controls.Add(this.cbWindowsUpdate);
            this.Controls.Add(this.cbEmail);
            this.Controls.Add(this.cbLogEventos);
            this.Controls.Add(this.btnAtualizar);
            this.Controls.Add(this.cbDiscos);
            this.Controls.Add(this.cbImpressoras);
            this.Controls.Add(this.cbSoftware);
            this.Controls.Add(this.cbAntiSypware);
            this.Controls.Add(this.cbAntiVirus);
            this.Controls.Add(this.cbFirewall);
            this.Controls.Add(this.cbMapeamentos);
            this.Controls.Add(this.cbCompartilhamento);
            this.Controls.Add(this.cbInicializacao);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FRM_Configuracao";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Inventáriar";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbInicializacao;
        private System.Windows.Forms.CheckBox cbCompartilhamento;
        private System.Windows.Forms.CheckBox cbMapeamentos;
        private System.Windows.Forms.CheckBox cbFirewall;
        private System.Windows.Forms.CheckBox cbAntiVirus;
        private System.Windows.Forms.CheckBox cbAntiSypware;
        private System.Windows.Forms.CheckBox cbSoftware;
        private System.Windows.Forms.CheckBox cbImpressoras;
        private System.Windows.Forms.CheckBox cbDiscos;
        private System.Windows.Forms.Button btnAtualizar;
        private System.Windows.Forms.CheckBox cbLogEventos;
        private System.Windows.Forms.CheckBox cbEmail;
        private System.Windows.Forms.CheckBox cbWindowsUpdate;
    }
}
