using System;

namespace CYVIREN.Apoio
{
    /// <summary>
    /// Estrutura dos chamado com updates a ser exibido no agente 
    /// </summary>
    public struct ChamadoNovo
    {
        /// <summary>
        /// Codigo do chamado 
        /// </summary>
        public int Cha_Codigo;
        /// <summary>
        /// Assunto do chamado
        /// </summary>
        public string Cha_Assunto;
        /// <summary>
        /// Data da abertura chamado
        /// </summary>
        public DateTime Cha_DataAbertura;
        /// <summary>
        /// Status 
        /// </summary>
        public int Cha_Status;
        /// <summary>
        /// Ultima interaçao realizada
        /// </summary>
        public int UltInteracao;
        /// <summary>
        /// Tipo da ultima interação 1 interno / 2 cliente
        /// </summary>
        public int UltTipo;
    }

    /// <summary>
    /// Estrutura da Mensagem a ser exibida no agente
    /// </summary>
    public struct MensagemAgente
    {
        /// <summary>
        /// Código da mensagem
        /// </summary>
        public int Msg_ID;
        /// <summary>
        /// Titulo da mensagem
        /// </summary>
        public string Msg_Titulo;
        /// <summary>
        /// Texto da Mensagem
        /// </summary>
        public string Msg_Texto;
        /// <summary>
        /// Status da mensagem (Ativo/Excluido)
        /// </summary>
        public char Msg_Importante;
    }

    /// <summary>
    /// Dados do Instalador de software para instalar no computador do cliente
    /// </summary>
    public struct SoftwareObrigatorio
    {
        /// <summary>
        /// Codigo do Software Obrigatorio
        /// </summary>
        public int SofOb_Codigo;

        /// <summary>
        /// Nome do software a ser instalado
        /// </summary>
        public string SofOb_Nome;

        /// <summary>
        /// Versão do instalador
        /// </summary>
        public string SofOb_Versao;

        /// <summary>
        /// Link html do arquivo remoto para baixar
        /// </summary>
        public string SofOb_UrlDownload;

        /// <summary>
        /// Comando da Instalação Silenciosa
        /// </summary>
        public string SofOb_CmdInstalacao;

        /// <summary>
        /// Instalador Customizado  
        /// </summary>
        public string SofOb_TipoInstalador;
    }
}
