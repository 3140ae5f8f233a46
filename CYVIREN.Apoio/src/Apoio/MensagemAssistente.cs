namespace CYVIREN.Apoio
{
    /// <summary>
    /// Situação do equipamento que o serviço publica na fila Assistente para o plug-in (a
    /// "mensagem do agente"): versão, computador, sistema, IP, etiqueta, acesso remoto e segurança,
    /// preenchidos pelo inventário.
    /// </summary>
    public class MensagemAssistente
    {
        #region Propriedades
        public string pVersao { get; set; }
        public string pNomeComputador { get; set; }
        public string pSistemaOperacional { get; set; }
        public string pNumeroIP { get; set; }
        public string pTag { get; set; }
        public string pIdTeamViewer { get; set; }
        public string pIdAnyDesk { get; set; }
        public string pFirewall { get; set; }
        public string pAntivirus { get; set; }
        public string pAntiSpyware { get; set; }

        /// <summary>
        /// O texto publicado: uma linha por informação.
        /// </summary>
        public string pMensagem
        {
            get
            {
                return "Versão: " + pVersao + "\r\n" +
                       "Computador: " + pNomeComputador + "\r\n" +
                       "Sistema operacional: " + pSistemaOperacional + "\r\n" +
                       "IP: " + pNumeroIP + "\r\n" +
                       "TAG: " + pTag + "\r\n" +
                       "TeamViewer: " + pIdTeamViewer + "\r\n" +
                       "AnyDesk: " + pIdAnyDesk + "\r\n" +
                       "Firewall: " + pFirewall + "\r\n" +
                       "Antivírus: " + pAntivirus + "\r\n" +
                       "AntiSpyware: " + pAntiSpyware;
            }
        }
        #endregion
    }
}
