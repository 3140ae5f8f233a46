/*
 * Shows DevExpress alert windows whose large image and button icons both come from one ImageList
 * set by the caller. The caller fills pListaImagens, and optionally pListaBotoes and
 * pIndiceImagemMaior, then calls MostraAlerta. Each call rebuilds the control's buttons from the
 * Botoes entries before showing the alert. Botoes only holds a button's name, image position and
 * hint.
 */
using System.Windows.Forms;
using m = DevExpress.XtraBars.Alerter;
using System.ComponentModel;
using System.Drawing;
using System.ComponentModel.Design;
using DevExpress.XtraBars.Alerter;

namespace CYVIREN.FrameWork.UI.Alerta
{
    public class ENT_ControleAlerta : AlertControl
    {
	    /// <summary>
	    /// Per instance, so each ENT_ControleAlerta keeps its own image list.
	    /// </summary>
	    private ImageList aListaImagens;
        private ImageList pListaImagensBotao;
        /// <summary>
        /// Per instance as well, so each control keeps its own button set.
        /// </summary>
        private BindingList<Botoes> aListaBotoes;
        /// <summary>
        /// Position in pListaImagens of the large alert image; null means position 0.
        /// </summary>
        private int? aIndiceImagemMaior;

        public ImageList pListaImagens
        {
            get { return aListaImagens; }
            set { aListaImagens = value; }
        }

        public BindingList<Botoes> pListaBotoes
        {
            get { return aListaBotoes; }
            set { aListaBotoes = value; }
        }

        public int? pIndiceImagemMaior { get => aIndiceImagemMaior; set => aIndiceImagemMaior = value; }

        public void MostraAlerta(Form Form, string Titulo, string Texto)
        {
            MostraAlerta(Form, Titulo, Texto, null);
        }

        /// <summary>
        /// pListaImagens must be set and hold an image at the chosen position even when there are
        /// no buttons, because the final Show call always indexes it. When pListaBotoes is null or
        /// empty, buttons from an earlier call stay on the control.
        /// </summary>
        public void MostraAlerta(Form Form, string Titulo, string Texto, object Tag)
        {
            if (pListaBotoes != null)
            {
                if (pListaBotoes.Count > 0)
                {
                    // A new list is built on each call, with images added in pListaImagens order,
                    // so a Botoes image index points to the same position in both lists.
                    pListaImagensBotao = new ImageList();

                    foreach (Image imagem in pListaImagens.Images)
                    {
                        pListaImagensBotao.Images.Add(imagem);
                    }

                    pListaImagensBotao.ImageSize = new Size(16, 16);
                    this.Images = pListaImagensBotao;

                    // Clearing first stops buttons from earlier calls from piling up.
                    Buttons.Clear();

                    foreach (Botoes botoes in pListaBotoes)
                    {
                        AlertButton alertaBotao = new AlertButton();

                        alertaBotao.Name = botoes.pNome;

                        alertaBotao.ImageIndex = botoes.pIndiceImagem;
                        alertaBotao.Hint = botoes.pHint;

                        Buttons.Add(alertaBotao);
                    }
                }
            }

            // A pIndiceImagemMaior of 2 picks the third image and null picks the first. The cast
            // on null tells the compiler which Show overload to call.
            Show(Form, Titulo, Texto, (string)null, pListaImagens.Images[!pIndiceImagemMaior.HasValue ? 0 : pIndiceImagemMaior.Value], Tag);
        }
    }

    public class Botoes
    {
        private string aNome;
        private int aIndiceImagem;
        private string aHint;

        public Botoes()
        {
        }

        /// <summary>
        /// pHint stays null.
        /// </summary>
        public Botoes(string aNome, int aIndiceImagem)
        {
            pNome = aNome;
            pIndiceImagem = aIndiceImagem;
        }

        public Botoes(string aNome, int aIndiceImagem, string aHint)
        {
            pNome = aNome;
            pIndiceImagem = aIndiceImagem;
            pHint = aHint;
        }

        public string pNome
        {
            get { return aNome; }
            set { aNome = value; }
        }

        public int pIndiceImagem
        {
            get { return aIndiceImagem; }
            set { aIndiceImagem = value; }
        }

        public string pHint
        {
            get { return aHint; }
            set { aHint = value; }
        }
    }
}
