using System;
using System.Net.Sockets;

namespace CYVIREN.Apoio
{
    /// <summary>
    /// Equipamento conectado ao ServerSocket, como o servidor o vê: a conexão e o que o cliente
    /// informou ao se identificar.
    /// </summary>
    public class Equipamento
    {
        #region Variáveis Locais...
        private int? aEqu_Codigo;
        private string aEqu_HostName;
        private DateTime aDataConexao;
        private string aIdEquipamentoRemoto;
        private Socket aSocket;
        private string aTextoRecebido;
        private string aArquivoRecebido;
        #endregion

        #region Propriedades
        /// <summary>
        /// Equ_Codigo informado pelo cliente; null se o que ele informou não é um número.
        /// </summary>
        public int? pEqu_Codigo
        {
            get { return aEqu_Codigo; }
            set { aEqu_Codigo = value; }
        }

        public string pEqu_HostName
        {
            get { return aEqu_HostName; }
            set { aEqu_HostName = value; }
        }

        /// <summary>
        /// Momento em que a conexão foi aceita.
        /// </summary>
        public DateTime pDataConexao
        {
            get { return aDataConexao; }
            set { aDataConexao = value; }
        }

        /// <summary>
        /// Equ_Codigo do cliente como texto, como ele o informou.
        /// </summary>
        public string pIdEquipamentoRemoto
        {
            get { return aIdEquipamentoRemoto; }
            set { aIdEquipamentoRemoto = value; }
        }

        public Socket pSocket
        {
            get { return aSocket; }
            set { aSocket = value; }
        }

        /// <summary>
        /// Texto da última leitura (OnRead); null quando a última leitura foi um arquivo.
        /// </summary>
        public string pTextoRecebido
        {
            get { return aTextoRecebido; }
            set { aTextoRecebido = value; }
        }

        /// <summary>
        /// Caminho, em ServerSocket.pDiretorioArquivos, do arquivo da última leitura (OnRead); null
        /// quando a última leitura foi um texto.
        /// </summary>
        public string pArquivoRecebido
        {
            get { return aArquivoRecebido; }
            set { aArquivoRecebido = value; }
        }
        #endregion
    }
}
