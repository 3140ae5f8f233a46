using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CYVIREN.Apoio
{
    /// <summary>
    /// Cliente TCP do Assistente: conecta a um ServerSocket, identifica o equipamento (Equ_Codigo e
    /// nome) e troca textos e arquivos com ele. Os eventos são disparados na thread do socket, menos
    /// OnConnect (na de Connect).
    /// </summary>
    public class ClientSocket
    {
        #region Delegates e Eventos
        public delegate void ConnectionDelegate(ClientSocket oCliente);
        public delegate void ReadDelegate(ClientSocket oCliente, string Texto, string Arquivo);
        public delegate void ErrorDelegate(ClientSocket oCliente, string Erro);

        public event ConnectionDelegate OnConnect;

        /// <summary>
        /// A conexão caiu ou foi fechada por Disconnect.
        /// </summary>
        public event ConnectionDelegate OnDisconnect;

        /// <summary>
        /// Chegou um texto (Arquivo null) ou um arquivo, gravado em pDiretorioArquivos (Texto null).
        /// </summary>
        public event ReadDelegate OnRead;

        public event ErrorDelegate OnError;
        #endregion

        #region Variáveis Locais...
        private readonly object aTrava = new object();
        private Socket aSocket;
        private string aRemoteHost = "";
        private string aRemoteAddress = "";
        private string aDiretorioArquivos = @"C:\Repositorio\";
        #endregion

        #region Propriedades
        public bool Connected
        {
            get { return aSocket != null; }
        }

        /// <summary>
        /// Nome do servidor passado a Connect; "" quando foi passado um IP.
        /// </summary>
        public string RemoteHost
        {
            get { return aRemoteHost; }
        }

        /// <summary>
        /// IP do servidor.
        /// </summary>
        public string RemoteAddress
        {
            get { return aRemoteAddress; }
        }

        /// <summary>
        /// Pasta em que os arquivos recebidos são gravados.
        /// </summary>
        public string pDiretorioArquivos
        {
            get { return aDiretorioArquivos; }
            set { aDiretorioArquivos = value; }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Conecta ao servidor Host (nome ou IP) e se identifica com Equ_Codigo e HostName. Uma conexão
        /// aberta antes é fechada.
        /// </summary>
        public bool Connect(string Host, int Porta, int Equ_Codigo, string HostName)
        {
            Socket oSocket = null;
            try
            {
                Disconnect();

                IPAddress oIP;
                aRemoteHost = IPAddress.TryParse(Host, out oIP) ? "" : Host;
                if (oIP == null)
                {
                    IPAddress[] oEnderecos = Dns.GetHostAddresses(Host);
                    oIP = Array.Find(oEnderecos, e => e.AddressFamily == AddressFamily.InterNetwork) ?? oEnderecos[0];
                }
                aRemoteAddress = oIP.ToString();

                oSocket = new Socket(oIP.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                oSocket.Connect(oIP, Porta);
                QuadroSocket.Envia(oSocket, QuadroSocket.Identificacao, Equ_Codigo + "|" + HostName, null);

                lock (aTrava)
                    aSocket = oSocket;

                Socket oSocketLeitura = oSocket;
                Thread oThread = new Thread(() => Recebe(oSocketLeitura));
                oThread.IsBackground = true;
                oThread.Name = "ClientSocket " + Host + ":" + Porta;
                oThread.Start();

                OnConnect?.Invoke(this);
                return true;
            }
            catch (Exception e)
            {
                Erro("Erro ao conectar em " + Host + ":" + Porta + ": " + e.Message);
                if (oSocket != null && oSocket != aSocket)
                    oSocket.Close();
                return false;
            }
        }

        public void Disconnect()
        {
            Fecha(aSocket);
        }

        public bool SendText(string Texto)
        {
            return Envia(null, QuadroSocket.Texto, Texto, null, null);
        }

        /// <summary>
        /// Envia o texto Pre (se houver), o arquivo e o texto Pos (se houver), um logo após o outro.
        /// </summary>
        public bool SendFile(string Arquivo, string Pre, string Pos)
        {
            FileStream oArquivo;
            try
            {
                oArquivo = File.OpenRead(Arquivo);
            }
            catch (Exception e)
            {
                Erro("Erro ao abrir o arquivo " + Arquivo + ": " + e.Message);
                return false;
            }

            using (oArquivo)
                return Envia(Pre, QuadroSocket.Arquivo, Path.GetFileName(Arquivo), oArquivo, Pos);
        }

        /// <summary>
        /// Envia o conteúdo como arquivo; o servidor lhe dá um nome com a data e a hora.
        /// </summary>
        public bool SendFile(byte[] Arquivo)
        {
            return Envia(null, QuadroSocket.Arquivo, "", new MemoryStream(Arquivo ?? new byte[0]), null);
        }

        private bool Envia(string Pre, byte Tipo, string Texto, Stream Conteudo, string Pos)
        {
            Socket oSocket = aSocket;
            if (oSocket == null)
            {
                Erro("Cliente socket não conectado.");
                return false;
            }

            try
            {
                lock (oSocket)
                {
                    if (!String.IsNullOrEmpty(Pre))
                        QuadroSocket.Envia(oSocket, QuadroSocket.Texto, Pre, null);
                    QuadroSocket.Envia(oSocket, Tipo, Texto, Conteudo);
                    if (!String.IsNullOrEmpty(Pos))
                        QuadroSocket.Envia(oSocket, QuadroSocket.Texto, Pos, null);
                }
                return true;
            }
            catch (Exception e)
            {
                Erro("Erro ao enviar para " + aRemoteAddress + ": " + e.Message);
                Fecha(oSocket);
                return false;
            }
        }

        private void Recebe(Socket oSocket)
        {
            try
            {
                using (NetworkStream oRede = new NetworkStream(oSocket, false))
                using (BinaryReader oLeitor = new BinaryReader(oRede, Encoding.UTF8))
                {
                    while (true)
                    {
                        string sTexto;
                        byte bTipo = QuadroSocket.Recebe(oLeitor, aDiretorioArquivos, out sTexto);
                        if (bTipo == QuadroSocket.Texto)
                            OnRead?.Invoke(this, sTexto, null);
                        else if (bTipo == QuadroSocket.Arquivo)
                            OnRead?.Invoke(this, null, sTexto);
                    }
                }
            }
            catch (EndOfStreamException)
            {
                // O servidor fechou a conexão.
            }
            catch (ThreadAbortException)
            {
                // O runtime encerra a thread ao terminar o processo: não é erro do socket.
            }
            catch (Exception e)
            {
                if (oSocket == aSocket)
                    Erro("Conexão com " + aRemoteAddress + " interrompida: " + e.Message);
            }
            Fecha(oSocket);
        }

        /// <summary>
        /// Fecha a conexão, se ainda for a atual, e dispara OnDisconnect.
        /// </summary>
        private void Fecha(Socket oSocket)
        {
            lock (aTrava)
            {
                if (oSocket == null || oSocket != aSocket)
                    return;
                aSocket = null;
            }

            QuadroSocket.Fecha(oSocket);
            OnDisconnect?.Invoke(this);
        }

        private void Erro(string Mensagem)
        {
            OnError?.Invoke(this, Mensagem);
        }
        #endregion
    }
}
