using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Messaging;
using System.Threading;
using CYVIREN.FrameWork.Biblioteca.Criptografia;

namespace CYVIREN.Testes
{
    /// <summary>
    /// The service (CYVIREN.Servico) started as the README starts it, under mono-service, with folders of its
    /// own: ProgramFiles(x86) with its App.config, the queues (MSMQ_PASTA), the working directory
    /// (where a path "C:\…" lands), the local groups of the net stand-in and CommonProgramFiles(x86).
    /// The service writes to its queues only while a plug-in runs: Inicia starts one, hidden, on
    /// queues of its own, so that the test reads the service's answers itself.
    /// </summary>
    internal sealed class Servico : IDisposable
    {
        public readonly string ProgramFiles;
        public readonly string Instalacao;
        public readonly string Filas;
        public readonly string Trabalho;
        public readonly string Grupos;
        public readonly string ArquivosComuns;
        public readonly List<string> Linhas = new List<string>();
        private readonly string aTrava;
        private Process aServico;
        private Process aPlugIn;

        /// <summary>The plug-in Inicia started.</summary>
        public Process PlugIn { get { return aPlugIn; } }

        /// <summary>
        /// An App.config with the test database, the client of the example (CPF/CNPJ
        /// 12.345.678/0001-90, address 1), the IPWAN stand-in and the socket settings given; conexao:
        /// another database than the test's.
        /// </summary>
        public Servico(string appSettings = "", bool filasDoTeste = false, string conexao = null)
        {
            string raiz = Path.Combine(Path.GetTempPath(), "servico-" + Guid.NewGuid().ToString("N"));
            ProgramFiles = Path.Combine(raiz, "ProgramFiles");
            Instalacao = Path.Combine(ProgramFiles, "CYVIREN Brasil", "CYVIREN Assistente");
            Filas = filasDoTeste ? Environment.GetEnvironmentVariable("MSMQ_PASTA") : Path.Combine(raiz, "msmq");
            Trabalho = Path.Combine(raiz, "trabalho");
            Grupos = Path.Combine(raiz, "grupos");
            ArquivosComuns = Path.Combine(raiz, "CommonFiles");
            aTrava = Path.Combine(raiz, "servico.lock");
            // The working directory prepared as the README's start prepares it: both spellings of drive C:'s Repositorio.
            foreach (string pasta in new[] { Instalacao, Filas, Path.Combine(Trabalho, "C:", "Repositorio"), Path.Combine(Trabalho, "c:", "Repositorio"), Grupos, ArquivosComuns })
                Directory.CreateDirectory(pasta);
            File.WriteAllText(Path.Combine(Grupos, "Administrators"), "");

            Criptografia cripto = new Criptografia();
            File.WriteAllText(Path.Combine(Instalacao, "App.config"), "<configuration><appSettings>"
                + "<add key=\"ConnectionString\" value=\"" + (conexao ?? BancoTestes.Conexao) + "\" />"
                + "<add key=\"Identificacao\" value=\"" + cripto.Encriptar("12.345.678/0001-90") + "\" />"
                + "<add key=\"Complemento\" value=\"" + cripto.Encriptar("1") + "\" />"
                + "<add key=\"EnderecoIPWAN\" value=\"http://127.0.0.1:8090/\" />"
                + (appSettings.Contains("PortaServicoSocket") ? "" : "<add key=\"PortaServicoSocket\" value=\"9061\" /><add key=\"EnderecoServicoSocket\" value=\"127.0.0.1\" /><add key=\"EnderecoServicoSocketInterno\" value=\"localhost\" />")
                + appSettings + "</appSettings></configuration>");
        }

