using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace CYVIREN.FrameWork.Biblioteca.Criptografia
{
    /// <summary>
    /// Criptografa e decriptografa textos com o provedor simétrico escolhido e lê as chaves do
    /// App.config do Assistente (appSettings).
    /// </summary>
    public class Criptografia
    {
        #region Variáveis Locais...
        private const string ChaveInterna = "CYVIREN.FrameWork.Biblioteca.Criptografia";
        private static readonly byte[] Sal = Encoding.ASCII.GetBytes("CYVIREN Brasil");
        private readonly CriptProvider aProvedor;
        private string aCaminhoAppConfig = "";
        private string aErro = "";
        #endregion

        #region Contrutores
        public Criptografia() : this(CriptProvider.Rijndael)
        {
        }

        public Criptografia(CriptProvider Provedor)
        {
            aProvedor = Provedor;
        }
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
        private SymmetricAlgorithm CriaAlgoritmo()
        {
            SymmetricAlgorithm oAlgoritmo;
            switch (aProvedor)
            {
                case CriptProvider.RC2: oAlgoritmo = RC2.Create(); break;
                case CriptProvider.DES: oAlgoritmo = DES.Create(); break;
                case CriptProvider.TripleDES: oAlgoritmo = TripleDES.Create(); break;
                default: oAlgoritmo = Rijndael.Create(); break;
            }
            using (Rfc2898DeriveBytes oDerivacao = new Rfc2898DeriveBytes(ChaveInterna, Sal, 1000))
            {
                oAlgoritmo.Key = oDerivacao.GetBytes(oAlgoritmo.KeySize / 8);
                oAlgoritmo.IV = oDerivacao.GetBytes(oAlgoritmo.BlockSize / 8);
            }
            return oAlgoritmo;
        }

        /// <summary>
        /// Devolve o texto criptografado, em Base64.
        /// </summary>
        public string Encriptar(string Texto)
        {
            aErro = "";
            if (string.IsNullOrEmpty(Texto))
                return "";
            using (SymmetricAlgorithm oAlgoritmo = CriaAlgoritmo())
            using (ICryptoTransform oTransformacao = oAlgoritmo.CreateEncryptor())
            {
                byte[] aBytes = Encoding.UTF8.GetBytes(Texto);
                return Convert.ToBase64String(oTransformacao.TransformFinalBlock(aBytes, 0, aBytes.Length));
            }
        }

        /// <summary>
        /// Devolve o texto original de um texto criptografado por Encriptar, ou "" se ele não puder
        /// ser decriptografado (o motivo fica em pErro).
        /// </summary>
        public string Decriptar(string Texto)
        {
            aErro = "";
            if (string.IsNullOrEmpty(Texto))
                return "";
            try
            {
                using (SymmetricAlgorithm oAlgoritmo = CriaAlgoritmo())
                using (ICryptoTransform oTransformacao = oAlgoritmo.CreateDecryptor())
                {
                    byte[] aBytes = Convert.FromBase64String(Texto);
                    return Encoding.UTF8.GetString(oTransformacao.TransformFinalBlock(aBytes, 0, aBytes.Length));
                }
            }
            catch (Exception e)
            {
                aErro = "Texto não pôde ser decriptografado: " + e.Message;
                return "";
            }
        }

        /// <summary>
        /// Devolve o valor da chave do App.config; com Tipo 1 o valor está guardado criptografado
        /// (Encriptar) e é devolvido decriptografado.
        /// </summary>
        public string PegaChaveApp(string Chave, int Tipo)
        {
            string sValor = PegaChaveApp(Chave);
            return Tipo == 1 && aErro == "" ? Decriptar(sValor) : sValor;
        }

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
