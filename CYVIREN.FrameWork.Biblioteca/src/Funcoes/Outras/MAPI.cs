using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace CYVIREN.FrameWork.Biblioteca.Funcoes.Outras
{
    /// <summary>
    /// Prepares an e-mail with attachments for the user to review and send from the mail program
    /// of this computer. Errors are not thrown: EnviarEmailPopup returns false and sets pErro.
    /// </summary>
    public class MAPI
    {
        #region Variáveis Privadas

        private List<string> aDestinatariosPara = new List<string>();
        private List<string> aArquivosAnexos = new List<string>();
        private string aErro = "";

        #endregion

        #region Propriedades

        public string pErro
        {
            get { return aErro; }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Adds a "To" address; an empty address is ignored and returns false.
        /// </summary>
        public bool AddDestinatarioPara(string aEmail)
        {
            if (String.IsNullOrEmpty(aEmail) || aEmail.Trim().Equals(""))
                return false;
            aDestinatariosPara.Add(aEmail.Trim());
            return true;
        }

        /// <summary>
        /// Adds a file to attach; it is read only when the message is written.
        /// </summary>
        public void AddArquivoAnexo(string aCaminhoArquivo)
        {
            aArquivosAnexos.Add(aCaminhoArquivo);
        }

        /// <summary>
        /// Writes the message as an unsent draft (.eml) in the temporary folder and opens it with
        /// the mail program, which shows it for review. With no recipient, the draft opens without
        /// one.
        /// </summary>
        public bool EnviarEmailPopup(string aAssunto, string aCorpo)
        {
            aErro = "";
            string lArquivo = "";
            try
            {
                string lPasta = Path.Combine(Path.GetTempPath(), "CYVIREN");
                Directory.CreateDirectory(lPasta);
                lArquivo = Path.Combine(lPasta, "Email_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".eml");

                File.WriteAllText(lArquivo, MontaMensagem(aAssunto, aCorpo), Encoding.ASCII);
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                return false;
            }

            try
            {
                Process.Start(new ProcessStartInfo(lArquivo) { UseShellExecute = true });
                return true;
            }
            catch (Exception ex)
            {
                aErro = "Não foi possível abrir o programa de e-mail (" + ex.Message + "). A mensagem está em " + lArquivo;
                return false;
            }
        }

        /// <summary>
        /// MIME text of the draft: the body as UTF-8 plain text, then each attachment in base64.
        /// X-Unsent makes the mail program open it as a new message.
        /// </summary>
        private string MontaMensagem(string aAssunto, string aCorpo)
        {
            string lSeparador = "=_CYVIREN_" + Guid.NewGuid().ToString("N");
            StringBuilder lMensagem = new StringBuilder();

            lMensagem.Append("X-Unsent: 1\r\n");
            if (aDestinatariosPara.Count > 0)
                lMensagem.Append("To: " + String.Join(", ", aDestinatariosPara.ToArray()) + "\r\n");
            lMensagem.Append("Subject: " + CodificaCabecalho(aAssunto ?? "") + "\r\n");
            lMensagem.Append("Date: " + DateTime.Now.ToString("ddd, dd MMM yyyy HH:mm:ss ", System.Globalization.CultureInfo.InvariantCulture) + DateTime.Now.ToString("zzz").Replace(":", "") + "\r\n");
            lMensagem.Append("MIME-Version: 1.0\r\n");
            lMensagem.Append("Content-Type: multipart/mixed; boundary=\"" + lSeparador + "\"\r\n\r\n");

            lMensagem.Append("--" + lSeparador + "\r\n");
            lMensagem.Append("Content-Type: text/plain; charset=utf-8\r\n");
            lMensagem.Append("Content-Transfer-Encoding: base64\r\n\r\n");
            lMensagem.Append(Base64EmLinhas(Encoding.UTF8.GetBytes(aCorpo ?? "")));

            foreach (string lAnexo in aArquivosAnexos)
            {
                string lNome = CodificaCabecalho(Path.GetFileName(lAnexo));
                lMensagem.Append("--" + lSeparador + "\r\n");
                lMensagem.Append("Content-Type: application/octet-stream; name=\"" + lNome + "\"\r\n");
                lMensagem.Append("Content-Transfer-Encoding: base64\r\n");
                lMensagem.Append("Content-Disposition: attachment; filename=\"" + lNome + "\"\r\n\r\n");
                lMensagem.Append(Base64EmLinhas(File.ReadAllBytes(lAnexo)));
            }

            lMensagem.Append("--" + lSeparador + "--\r\n");
            return lMensagem.ToString();
        }

        /// <summary>
        /// ASCII text stays as it is; anything else becomes an RFC 2047 UTF-8 word.
        /// </summary>
        private static string CodificaCabecalho(string aTexto)
        {
            foreach (char c in aTexto)
            {
                if (c > 126 || c < 32)
                    return "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(aTexto)) + "?=";
            }
            return aTexto;
        }

        private static string Base64EmLinhas(byte[] aDados)
        {
            string lTexto = Convert.ToBase64String(aDados);
            StringBuilder lLinhas = new StringBuilder();
            for (int i = 0; i < lTexto.Length; i += 76)
                lLinhas.Append(lTexto.Substring(i, Math.Min(76, lTexto.Length - i)) + "\r\n");
            return lLinhas.ToString();
        }

        #endregion
    }
}
