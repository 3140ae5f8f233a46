using System;
using System.Windows.Forms;

namespace CYVIREN.FrameWork.Biblioteca.Forms
{
    /// <summary>
    /// Todas as mensagens que serão utilizadas no Sistema.
    /// </summary>
    public static class TMP_Mensagens
    {
        /// <summary>
        /// Cria uma mensagem de informação mais padronizada.
        /// </summary>
        /// <param name="Texto">Texto contido na mensagem.</param>
        public static void MensagemInformacao(string Texto)
        {
            // Empty text shows no dialog; a null Texto throws here.
            if (!Texto.Equals(""))
            {
                MessageBox.Show(Texto, "INFORMAÇÃO",
                                MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Cria uma mensagem de erro mais padronizada.
        /// </summary>
        /// <param name="Texto">Texto contido na mensagem.</param>     
        public static void MensagemErro(String Texto)
        {
            // Shown with the warning icon and no dialog for empty text, so callers can pass pErro
            // directly.
            if (!Texto.Equals(""))
                MessageBox.Show(Texto, "ATENÇÃO",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Cria uma mais padronizada de pergunta.
        /// </summary>
        /// <param name="Texto">Texto contido na mensagem.</param>
        /// <param name="Botoes">Deve ser utilizado o MessageBoxButtons</param>
        /// <param name="BotaoComFoco">Deve ser utilizado o MessageBoxDefaultButton</param>
        public static DialogResult MensagemPergunta(String Texto, MessageBoxButtons Botoes, MessageBoxDefaultButton BotaoComFoco)
        {
            // Empty text returns DialogResult.None without asking, so callers must not treat it as
            // Yes or No.
            if (!Texto.Equals(""))
                return MessageBox.Show(Texto, "PERGUNTA", Botoes, MessageBoxIcon.Question, BotaoComFoco);
            else
                return DialogResult.None;

        }
    }
}
