// STAND-IN for MSMQ's System.Messaging. Mono's own assembly can't carry the service's code
// (SetPermissions throws NotImplementedException, ReceiveCompleted is never raised), and MSMQ
// exists only on Windows. This unsigned assembly of the same name holds only the members the
// project calls. A private queue ".\Private$\Name" is the folder "private$/name" (queue names are
// case-insensitive) under the root that the environment variable MSMQ_PASTA names, or
// <temporary folder>/msmq when it is unset. A message is one file holding its body as XML
// (XmlMessageFormatter, XmlSerializer); Send writes it under a hidden name and then moves it into
// place, a receive claims the oldest message by renaming it (rename(2)), so two receivers, in one
// process or in several, never get the same one. Pending receives poll the folder. Windows' queue
// service process, mqsvc, is started by the script "mqsvc" beside this file.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using IOPath = System.IO.Path;

namespace System.Messaging
{
    public enum MessageQueueAccessRights { ReceiveMessage = 0x3, PeekMessage = 0x2, GetQueueProperties = 0x20, FullControl = 0xF003F }

    public enum AccessControlEntryType { Allow = 1, Set = 2 }

    public delegate void ReceiveCompletedEventHandler(object sender, ReceiveCompletedEventArgs e);

    public class ReceiveCompletedEventArgs : EventArgs
    {
        internal ReceiveCompletedEventArgs(IAsyncResult asyncResult)
        {
            AsyncResult = asyncResult;
        }

        public IAsyncResult AsyncResult { get; }
    }

    public class MessageQueueException : ExternalException
    {
        internal MessageQueueException(string message) : base(message) { }
    }

    public class MessageQueue : IDisposable
    {
        #region Variáveis Locais...
        /// <summary>The environment variable naming the folder that holds the queues.</summary>
        private const string VariavelPasta = "MSMQ_PASTA";
        /// <summary>How often a waiting receive looks at the folder, in milliseconds.</summary>
        private const int Intervalo = 50;

        public static readonly TimeSpan InfiniteTimeout = TimeSpan.FromMilliseconds(uint.MaxValue);

        private static readonly object travaNome = new object();
        private static long ultimoInstante;

        private readonly string pasta;
        private readonly List<Recebimento> pendentes = new List<Recebimento>();
        private Timer relogio;
        #endregion

        #region Construtores
        public MessageQueue(string path)
        {
            Path = path;
            pasta = Pasta(path);
            Formatter = new XmlMessageFormatter(new Type[0]);
        }
        #endregion

        #region Propriedades
        public string Path { get; }

        /// <summary>Writes the bodies sent and is given to the messages received.</summary>
        public XmlMessageFormatter Formatter { get; set; }

        /// <summary>Raised, with this queue as sender, when a receive started by BeginReceive() ends.</summary>
        public event ReceiveCompletedEventHandler ReceiveCompleted;
        #endregion

        #region Métodos
        public static bool Exists(string path)
        {
            return Directory.Exists(Pasta(path));
        }

        public static MessageQueue Create(string path)
        {
            Directory.CreateDirectory(Pasta(path));
            return new MessageQueue(path);
        }

        /// <summary>A folder has no queue permissions to set: everyone who can reach the folder uses the queue.</summary>
        public void SetPermissions(string user, MessageQueueAccessRights rights, AccessControlEntryType entryType)
        {
        }

        public void Send(object obj)
        {
            string nome;
            lock (travaNome)
            {
                // Names sort in the order sent: a time that never repeats in this process, then the process id.
                ultimoInstante = Math.Max(DateTime.UtcNow.Ticks, ultimoInstante + 1);
                nome = ultimoInstante.ToString("D19") + "-" + Process.GetCurrentProcess().Id.ToString("D10");
            }
            string temporario = IOPath.Combine(pasta, ".m" + nome);
            File.WriteAllBytes(temporario, Formatter.Escreve(obj));
            File.Move(temporario, IOPath.Combine(pasta, "m" + nome));
        }

        /// <summary>The oldest message, waiting for one up to the timeout; MessageQueueException when none came.</summary>
        public Message Receive(TimeSpan timeout)
        {
            DateTime limite = Limite(timeout);
            while (true)
            {
                Message mensagem = Retira();
                if (mensagem != null)
                    return mensagem;
                if (DateTime.UtcNow >= limite)
                    throw new MessageQueueException("Timeout for the requested operation has expired.");
                Thread.Sleep(Intervalo);
            }
        }

        /// <summary>Starts a receive with no timeout that raises ReceiveCompleted when it ends.</summary>
        public IAsyncResult BeginReceive()
        {
            return BeginReceive(InfiniteTimeout, null, null);
        }

        /// <summary>
        /// Starts a receive that calls the callback (ReceiveCompleted when there is none) on a pool
        /// thread when a message comes or the timeout passes. Each pending receive gets its own
        /// message, in the order they were started.
        /// </summary>
        public IAsyncResult BeginReceive(TimeSpan timeout, object stateObject, AsyncCallback callback)
        {
            Recebimento recebimento = new Recebimento(Limite(timeout), stateObject, callback);
            lock (pendentes)
            {
                pendentes.Add(recebimento);
                if (relogio == null)
                    relogio = new Timer(Atende, null, 0, Intervalo);
            }
            return recebimento;
        }

        /// <summary>The message of a receive started by BeginReceive, waiting for its end; MessageQueueException when it timed out.</summary>
        public Message EndReceive(IAsyncResult asyncResult)
        {
            Recebimento recebimento = (Recebimento)asyncResult;
            recebimento.AsyncWaitHandle.WaitOne();
            if (recebimento.pMensagem == null)
                throw new MessageQueueException("Timeout for the requested operation has expired.");
            return recebimento.pMensagem;
        }