        /// <summary>Starts the plug-in (hidden, on queues of its own) and the service.</summary>
        public void Inicia(bool plugIn = true)
        {
            if (plugIn)
            {
                ProcessStartInfo inicio = new ProcessStartInfo(Path.Combine(Apoio.Raiz, "CYVIREN.Assistente.PlugIn", "CYVIREN.Assistente.PlugIn.sh"), "/min") { UseShellExecute = false };
                inicio.EnvironmentVariables["ProgramFiles(x86)"] = ProgramFiles;
                inicio.EnvironmentVariables["MSMQ_PASTA"] = Path.Combine(Trabalho, "msmq-plugin");
                aPlugIn = Process.Start(inicio);
            }

            ProcessStartInfo servico = new ProcessStartInfo("mono", "/usr/lib/mono/4.5/mono-service.exe -l:" + aTrava + " -d:" + Trabalho + " "
                + Path.Combine(Apoio.Raiz, "CYVIREN.Servico", "bin", "Debug", "net48", "CYVIREN.Servico.exe")) { UseShellExecute = false };
            servico.EnvironmentVariables["ProgramFiles(x86)"] = ProgramFiles;
            servico.EnvironmentVariables["CommonProgramFiles(x86)"] = ArquivosComuns;
            servico.EnvironmentVariables["MSMQ_PASTA"] = Filas;
            servico.EnvironmentVariables["NET_GRUPOS"] = Grupos;
            servico.EnvironmentVariables["PATH"] = Path.Combine(Apoio.Raiz, "stubs", "net") + ":" + Environment.GetEnvironmentVariable("PATH");
            aServico = Process.Start(servico);
        }

        /// <summary>The plug-in installed where the watchdog looks for it, as exemplo/ holds it.</summary>
        public void InstalaPlugIn()
        {
            Process.Start("ln", "-s \"" + Path.Combine(Apoio.Raiz, "CYVIREN.Assistente.PlugIn", "CYVIREN.Assistente.PlugIn.instalado.sh") + "\" \""
                + Path.Combine(Instalacao, "CYVIREN.Assistente.PlugIn.exe") + "\"").WaitForExit();
        }

        /// <summary>A queue of the service, opened on its folder.</summary>
        public MessageQueue Fila(string nome)
        {
            string antes = Environment.GetEnvironmentVariable("MSMQ_PASTA");
            Environment.SetEnvironmentVariable("MSMQ_PASTA", Filas);
            try
            {
                return Apoio.Fila(".\\Private$\\" + nome);
            }
            finally
            {
                Environment.SetEnvironmentVariable("MSMQ_PASTA", antes);
            }
        }

        /// <summary>Puts a command on the service's command queue, as the plug-in does.</summary>
        public void Envia(string comando)
        {
            using (MessageQueue mq = Fila("ComandosPlugin"))
                mq.Send(comando);
        }

        /// <summary>
        /// Reads the service's lines from a queue (keeping them in Linhas) until one contains the
        /// text; null when none comes in time.
        /// </summary>
        public string Aguarda(string texto, int segundos = 60, string fila = "Monitoramento")
        {
            DateTime limite = DateTime.Now.AddSeconds(segundos);
            using (MessageQueue mq = Fila(fila))
                while (DateTime.Now < limite)
                {
                    string linha;
                    try
                    {
                        linha = mq.Receive(TimeSpan.FromSeconds(1)).Body.ToString();
                    }
                    catch (MessageQueueException)
                    {
                        continue;
                    }
                    Linhas.Add(linha);
                    if (linha.Contains(texto))
                        return linha;
                }
            return null;
        }

        /// <summary>Stops the service as the README does (kill of the process in its lock file).</summary>
        public void Para()
        {
            if (aServico != null && !aServico.HasExited)
            {
                Process.Start("kill", aServico.Id.ToString()).WaitForExit();
                if (!aServico.WaitForExit(15000))
                    aServico.Kill();
            }
        }

        /// <summary>
        /// Stops the service, then the plug-ins: the one Inicia started and any its watchdog started
        /// (a timer may start one again while the service stops).
        /// </summary>
        public void Dispose()
        {
            Para();
            if (aPlugIn != null && !aPlugIn.HasExited)
                Apoio.Encerra(aPlugIn);
            foreach (Process plugIn in Process.GetProcessesByName("CYVIREN.Assistente.PlugIn"))
                Apoio.Encerra(plugIn);
        }
    }
}
