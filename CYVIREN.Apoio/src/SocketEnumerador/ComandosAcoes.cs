using System;

namespace SocketEnumerador
{
    /// <summary>
    /// Ação programada para o equipamento: o programa a executar, o arquivo a baixar antes (do
    /// DropBox, com pTokenCloud, ou do FTP, com pCCl_EnderecoFTP) e, depois da execução, as linhas
    /// que ela devolveu (pRetornoComando).
    /// </summary>
    public class ComandosAcoes : InstrucaoComunicacao
    {
        #region Variáveis Locais...
        private string aComando;
        private string aParametros;
        private string aArquivoBaixar;
        private string aDiretorioExecucao;
        private string aUsuario;
        private string aSenha;
        private bool aExecutarComoServico;
        private bool aRetornarResultado;
        private string aTokenCloud;
        private string aCCl_EnderecoFTP;
        private string aCCl_UsuarioFTP;
        private string aCCl_SenhaFTP;
        private bool aSobreporDownload;
        private ListaRetornoComando<string> aRetornoComando = new ListaRetornoComando<string>();
        #endregion

        #region Construtores
        public ComandosAcoes()
        {
        }

        /// <summary>
        /// Ação cujo arquivo vem do DropBox: TokenCloud é o conteúdo do arquivo de token da conta.
        /// </summary>
        public ComandosAcoes(int Origem, int Destino, string Comando, string Parametros, string ArquivoBaixar,
                             string DiretorioExecucao, string Usuario, string Senha, bool ExecutarComoServico,
                             bool RetornarResultado, string TokenCloud, bool SobreporDownload)
            : this(Origem, Destino, Comando, Parametros, ArquivoBaixar, DiretorioExecucao, Usuario, Senha,
                   ExecutarComoServico, RetornarResultado, SobreporDownload)
        {
            aTokenCloud = TokenCloud;
        }

        /// <summary>
        /// Ação cujo arquivo vem de um FTP (endereço vazio: sem download).
        /// </summary>
        public ComandosAcoes(int Origem, int Destino, string Comando, string Parametros, string ArquivoBaixar,
                             string DiretorioExecucao, string Usuario, string Senha, bool ExecutarComoServico,
                             bool RetornarResultado, string CCl_EnderecoFTP, string CCl_UsuarioFTP,
                             string CCl_SenhaFTP, bool SobreporDownload)
            : this(Origem, Destino, Comando, Parametros, ArquivoBaixar, DiretorioExecucao, Usuario, Senha,
                   ExecutarComoServico, RetornarResultado, SobreporDownload)
        {
            aCCl_EnderecoFTP = CCl_EnderecoFTP;
            aCCl_UsuarioFTP = CCl_UsuarioFTP;
            aCCl_SenhaFTP = CCl_SenhaFTP;
        }

        private ComandosAcoes(int Origem, int Destino, string Comando, string Parametros, string ArquivoBaixar,
                              string DiretorioExecucao, string Usuario, string Senha, bool ExecutarComoServico,
                              bool RetornarResultado, bool SobreporDownload)
            : base(Origem, Destino)
        {
            aComando = Comando;
            aParametros = Parametros;
            aArquivoBaixar = ArquivoBaixar;
            aDiretorioExecucao = DiretorioExecucao;
            aUsuario = Usuario;
            aSenha = Senha;
            aExecutarComoServico = ExecutarComoServico;
            aRetornarResultado = RetornarResultado;
            aSobreporDownload = SobreporDownload;
        }
        #endregion

        #region Propriedades
        /// <summary>
        /// Programa a executar (caminho, ou nome de um arquivo de pDiretorioExecucao).
        /// </summary>
        public string pComando
        {
            get { return aComando; }
            set { aComando = value; }
        }

        public string pParametros
        {
            get { return aParametros; }
            set { aParametros = value; }
        }

        /// <summary>
        /// Arquivo ou pasta do cloud a baixar antes da execução (vazio: nenhum).
        /// </summary>
        public string pArquivoBaixar
        {
            get { return aArquivoBaixar; }
            set { aArquivoBaixar = value; }
        }

        /// <summary>
        /// Pasta para onde o download vai e onde o programa é executado.
        /// </summary>
        public string pDiretorioExecucao
        {
            get { return aDiretorioExecucao; }
            set { aDiretorioExecucao = value; }
        }

        /// <summary>
        /// Usuário ("DOMINIO\usuario" ou "usuario") com que o programa é executado; vazio: o do serviço.
        /// </summary>
        public string pUsuario
        {
            get { return aUsuario; }
            set { aUsuario = value; }
        }

        public string pSenha
        {
            get { return aSenha; }
            set { aSenha = value; }
        }

        /// <summary>
        /// Verdadeiro: o serviço executa; falso: a ação vai ao plug-in, na sessão do usuário.
        /// </summary>
        public bool pExecutarComoServico
        {
            get { return aExecutarComoServico; }
            set { aExecutarComoServico = value; }
        }

        /// <summary>
        /// Verdadeiro: a saída do programa volta em pRetornoComando.
        /// </summary>
        public bool pRetornarResultado
        {
            get { return aRetornarResultado; }
            set { aRetornarResultado = value; }
        }

        /// <summary>
        /// Conteúdo do arquivo de token do DropBox (vazio: sem DropBox).
        /// </summary>
        public string pTokenCloud
        {
            get { return aTokenCloud; }
            set { aTokenCloud = value; }
        }

        public string pCCl_EnderecoFTP
        {
            get { return aCCl_EnderecoFTP; }
            set { aCCl_EnderecoFTP = value; }
        }

        public string pCCl_UsuarioFTP
        {
            get { return aCCl_UsuarioFTP; }
            set { aCCl_UsuarioFTP = value; }
        }

        public string pCCl_SenhaFTP
        {
            get { return aCCl_SenhaFTP; }
            set { aCCl_SenhaFTP = value; }
        }

        /// <summary>
        /// Verdadeiro: baixa de novo o que já existe em pDiretorioExecucao.
        /// </summary>
        public bool pSobreporDownload
        {
            get { return aSobreporDownload; }
            set { aSobreporDownload = value; }
        }

        /// <summary>
        /// Linhas da saída do programa (quando pRetornarResultado); vazia antes da execução (o
        /// XmlSerializer de RegrasComunicacao sempre lê uma lista, nunca null).
        /// </summary>
        public ListaRetornoComando<string> pRetornoComando
        {
            get { return aRetornoComando; }
            set { aRetornoComando = value; }
        }
        #endregion
    }
}
