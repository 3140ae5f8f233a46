using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace CYVIREN.Apoio
{
    /// <summary>
    /// Servidor TCP do Assistente: aceita os equipamentos (ClientSocket), que se identificam logo ao
    /// conectar, e troca textos e arquivos com eles. Os eventos são disparados nas threads dos sockets.
    /// </summary>
    public class ServerSocket
    {
        #region Delegates e Eventos
        public delegate void ConnectionDelegate(Socket soc, Equipamento oEquipamento);
        public delegate void ErrorDelegate(string Erro, Socket soc, int CodigoErro);
        public delegate void ListenDelegate();

        /// <summary>
        /// Um cliente se identificou (pEqu_Codigo, pEqu_HostName e pIdEquipamentoRemoto preenchidos).
        /// </summary>
        public event ConnectionDelegate OnConnect;

        /// <summary>
        /// Um cliente identificado caiu ou desconectou; já saiu de pListaEquipamentosConectados.
        /// </summary>
        public event ConnectionDelegate OnDisconnect;

        /// <summary>
        /// Chegou um texto (pTextoRecebido) ou um arquivo (pArquivoRecebido) completo.
        /// </summary>
        public event ConnectionDelegate OnRead;

        /// <summary>
        /// Um arquivo vai ser enviado ao equipamento.
        /// </summary>
        public event ConnectionDelegate OnSendFile;

        /// <summary>
        /// Um texto ou arquivo foi enviado ao equipamento.
        /// </summary>
        public event ConnectionDelegate OnWrite;

        public event ErrorDelegate OnError;

        /// <summary>
        /// O servidor começou a escutar.
        /// </summary>
        public event ListenDelegate OnListen;
        #endregion

        #region Variáveis Locais...
        private readonly int aPorta;
        private readonly string aIP;
        private TcpListener aEscuta;
        private volatile bool aAtivo = false;
        private readonly List<Equipamento> aConexoes = new List<Equipamento>();
        private readonly List<Equipamento> aListaEquipamentosConectados = new List<Equipamento>();
        private string aDiretorioArquivos = @"C:\Repositorio\";
        #endregion

        #region Construtores
        /// <summary>
        /// IP: endereço local em que escutar; vazio ou inválido: todos.
        /// </summary>
        public ServerSocket(int Porta, string IP)
        {
            aPorta = Porta;
            aIP = IP;
        }
        #endregion

        #region Propriedades
        public int Port
        {
            get { return aPorta; }
        }

        /// <summary>
        /// Conexões abertas, identificadas ou não.
        /// </summary>
        public int ActiveConnections
        {
            get { lock (aConexoes) return aConexoes.Count; }
        }

        /// <summary>
        /// Equipamentos identificados. Depois de Deactive continua com os que estavam conectados.
        /// </summary>
        public List<Equipamento> pListaEquipamentosConectados
        {
            get { return aListaEquipamentosConectados; }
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
        /// Começa a escutar; verdadeiro quando está escutando.
        /// </summary>
        public bool Active()
        {
            try
            {
                if (aAtivo)
                    return true;

                IPAddress oIP;
                if (!IPAddress.TryParse(aIP ?? "", out oIP))
                    oIP = IPAddress.Any;

                aEscuta = new TcpListener(oIP, aPorta);
                aEscuta.Start();
                aAtivo = true;

                Thread oThread = new Thread(Escuta);
                oThread.IsBackground = true;
                oThread.Name = "ServerSocket " + aPorta;
                oThread.Start();

                OnListen?.Invoke();
                return true;
            }
            catch (Exception e)
            {
                aAtivo = false;
                Erro("Erro ao escutar na porta " + aPorta + ": " + e.Message, null, e);
                return false;
            }
        }

        /// <summary>
        /// Para de escutar e fecha as conexões (sem OnDisconnect; pListaEquipamentosConectados fica
        /// como estava). Devolve falso quando parou.
        /// </summary>
        public bool Deactive()
        {
            try
            {
                aAtivo = false;
                if (aEscuta != null)
                    aEscuta.Stop();

                Equipamento[] oConexoes;
                lock (aConexoes)
                {
                    oConexoes = aConexoes.ToArray();
                    aConexoes.Clear();
                }
                foreach (Equipamento oEquipamento in oConexoes)
                    QuadroSocket.Fecha(oEquipamento.pSocket);
                return false;
            }
            catch (Exception e)
            {
                Erro("Erro ao parar o servidor: " + e.Message, null, e);
                return true;
            }
        }

        public bool SendText(string Texto, Equipamento oEquipamento)
        {
            return Envia(oEquipamento, QuadroSocket.Texto, Texto, null);
        }

        /// <summary>
        /// Envia o arquivo; o equipamento o grava com o mesmo nome.
        /// </summary>
        public bool SendFile(string Arquivo, Equipamento oEquipamento)
        {
            FileStream oArquivo;
            try
            {
                oArquivo = File.OpenRead(Arquivo);
            }
            catch (Exception e)
            {
                Erro("Erro ao abrir o arquivo " + Arquivo + ": " + e.Message, oEquipamento == null ? null : oEquipamento.pSocket, e);
                return false;
            }

            using (oArquivo)
                return Envia(oEquipamento, QuadroSocket.Arquivo, Path.GetFileName(Arquivo), oArquivo);
        }

        /// <summary>
        /// Envia o conteúdo como arquivo; o equipamento lhe dá um nome com a data e a hora.
        /// </summary>
        public bool SendFile(byte[] Arquivo, Equipamento oEquipamento)
        {
            return Envia(oEquipamento, QuadroSocket.Arquivo, "", new MemoryStream(Arquivo ?? new byte[0]));
        }

        private bool Envia(Equipamento oEquipamento, byte Tipo, string Texto, Stream Conteudo)
        {
            Socket oSocket = oEquipamento == null ? null : oEquipamento.pSocket;
            try
            {
                if (oSocket == null)
                    throw new Exception("Equipamento não conectado.");

                if (Tipo == QuadroSocket.Arquivo)
                    OnSendFile?.Invoke(oSocket, oEquipamento);

                lock (oSocket)
                    QuadroSocket.Envia(oSocket, Tipo, Texto, Conteudo);

                OnWrite?.Invoke(oSocket, oEquipamento);
                return true;
            }
            catch (Exception e)
            {
                Erro("Erro ao enviar para " + (oEquipamento == null ? "" : oEquipamento.pEqu_HostName) + ": " + e.Message, oSocket, e);
                // Conexão perdida: a thread de leitura a tira da lista e dispara OnDisconnect.
                QuadroSocket.Fecha(oSocket);
                return false;
            }
        }

        private void Escuta()
        {
            while (aAtivo)
            {
                Socket oSocket;
                try
                {
                    oSocket = aEscuta.AcceptSocket();
                }
                catch (ThreadAbortException)
                {
                    // O runtime encerra a thread ao terminar o processo: não é erro do socket.
                    return;
                }
                catch (Exception e)
                {
                    if (aAtivo)
                        Erro("Erro ao aceitar conexão: " + e.Message, null, e);
                    continue;
                }

                Equipamento oEquipamento = new Equipamento();
                oEquipamento.pSocket = oSocket;
                oEquipamento.pDataConexao = DateTime.Now;
                lock (aConexoes)
                    aConexoes.Add(oEquipamento);

                Thread oThread = new Thread(() => Recebe(oEquipamento));
                oThread.IsBackground = true;
                oThread.Name = "ServerSocket " + oSocket.RemoteEndPoint;
                oThread.Start();
            }
        }

        private void Recebe(Equipamento oEquipamento)
        {
            try
            {
                using (NetworkStream oRede = new NetworkStream(oEquipamento.pSocket, false))
                using (BinaryReader oLeitor = new BinaryReader(oRede, Encoding.UTF8))
                {
                    while (true)
                    {
                        string sTexto;
                        byte bTipo = QuadroSocket.Recebe(oLeitor, aDiretorioArquivos, out sTexto);

                        if (bTipo == QuadroSocket.Identificacao)
                        {
                            string[] sDados = sTexto.Split(new char[] { '|' }, 2);
                            int iCodigo;
                            oEquipamento.pIdEquipamentoRemoto = sDados[0];
                            oEquipamento.pEqu_Codigo = int.TryParse(sDados[0], out iCodigo) ? iCodigo : (int?)null;
                            oEquipamento.pEqu_HostName = sDados.Length > 1 ? sDados[1] : "";
                            lock (aListaEquipamentosConectados)
                                aListaEquipamentosConectados.Add(oEquipamento);
                            OnConnect?.Invoke(oEquipamento.pSocket, oEquipamento);
                        }
                        else
                        {
                            oEquipamento.pTextoRecebido = bTipo == QuadroSocket.Texto ? sTexto : null;
                            oEquipamento.pArquivoRecebido = bTipo == QuadroSocket.Arquivo ? sTexto : null;
                            OnRead?.Invoke(oEquipamento.pSocket, oEquipamento);
                        }
                    }
                }
            }
            catch (EndOfStreamException)
            {
                // O cliente fechou a conexão.
            }
            catch (ThreadAbortException)
            {
                // O runtime encerra a thread ao terminar o processo: não é erro do socket.
            }
            catch (Exception e)
            {
                if (aAtivo)
                    Erro("Conexão com " + oEquipamento.pEqu_HostName + " interrompida: " + e.Message, oEquipamento.pSocket, e);
            }
            Desconecta(oEquipamento);
        }

        private void Desconecta(Equipamento oEquipamento)
        {
            QuadroSocket.Fecha(oEquipamento.pSocket);

            // Depois de Deactive a conexão já saiu de aConexoes e o equipamento fica na lista.
            lock (aConexoes)
                if (!aConexoes.Remove(oEquipamento))
                    return;

            bool bIdentificado;
            lock (aListaEquipamentosConectados)
                bIdentificado = aListaEquipamentosConectados.Remove(oEquipamento);

            if (bIdentificado)
                OnDisconnect?.Invoke(oEquipamento.pSocket, oEquipamento);
        }

        private void Erro(string Mensagem, Socket oSocket, Exception e)
        {
            SocketException oErroSocket = (e as SocketException) ?? (e.InnerException as SocketException);
            OnError?.Invoke(Mensagem, oSocket, oErroSocket == null ? 0 : oErroSocket.ErrorCode);
        }
        #endregion
    }

    /// <summary>
    /// Quadros trocados por ServerSocket e ClientSocket: tipo (1 byte), texto (tamanho e UTF-8, como
    /// o BinaryWriter grava uma string), tamanho do conteúdo (Int64) e conteúdo. No arquivo, o texto
    /// é o nome do arquivo; na identificação, "Equ_Codigo|HostName".
    /// </summary>
    internal static class QuadroSocket
    {
        internal const byte Identificacao = 1;
        internal const byte Texto = 2;
        internal const byte Arquivo = 3;

        internal static void Envia(Socket oSocket, byte Tipo, string Texto, Stream Conteudo)
        {
            MemoryStream oCabecalho = new MemoryStream();
            BinaryWriter oEscritor = new BinaryWriter(oCabecalho, Encoding.UTF8);
            oEscritor.Write(Tipo);
            oEscritor.Write(Texto ?? "");
            oEscritor.Write(Conteudo == null ? 0L : Conteudo.Length - Conteudo.Position);
            oEscritor.Flush();

            using (NetworkStream oRede = new NetworkStream(oSocket, false))
            {
                oRede.Write(oCabecalho.GetBuffer(), 0, (int)oCabecalho.Length);
                if (Conteudo != null)
                    Conteudo.CopyTo(oRede, 65536);
            }
        }

        /// <summary>
        /// Lê um quadro e devolve o tipo. O conteúdo de um arquivo é gravado em Diretorio, e Texto
        /// volta com o caminho gravado. Conexão fechada: EndOfStreamException.
        /// </summary>
        internal static byte Recebe(BinaryReader oLeitor, string Diretorio, out string Texto)
        {
            byte bTipo = oLeitor.ReadByte();
            Texto = oLeitor.ReadString();
            long lTamanho = oLeitor.ReadInt64();
            if (bTipo != Arquivo)
                return bTipo;

            // Só o nome: o caminho é o da máquina que enviou (com "\" ou "/").
            string sNome = Texto.Substring(Texto.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
            if (sNome == "")
                sNome = "Arquivo_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff");

            string sPasta = Diretorio ?? "";
            if (sPasta != "" && !sPasta.EndsWith("\\") && !sPasta.EndsWith("/"))
                sPasta += "\\";
            Texto = (sPasta + sNome).Replace('\\', Path.DirectorySeparatorChar);

            string sDiretorio = Path.GetDirectoryName(Texto);
            if (!String.IsNullOrEmpty(sDiretorio))
                Directory.CreateDirectory(sDiretorio);

            try
            {
                using (FileStream oArquivo = new FileStream(Texto, FileMode.Create, FileAccess.Write))
                {
                    byte[] aBuffer = new byte[65536];
                    while (lTamanho > 0)
                    {
                        int iLidos = oLeitor.Read(aBuffer, 0, (int)Math.Min(aBuffer.Length, lTamanho));
                        if (iLidos <= 0)
                            throw new EndOfStreamException();
                        oArquivo.Write(aBuffer, 0, iLidos);
                        lTamanho -= iLidos;
                    }
                }
            }
            catch (Exception)
            {
                File.Delete(Texto);
                throw;
            }
            return bTipo;
        }

        /// <summary>
        /// Fecha a conexão; a thread que lê dela recebe o fim da conexão.
        /// </summary>
        internal static void Fecha(Socket oSocket)
        {
            if (oSocket == null)
                return;
            try
            {
                oSocket.Shutdown(SocketShutdown.Both);
            }
            catch (Exception)
            {
            }
            oSocket.Close();
        }
    }
}
