// STAND-IN for the SharpBox cloud client (AppLimit.CloudComputing.SharpBox) that the product uses
// to download packages from Dropbox. No registry serves that library and Dropbox can't be reached
// from here, so this "cloud" is a local folder: the environment variable SHARPBOX_PASTA names it,
// and each of its sub-folders is one account. A token file holds the account's name as UTF-8
// text (trimmed); Open refuses a token whose account folder does not exist. Paths are
// Dropbox-style ("/Pacotes/App/", "/Pacotes/app.msi") and are resolved inside the account folder;
// ".." can't leave it. Downloads are real file copies. Only the members the project calls are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace AppLimit.CloudComputing.SharpBox
{
    public delegate void FileOperationProgressChanged(object sender, FileDataTransferEventArgs e);

    public class FileDataTransferEventArgs
    {
        internal FileDataTransferEventArgs(ICloudFileSystemEntry entry, int percentage)
        {
            FileSystemEntry = entry;
            PercentageProgress = percentage;
        }

        public ICloudFileSystemEntry FileSystemEntry { get; }
        public int PercentageProgress { get; }

        /// <summary>Set to true to stop the transfer: DownloadFile then deletes the partial file and throws OperationCanceledException.</summary>
        public bool Cancel { get; set; }
    }

    public interface ICloudFileSystemEntry
    {
        string Name { get; }
        long Length { get; }
    }

    public interface ICloudDirectoryEntry : ICloudFileSystemEntry, IEnumerable<ICloudFileSystemEntry>
    {
    }

    public interface ICloudStorageAccessToken
    {
    }

    public class CloudStorage
    {
        /// <summary>The environment variable naming the folder that plays the cloud.</summary>
        private const string VariavelPasta = "SHARPBOX_PASTA";

        private string contaAberta;

        public bool IsOpened
        {
            get { return contaAberta != null; }
        }

        /// <summary>Reads a token: the stream's UTF-8 text, trimmed, is the account name.</summary>
        public ICloudStorageAccessToken DeserializeSecurityToken(Stream tokenStream)
        {
            if (tokenStream == null)
                throw new ArgumentNullException(nameof(tokenStream));
            using (StreamReader leitor = new StreamReader(tokenStream, Encoding.UTF8, true, 4096, true))
                return new Token(leitor.ReadToEnd().Trim());
        }

        /// <summary>Opens the token's account; a token that names no account folder is refused (UnauthorizedAccessException).</summary>
        public void Open(ICloudStorageAccessToken token)
        {
            string raiz = Environment.GetEnvironmentVariable(VariavelPasta);
            if (string.IsNullOrEmpty(raiz))
                throw new UnauthorizedAccessException("The access token was refused: " + VariavelPasta + " (the cloud folder) is not set.");

            Token lido = token as Token;
            if (lido == null || lido.Conta.Length == 0)
                throw new UnauthorizedAccessException("The access token was refused: it names no account.");

            string conta = lido.Conta;
            if (conta.IndexOfAny(new[] { '/', '\\' }) >= 0 || conta == "." || conta == ".." || conta.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                throw new UnauthorizedAccessException("The access token was refused: \"" + conta + "\" is not an account name.");

            string pasta = Path.Combine(Path.GetFullPath(raiz), conta);
            if (!Directory.Exists(pasta))
                throw new UnauthorizedAccessException("The access token was refused: account \"" + conta + "\" does not exist.");

            contaAberta = pasta;
        }

        public void Close()
        {
            contaAberta = null;
        }

        /// <summary>The folder at a Dropbox-style path; throws when not opened or when the path is not a folder.</summary>
        public ICloudDirectoryEntry GetFolder(string path)
        {
            string local = Resolve(path);
            if (!Directory.Exists(local))
                throw new DirectoryNotFoundException("\"" + path + "\" is not a folder in the cloud.");
            return new Pasta(local, contaAberta);
        }

        /// <summary>
        /// Copies the file "name" of folder "parent" into targetDirectory (which must exist), raising
        /// progress with increasing percentages that end at 100. Throws when the file is missing.
        /// </summary>
        public void DownloadFile(ICloudDirectoryEntry parent, string name, string targetDirectory, FileOperationProgressChanged progress)
        {
            if (!IsOpened)
                throw new InvalidOperationException("The cloud storage is not opened.");
            Pasta pasta = parent as Pasta;
            if (pasta == null || !string.Equals(pasta.Conta, contaAberta, StringComparison.Ordinal))
                throw new ArgumentException("The parent folder does not belong to the opened account.", nameof(parent));
            if (string.IsNullOrEmpty(name) || name.IndexOfAny(new[] { '/', '\\' }) >= 0 || name == "." || name == "..")
                throw new ArgumentException("\"" + name + "\" is not a file name.", nameof(name));
            if (targetDirectory == null)
                throw new ArgumentNullException(nameof(targetDirectory));

            string origem = Path.Combine(pasta.Local, name);
            if (!File.Exists(origem))
                throw new FileNotFoundException("\"" + name + "\" is not a file in the cloud folder \"" + pasta.Name + "\".", name);

            Arquivo entrada = new Arquivo(origem);
            string destino = Path.Combine(targetDirectory, name);
            long total = entrada.Length;
            // About four reports for small files, at most one per percent for large ones.
            byte[] buffer = new byte[(int)Math.Max(1, Math.Min(81920, (total + 3) / 4))];
            long copiado = 0;
            int ultimo = -1;
            bool cancelado = false;

            using (FileStream leitura = new FileStream(origem, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (FileStream escrita = new FileStream(destino, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                while (true)
                {
                    int lidos = leitura.Read(buffer, 0, buffer.Length);
                    escrita.Write(buffer, 0, lidos);
                    copiado += lidos;
                    bool fim = lidos == 0 || copiado >= total;
                    int percentual = fim ? 100 : (int)(copiado * 100 / total);
                    if (percentual > ultimo)
                    {
                        ultimo = percentual;
                        FileDataTransferEventArgs argumentos = new FileDataTransferEventArgs(entrada, percentual);
                        progress?.Invoke(this, argumentos);
                        if (argumentos.Cancel && !fim)
                        {
                            cancelado = true;
                            break;
                        }
                    }
                    if (fim)
                        break;
                }
            }

            if (cancelado)
            {
                File.Delete(destino);
                throw new OperationCanceledException("The download of \"" + name + "\" was cancelled.");
            }
        }

        /// <summary>The local path of a Dropbox-style path, inside the opened account folder.</summary>
        private string Resolve(string path)
        {
            if (!IsOpened)
                throw new InvalidOperationException("The cloud storage is not opened.");
            if (path == null)
                throw new ArgumentNullException(nameof(path));

            List<string> partes = new List<string>();
            foreach (string parte in path.Split('/', '\\'))
            {
                if (parte.Length == 0 || parte == ".")
                    continue;
                if (parte == "..")
                {
                    if (partes.Count == 0)
                        throw new ArgumentException("\"" + path + "\" leaves the account folder.", nameof(path));
                    partes.RemoveAt(partes.Count - 1);
                }
                else
                {
                    if (parte.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                        throw new ArgumentException("\"" + path + "\" is not a valid path.", nameof(path));
                    partes.Add(parte);
                }
            }

            string local = contaAberta;
            foreach (string parte in partes)
                local = Path.Combine(local, parte);
            return local;
        }

        private sealed class Token : ICloudStorageAccessToken
        {
            public Token(string conta)
            {
                Conta = conta;
            }

            public string Conta { get; }
        }

        private sealed class Arquivo : ICloudFileSystemEntry
        {
            public Arquivo(string local)
            {
                Name = Path.GetFileName(local);
                Length = new FileInfo(local).Length;
            }

            public string Name { get; }
            public long Length { get; }
        }

        /// <summary>A folder; enumerating it lists its sub-folders and files as they are on disk now.</summary>
        private sealed class Pasta : ICloudDirectoryEntry
        {
            public Pasta(string local, string conta)
            {
                Local = local;
                Conta = conta;
            }

            public string Local { get; }
            public string Conta { get; }

            public string Name
            {
                get { return Local == Conta ? "" : Path.GetFileName(Local); }
            }

            public long Length
            {
                get { return 0; }
            }

            public IEnumerator<ICloudFileSystemEntry> GetEnumerator()
            {
                IEnumerable<ICloudFileSystemEntry> pastas = Directory.GetDirectories(Local).OrderBy(x => x, StringComparer.Ordinal).Select(x => (ICloudFileSystemEntry)new Pasta(x, Conta));
                IEnumerable<ICloudFileSystemEntry> arquivos = Directory.GetFiles(Local).OrderBy(x => x, StringComparer.Ordinal).Select(x => (ICloudFileSystemEntry)new Arquivo(x));
                return pastas.Concat(arquivos).ToList().GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }
    }
}
