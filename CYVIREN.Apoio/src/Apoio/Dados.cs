using System;

namespace CYVIREN.Apoio
{
    /// <summary>
    /// Dados do sistema operacional do equipamento, coletados pelo inventário.
    /// </summary>
    public struct DadosSistema
    {
        /// <summary>
        /// Nome e versão do sistema operacional (ex.: "Microsoft Windows NT 10.0.19045.0")
        /// </summary>
        public string SO;
        /// <summary>
        /// Arquitetura do sistema: "64 bits" ou "32 bits"
        /// </summary>
        public string OSArquitetura;
        /// <summary>
        /// Nome do computador na rede
        /// </summary>
        public string HostName;
        /// <summary>
        /// Usuário logado quando o inventário foi feito
        /// </summary>
        public string Usuario;
    }

    /// <summary>
    /// Dados de uma interface de rede do equipamento, coletados pelo inventário.
    /// </summary>
    public struct DadosRede
    {
        /// <summary>
        /// Nome da interface
        /// </summary>
        public string Descricao;
        /// <summary>
        /// Endereço físico no formato do Windows (ex.: "02:FC:00:00:00:01")
        /// </summary>
        public string MAC;
        /// <summary>
        /// Endereços IPv4 da interface, separados por ";"
        /// </summary>
        public string IP;
        /// <summary>
        /// Interface ligada (operacional)
        /// </summary>
        public bool Atividade;
    }

    /// <summary>
    /// Dados do hardware do equipamento, coletados pelo inventário.
    /// </summary>
    public struct DadosEquipamento
    {
        /// <summary>
        /// Número de série do fabricante (BIOS)
        /// </summary>
        public string ServiceTAG;
        /// <summary>
        /// Etiqueta de patrimônio (asset tag); nula quando o equipamento não tem
        /// </summary>
        public string Equ_TAG;
        public string Fabricante;
        public string Modelo;
        public string Processador;
        /// <summary>
        /// Memória física em MB
        /// </summary>
        public long MemoriaMB;
        /// <summary>
        /// Versão do Assistente instalada
        /// </summary>
        public string VersaoAssistente;
    }

    /// <summary>
    /// Estado de um provedor de segurança (Firewall, AntiVirus ou AntiSpyware).
    /// </summary>
    public struct DadosSeguranca
    {
        /// <summary>
        /// "Firewall", "AntiVirus" ou "AntiSpyware"
        /// </summary>
        public string ProvedorSeguranca;
        /// <summary>
        /// Nome do produto; "ND" quando nenhum foi encontrado
        /// </summary>
        public string DisplayName;
        public bool Habilitado;
        public bool Atualizado;
    }

    /// <summary>
    /// Programa iniciado com o Windows (chaves Run do registro).
    /// </summary>
    public struct DadosInicializacao
    {
        public string Nome;
        public string Comando;
        /// <summary>
        /// Chave do registro de onde veio
        /// </summary>
        public string Local;
    }

    /// <summary>
    /// Pasta compartilhada na rede pelo equipamento.
    /// </summary>
    public struct DadosCompartilhamento
    {
        public string Nome;
        public string Caminho;
        public string Descricao;
    }

    /// <summary>
    /// Unidade de rede mapeada pelo usuário (coletada pelo plug-in, na sessão dele).
    /// </summary>
    public struct DadosMapeamento
    {
        /// <summary>
        /// Letra da unidade (ex.: "Z:")
        /// </summary>
        public string Unidade;
        /// <summary>
        /// Caminho remoto (ex.: "\\servidor\pasta")
        /// </summary>
        public string Caminho;
        public string Usuario;
    }

    /// <summary>
    /// Impressora disponível para o usuário (coletada pelo plug-in, na sessão dele).
    /// </summary>
    public struct DadosImpressora
    {
        public string Nome;
        /// <summary>
        /// Porta, como o Windows a guarda (ex.: "winspool,Ne01:")
        /// </summary>
        public string Porta;
        public bool Padrao;
    }

    /// <summary>
    /// Conta de e-mail do perfil do Outlook do usuário (coletada pelo plug-in, na sessão dele).
    /// </summary>
    public struct DadosEmail
    {
        public string Conta;
        public string Email;
        /// <summary>
        /// Servidores da conta (SMTP, POP3, IMAP), separados por ";"
        /// </summary>
        public string Servidores;
    }

    /// <summary>
    /// Unidade de disco do equipamento.
    /// </summary>
    public struct DadosDisco
    {
        public string Unidade;
        public string Tipo;
        public string SistemaArquivos;
        /// <summary>
        /// Tamanho total em MB
        /// </summary>
        public long TamanhoMB;
        /// <summary>
        /// Espaço livre em MB
        /// </summary>
        public long LivreMB;
    }

    /// <summary>
    /// Entrada do log de eventos do Windows.
    /// </summary>
    public struct DadosLogEventos
    {
        public string Log;
        public string Origem;
        public TipoEvento Tipo;
        public DateTime Data;
        public string Mensagem;
    }

    /// <summary>
    /// Situação de um componente de hardware (ex.: disco com pouco espaço).
    /// </summary>
    public struct DadosStatusHardware
    {
        public string Componente;
        /// <summary>
        /// "OK" ou a descrição do problema
        /// </summary>
        public string Status;
    }

    /// <summary>
    /// Situação do Windows Update (configuração e resultados, como o registro os guarda).
    /// </summary>
    public struct DadosWindowsUpdate
    {
        public string Descricao;
        public string Valor;
    }

    /// <summary>
    /// Quais partes o inventário do equipamento coleta (configurado no banco).
    /// </summary>
    public struct Inventariado
    {
        public bool InvantarioInicializacao;
        public bool InventarioCompartilhamentos;
        public bool InvantarioMapeamento;
        public bool InventarioFirewall;
        public bool InventarioAntiVirus;
        public bool InventarioAntiSpyware;
        public bool InvantarioSoftware;
        public bool InventarioImpressoras;
        public bool InventarioDiscos;
        public bool InventarioLogEventos;
        public bool InventarioEmail;
        public bool InventarioWindowsUpdate;
    }

    /// <summary>
    /// Tipo de entrada do log de eventos, com os valores de EventLogEntryType.
    /// </summary>
    public enum TipoEvento
    {
        Error = 1,
        Warning = 2,
        Information = 4,
        SuccessAudit = 8,
        FailureAudit = 16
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
