using System;
using System.IO;
using System.Xml;

namespace CYVIREN.FrameWork.Biblioteca.Criptografia
{
    /// <summary>
    /// Lê as chaves do App.config do Assistente (appSettings).
    /// </summary>
    public class Criptografia
    {
        #region Variáveis Locais...
        private string aCaminhoAppConfig = "";
        private string aErro = "";
        #endregion

        #region Propriedades
        /// <summary>
        /// Caminho completo do App.config lido por PegaChaveApp.
        /// </summary>
        public string pCaminhoAppConfig
        {
            get { return aCaminhoAppConfig; }
            set { aCaminhoAppConfig = value; }
        }

        public string pErro
        {
            get { return aErro; }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Devolve o valor da chave em &lt;appSettings&gt; do App.config de pCaminhoAppConfig, ou "" se
        /// o arquivo ou a chave não existir (o motivo fica em pErro).
        /// </summary>
        public string PegaChaveApp(string Chave)
        {
            aErro = "";
            try
            {
                XmlDocument oDocumento = new XmlDocument();
                using (FileStream oArquivo = File.OpenRead(aCaminhoAppConfig))
                    oDocumento.Load(oArquivo);

                foreach (XmlNode oNo in oDocumento.SelectNodes("/configuration/appSettings/add"))
                    if (oNo.Attributes["key"] != null && oNo.Attributes["key"].Value == Chave)
                        return oNo.Attributes["value"] == null ? "" : oNo.Attributes["value"].Value;

                aErro = "Chave " + Chave + " não encontrada em " + aCaminhoAppConfig;
            }
            catch (Exception e)
            {
                aErro = "Erro ao ler " + aCaminhoAppConfig + ": " + e.Message;
            }
            return "";
        }
        #endregion
    }
}
