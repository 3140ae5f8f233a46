/*
 * Shows a fixed-size, always-on-top notice with an orange header holding a "!" marker and the
 * given title. Below it are a read-only, scrollable text area for the message and an OK button
 * that closes the window. The whole layout is built in code by BuildUI, which the constructor
 * calls, and no result is returned to the caller.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CYVIREN.Assistente.PlugIn
{
    internal class FRM_MensagemAgente : Form
    {
        public FRM_MensagemAgente(string titulo, string texto)
        {
            BuildUI(titulo, texto);
        }

        private void BuildUI(string titulo, string texto)
        {
            this.Text = "CYVIREN Assistente";
            this.Size = new Size(500, 360);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            // TopMost keeps the notice above other windows, and ShowInTaskbar lets the user find
            // it again from the taskbar.
            this.TopMost = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = true;
            this.BackColor = Color.White;

            // Header laranja
            var pnlHeader = new Panel
            {
                Dock = DockStyle.Top,
                Height = 64,
                BackColor = Color.FromArgb(214, 122, 12)
            };
            var lblIcone = new Label
            {
                Text = "!",
                Font = new Font("Segoe UI", 24, FontStyle.Bold),
                ForeColor = Color.White,
                AutoSize = false,
                Size = new Size(54, 64),
                Location = new Point(12, 0),
                TextAlign = ContentAlignment.MiddleCenter
            };
            var lblTitulo = new Label
            {
                Text = titulo,
                Font = new Font("Segoe UI", 14, FontStyle.Bold),
                ForeColor = Color.White,
                AutoSize = false,
                Size = new Size(414, 64),
                Location = new Point(62, 0),
                TextAlign = ContentAlignment.MiddleLeft
            };
            pnlHeader.Controls.Add(lblIcone);
            pnlHeader.Controls.Add(lblTitulo);

            // Rodape com botao
            var pnlRodape = new Panel
            {
                Dock = DockStyle.Bottom,
                Height = 58,
                BackColor = Color.FromArgb(240, 240, 240)
            };
            var btnOk = new Button
            {
                Text = "OK",
                Size = new Size(110, 36),
                Location = new Point(374, 11),
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                FlatStyle = FlatStyle.System,
                Font = new Font("Segoe UI", 10, FontStyle.Bold)
            };
            btnOk.Click += (s, e) => Close();
            // AcceptButton makes Enter close the window the same way a click on OK does.
            this.AcceptButton = btnOk;
            pnlRodape.Controls.Add(btnOk);

            // Texto da mensagem com quebra de linha natural
            var txtMensagem = new RichTextBox
            {
                Text = texto,
                Font = new Font("Segoe UI", 12),
                ForeColor = Color.FromArgb(40, 40, 40),
                BackColor = Color.White,
                ReadOnly = true,
                BorderStyle = BorderStyle.None,
                ScrollBars = RichTextBoxScrollBars.Vertical,
                Location = new Point(20, 80),
                Size = new Size(460, 178),
                TabStop = false
            };

            // The text box is not docked; it sits at fixed coordinates below the 64-pixel header
            // and above the docked footer.
            this.Controls.Add(pnlHeader);
            this.Controls.Add(pnlRodape);
            this.Controls.Add(txtMensagem);
        }
    }
}
