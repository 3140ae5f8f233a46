// STAND-IN for the DevExpress WinForms controls (not served by any registry): the desktop alert,
// on System.Windows.Forms. Show pops up a small topmost borderless window near the bottom-right
// of the screen with the caption, text, image and one button per AlertButton; a button raises
// ButtonClick, a click elsewhere on the window closes it, and it closes by itself after
// AutoFormDelay milliseconds.
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars.Alerter
{
    public class AlertButton
    {
        public string Name { get; set; }
        public int ImageIndex { get; set; } = -1;
        public string Hint { get; set; }
    }

    public class AlertButtonClickEventArgs : EventArgs
    {
        public AlertButtonClickEventArgs(AlertButton botao)
        {
            Button = botao;
        }

        public AlertButton Button { get; }
    }

    public delegate void AlertButtonClickEventHandler(object sender, AlertButtonClickEventArgs e);

    public class AlertControl : Component
    {
        /// <summary>Alert windows still open, so a new one is placed above them.</summary>
        private static readonly List<Form> aAbertos = new List<Form>();

        public Collection<AlertButton> Buttons { get; } = new Collection<AlertButton>();

        /// <summary>The button images: an ImageList, read at each button's ImageIndex.</summary>
        public object Images { get; set; }

        public int AutoFormDelay { get; set; } = 7000;

        public event AlertButtonClickEventHandler ButtonClick;

        /// <summary>
        /// hotTrackedText is ignored in this stub. DevExpress shows it in place of the text while
        /// the pointer is over the alert.
        /// </summary>
        public void Show(Form owner, string caption, string text, string hotTrackedText, Image image, object tag)
        {
            if (owner != null && owner.InvokeRequired)
            {
                owner.Invoke((MethodInvoker)(() => Show(owner, caption, text, hotTrackedText, image, tag)));
                return;
            }

            Form janela = new Form
            {
                Text = caption,
                Tag = tag,
                FormBorderStyle = FormBorderStyle.None,
                TopMost = true,
                ShowInTaskbar = false,
                StartPosition = FormStartPosition.Manual,
                BackColor = Color.WhiteSmoke,
                Size = new Size(320, 110),
                Padding = new Padding(1)
            };
            EventHandler fecha = (s, e) => janela.Close();
            janela.Paint += (s, e) => e.Graphics.DrawRectangle(Pens.DimGray, 0, 0, janela.Width - 1, janela.Height - 1);

            int esquerda = 8;
            if (image != null)
            {
                PictureBox imagem = new PictureBox
                {
                    Image = image,
                    SizeMode = PictureBoxSizeMode.Zoom,
                    Bounds = new Rectangle(8, 8, Math.Min(image.Width, 64), Math.Min(image.Height, 64))
                };
                imagem.Click += fecha;
                janela.Controls.Add(imagem);
                esquerda = imagem.Right + 8;
            }

            Label titulo = new Label
            {
                Text = caption,
                Font = new Font(janela.Font, FontStyle.Bold),
                Bounds = new Rectangle(esquerda, 8, janela.Width - esquerda - 8, 18)
            };
            Label texto = new Label
            {
                Text = text,
                Bounds = new Rectangle(esquerda, 28, janela.Width - esquerda - 8, 44)
            };
            titulo.Click += fecha;
            texto.Click += fecha;
            janela.Click += fecha;
            janela.Controls.Add(titulo);
            janela.Controls.Add(texto);

            ImageList imagens = Images as ImageList;
            ToolTip dicas = new ToolTip();
            int direita = janela.Width - 8;
            for (int i = Buttons.Count - 1; i >= 0; i--)
            {
                AlertButton alertaBotao = Buttons[i];
                Button botao = new Button { Name = alertaBotao.Name, FlatStyle = FlatStyle.Flat, Height = 26 };
                if (imagens != null && alertaBotao.ImageIndex >= 0 && alertaBotao.ImageIndex < imagens.Images.Count)
                {
                    botao.Image = imagens.Images[alertaBotao.ImageIndex];
                    botao.Width = 30;
                }
                else
                {
                    botao.Text = alertaBotao.Name;
                    botao.Width = TextRenderer.MeasureText(alertaBotao.Name ?? "", botao.Font).Width + 16;
                }
                direita -= botao.Width;
                botao.Location = new Point(direita, janela.Height - botao.Height - 6);
                direita -= 4;
                botao.Click += (s, e) => ButtonClick?.Invoke(this, new AlertButtonClickEventArgs(alertaBotao));
                if (!string.IsNullOrEmpty(alertaBotao.Hint))
                    dicas.SetToolTip(botao, alertaBotao.Hint);
                janela.Controls.Add(botao);
            }

            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            int acima = 0;
            lock (aAbertos)
                foreach (Form aberto in aAbertos)
                    acima += aberto.Height + 4;
            janela.Location = new Point(area.Right - janela.Width - 8, area.Bottom - janela.Height - 8 - acima);

            Timer relogio = new Timer { Interval = Math.Max(1, AutoFormDelay) };
            relogio.Tick += fecha;
            janela.Shown += (s, e) => relogio.Start();
            janela.FormClosed += (s, e) =>
            {
                relogio.Dispose();
                dicas.Dispose();
                lock (aAbertos)
                    aAbertos.Remove(janela);
            };
            lock (aAbertos)
                aAbertos.Add(janela);
            janela.Show();
        }
    }
}
