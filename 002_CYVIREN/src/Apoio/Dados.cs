namespace CYVIREN.Apoio
{
    /// <summary>
    /// Dados do sistema do equipamento, coletados pelo inventário; os campos vêm com o serviço.
    /// </summary>
    public struct DadosSistema
    {
    }

    /// <summary>
    /// Dados de uma interface de rede do equipamento, coletados pelo inventário; os campos vêm com o serviço.
    /// </summary>
    public struct DadosRede
    {
    }

    /// <summary>
    /// Programa instalado no equipamento, como o Painel de Controle o lista (chaves Uninstall do
    /// registro).
    /// </summary>
    public struct DadosSoftware
    {
        /// <summary>
        /// Nome exibido (DisplayName)
        /// </summary>
        public string Nome;
        /// <summary>
        /// Fabricante (Publisher)
        /// </summary>
        public string Fabricante;
        /// <summary>
        /// Versão (DisplayVersion)
        /// </summary>
        public string Versao;
        /// <summary>
        /// Comando de desinstalação (UninstallString)
        /// </summary>
        public string ComandoDesinstalacao;
    }
}
