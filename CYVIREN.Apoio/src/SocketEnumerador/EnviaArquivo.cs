using System;

namespace SocketEnumerador
{
    /// <summary>
    /// Pedido para enviar um arquivo local pelo socket.
    /// </summary>
    public class EnviaArquivo : InstrucaoComunicacao
    {
        #region Variáveis Locais...
        private string aNomeArquivoEnviar;
        #endregion

        #region Construtores
        public EnviaArquivo()
        {
        }

        public EnviaArquivo(int Origem, int Destino, string NomeArquivo)
            : base(Origem, Destino)
        {
            aNomeArquivoEnviar = NomeArquivo;
        }
        #endregion

        #region Propriedades
        /// <summary>
        /// Caminho do arquivo a enviar.
        /// </summary>
        public string pNomeArquivoEnviar
        {
            get { return aNomeArquivoEnviar; }
            set { aNomeArquivoEnviar = value; }
        }
        #endregion
    }
}
