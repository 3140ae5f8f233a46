using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CYVIREN.FrameWork.UI.Alerta;
using Xunit;

namespace CYVIREN.Testes
{
    /// <summary>Desktop alerts (CYVIREN.FrameWork.UI.Alerta): ENT_ControleAlerta over the DevExpress alert stand-in.</summary>
    [Collection("Tela")]
    public class AlertaTestes
    {
        private readonly TelaPrincipal tela;

        public AlertaTestes(TelaPrincipal tela)
        {
            this.tela = tela;
        }

        /// <summary>Solid 48x48 images, one per color, in the list the alert reads.</summary>
        private static ImageList Imagens(params Color[] cores)
        {
            // The 48x48 size puts (24, 24) at the centre of each image, and the images are one
            // solid color each, so ImagemMaiorEhAEscolhidaOuAPrimeira can compare that single
            // pixel with the whole color.
            ImageList lista = new ImageList { ImageSize = new Size(48, 48), ColorDepth = ColorDepth.Depth24Bit };
            foreach (Color cor in cores)
            {
                Bitmap imagem = new Bitmap(48, 48);
                using (Graphics g = Graphics.FromImage(imagem))
                    g.Clear(cor);
                lista.Images.Add(imagem);
            }
            return lista;
        }

        /// <summary>
        /// Matches on caption and visibility, so a closed or hidden window with the same caption is
        /// skipped. Returns null if Apoio.Aguarda gives up, which is why the callers assert
        /// NotNull.
        /// </summary>
        private static Form Alerta(string titulo)
        {
            Form janela = null;
            Apoio.Aguarda(() => (janela = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == titulo && f.Visible)) != null);
            return janela;
        }

        [Fact]
        public void AlertaComDoisBotoesAparece()
        {
            tela.Executa(principal =>
            {
                ENT_ControleAlerta alerta = new ENT_ControleAlerta
                {
                    pListaImagens = Imagens(Color.SteelBlue, Color.SeaGreen, Color.IndianRed),
                    pListaBotoes = new BindingList<Botoes> { new Botoes("Abrir", 1, "Abre o chamado"), new Botoes("Ignorar", 2, "Fecha o aviso") }
                };
                string clicado = null;
                alerta.ButtonClick += (s, e) => clicado = e.Button.Name;

                alerta.MostraAlerta(principal, "Chamado 4711", "O técnico respondeu ao seu chamado.");

                Form janela = Alerta("Chamado 4711");
                Assert.NotNull(janela);
                Assert.True(janela.TopMost);
                Assert.Contains(janela.Controls.OfType<Label>(), l => l.Text == "O técnico respondeu ao seu chamado.");
                // Sorting by Left checks the order the buttons appear on screen, not the order of
                // the Controls collection.
                Button[] botoes = janela.Controls.OfType<Button>().OrderBy(b => b.Left).ToArray();
                Assert.Equal(new[] { "Abrir", "Ignorar" }, botoes.Select(b => b.Name));
                Assert.All(botoes, b => Assert.NotNull(b.Image));

                botoes[0].PerformClick();
                Assert.Equal("Abrir", clicado);
                janela.Close();
            });
        }

        [Fact]
        public void ImagemMaiorEhAEscolhidaOuAPrimeira()
        {
            tela.Executa(principal =>
            {
                ENT_ControleAlerta alerta = new ENT_ControleAlerta { pListaImagens = Imagens(Color.Red, Color.Blue) };

                alerta.MostraAlerta(principal, "Sem índice", "Primeira imagem");
                // The index is set between the two calls. The first alert has no index and falls
                // back to the first image (red). The second uses image 1 (blue).
                alerta.pIndiceImagemMaior = 1;
                alerta.MostraAlerta(principal, "Com índice", "Segunda imagem");

                foreach (var (titulo, cor) in new[] { ("Sem índice", Color.Red), ("Com índice", Color.Blue) })
                {
                    Form janela = Alerta(titulo);
                    Assert.NotNull(janela);
                    Bitmap imagem = (Bitmap)janela.Controls.OfType<PictureBox>().Single().Image;
                    // Pixel (24, 24) is the centre of the 48x48 image, so it shows the image's
                    // only color.
                    Assert.Equal(cor.ToArgb(), imagem.GetPixel(24, 24).ToArgb());
                    janela.Close();
                }
            });
        }
    }
}