        /// <summary>Drops the pending receives without ending them; the queue can still be used.</summary>
        public void Close()
        {
            lock (pendentes)
            {
                pendentes.Clear();
                if (relogio != null)
                    relogio.Dispose();
                relogio = null;
            }
        }

        public void Dispose()
        {
            Close();
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int rename(string oldpath, string newpath);

        private static string Pasta(string caminho)
        {
            string raiz = Environment.GetEnvironmentVariable(VariavelPasta);
            if (string.IsNullOrEmpty(raiz))
                raiz = IOPath.Combine(IOPath.GetTempPath(), "msmq");
            // ".\Private$\Name": the machine, then the queue's own path.
            string[] partes = caminho.ToLowerInvariant().Split('\\');
            return IOPath.Combine(new[] { raiz }.Concat(partes.Skip(1)).ToArray());
        }

        private static DateTime Limite(TimeSpan timeout)
        {
            return timeout >= InfiniteTimeout ? DateTime.MaxValue : DateTime.UtcNow + timeout;
        }

        /// <summary>Claims the oldest message by renaming it, reads and deletes it; null when the queue is empty.</summary>
        private Message Retira()
        {
            foreach (string arquivo in Directory.GetFiles(pasta, "m*").OrderBy(a => a, StringComparer.Ordinal))
            {
                string reservado = IOPath.Combine(pasta, ".r" + IOPath.GetFileName(arquivo) + "-" + Guid.NewGuid().ToString("N"));
                // rename(2) is atomic; Mono's File.Move links and then unlinks, which two receivers can both do.
                if (rename(arquivo, reservado) != 0)
                    continue;   // another receiver claimed it first
                byte[] corpo = File.ReadAllBytes(reservado);
                File.Delete(reservado);
                return new Message(corpo, Formatter);
            }
            return null;
        }

        /// <summary>Timer tick: gives the waiting receives, oldest first, a message each, and ends those whose time is up.</summary>
        private void Atende(object estado)
        {
            if (!Monitor.TryEnter(pendentes))
                return;
            try
            {
                bool vazia = false;
                foreach (Recebimento recebimento in pendentes.ToList())
                {
                    Message mensagem = vazia ? null : Retira();
                    vazia = mensagem == null;
                    if (mensagem == null && DateTime.UtcNow < recebimento.pLimite)
                        continue;
                    pendentes.Remove(recebimento);
                    recebimento.Conclui(mensagem);
                    ThreadPool.QueueUserWorkItem(_ =>
                    {
                        if (recebimento.pCallback != null)
                            recebimento.pCallback(recebimento);
                        else if (ReceiveCompleted != null)
                            ReceiveCompleted(this, new ReceiveCompletedEventArgs(recebimento));
                    });
                }
            }
            catch (IOException)
            {
                // The folder can't be read now (e.g. not created yet): the next tick tries again.
            }
            finally
            {
                Monitor.Exit(pendentes);
            }
        }
        #endregion

        /// <summary>A receive started by BeginReceive, its IAsyncResult.</summary>
        private class Recebimento : IAsyncResult
        {
            private readonly ManualResetEvent aConcluido = new ManualResetEvent(false);

            internal Recebimento(DateTime limite, object estado, AsyncCallback callback)
            {
                pLimite = limite;
                AsyncState = estado;
                pCallback = callback;
            }

            internal DateTime pLimite { get; }
            internal AsyncCallback pCallback { get; }
            internal Message pMensagem { get; private set; }

            public object AsyncState { get; }
            public WaitHandle AsyncWaitHandle { get { return aConcluido; } }
            public bool CompletedSynchronously { get { return false; } }
            public bool IsCompleted { get { return aConcluido.WaitOne(0); } }

            internal void Conclui(Message mensagem)
            {
                pMensagem = mensagem;
                aConcluido.Set();
            }
        }
    }

    public class Message
    {
        private readonly byte[] aCorpo;

        internal Message(byte[] corpo, XmlMessageFormatter formatter)
        {
            aCorpo = corpo;
            Formatter = formatter;
        }

        public XmlMessageFormatter Formatter { get; set; }

        /// <summary>The body read with the formatter; InvalidOperationException when none of its types fits.</summary>
        public object Body
        {
            get { return Formatter.Le(aCorpo); }
        }
    }

    /// <summary>Bodies as XML: written by the body's own type, read by the first target type whose root element it has.</summary>
    public class XmlMessageFormatter
    {
        private readonly Type[] aTipos;

        public XmlMessageFormatter(Type[] targetTypes)
        {
            aTipos = targetTypes;
        }

        internal byte[] Escreve(object corpo)
        {
            using (MemoryStream saida = new MemoryStream())
            {
                // Line breaks as character references, so a "\r\n" in a text comes back as it went.
                XmlWriterSettings opcoes = new XmlWriterSettings { Encoding = new UTF8Encoding(false), NewLineHandling = NewLineHandling.Entitize };
                using (XmlWriter escritor = XmlWriter.Create(saida, opcoes))
                    new XmlSerializer(corpo.GetType()).Serialize(escritor, corpo);
                return saida.ToArray();
            }
        }

        internal object Le(byte[] corpo)
        {
            foreach (Type tipo in aTipos)
            {
                XmlSerializer serializador = new XmlSerializer(tipo);
                using (XmlReader leitor = XmlReader.Create(new MemoryStream(corpo)))
                    if (serializador.CanDeserialize(leitor))
                        return serializador.Deserialize(leitor);
            }
            throw new InvalidOperationException("Cannot find a formatter capable of reading this message.");
        }
    }
}
