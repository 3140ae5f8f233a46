using System;

namespace CYVIREN.Apoio
{
    /// <summary>
    /// Conta de e-mail do suporte que envia as notificações dos chamados: endereço, senha e
    /// servidor SMTP, lidos das chaves de mesmo nome (sem o "p") do App.config do Assistente.
    /// </summary>
    public static class ProvedorEmail
    {
        #region Propriedades
        public static string pEnderecoEmailSuporte
        {
            get { return LeChave("EnderecoEmailSuporte"); }
        }

        public static string pSenhaEmailSuporte
        {
            get { return LeChave("SenhaEmailSuporte"); }
        }

        public static string pEnderecoSmtpEmailSuporte
        {
            get { return LeChave("EnderecoSmtpEmailSuporte"); }
        }

        /// <summary>
        /// Porta do servidor SMTP; sem a chave, a porta padrão do SMTP (25).
        /// </summary>
        public static int pPortaSmtpEmailSuporte
        {
            get
            {
                int aPorta;
                return int.TryParse(LeChave("PortaSmtpEmailSuporte"), out aPorta) ? aPorta : 25;
            }
        }

        public static bool pUseSslSmtpEmailSuporte
        {
            get { return LeChave("UseSslSmtpEmailSuporte").Equals("true", StringComparison.OrdinalIgnoreCase); }
        }
        #endregion

        #region Métodos
        private static string LeChave(string Chave)
        {
            CYVIREN.FrameWork.Biblioteca.Criptografia.Criptografia oCriptografia = new CYVIREN.FrameWork.Biblioteca.Criptografia.Criptografia();
            oCriptografia.pCaminhoAppConfig = Biblioteca.ProgramFilesx86() + "\\CYVIREN Brasil\\CYVIREN Assistente\\App.config";
            return oCriptografia.PegaChaveApp(Chave);
        }
        #endregion
    }
}
