/*
 * Runs installer packages for an installation and tracks their results, reporting progress through
 * a text log property that raises a change event each time it is reassigned.
 * VerificaSoftwareExiste compares each package name with the installed-software list from the
 * support library and sets the package's installed flag. ExecutaInstalacao relies on that flag to
 * skip packages and runs the rest one after another, through msiexec or their own executable,
 * waiting for each to exit. After each run it parses the package's MSI log file, if present, into
 * a LogInstalacao and adds any reported problem to the log text. Errors are shown in message boxes
 * instead of being thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYVIREN.Apoio;
using System.ComponentModel;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Security;

namespace CYVIREN.Deploy
{
    /// <summary>
    /// Holds one installation: its repository, its package list, a cancel flag checked between
    /// packages, and the accumulated log text.
    /// </summary>
    public class ENT_Instalacao
    {
        #region Variáveis Locais...

        /// <summary>
        /// One shared instance serves the UAC check in ExecutaProcesso and the software inventory
        /// in VerificaSoftwareExiste, whose oListaLogErros is read right after the inventory call.
        /// </summary>
        Apoio.Biblioteca oBiblioteca = new Apoio.Biblioteca();

        int? aIns_ID;
        string aIns_Descricao;
        ENT_Repositorio aRepositorio;
        DadosSistema? Sistema = null;
        String aErro = "";
        string aIns_LogInstalacao = "";
        /// <summary>
        /// Set by the caller while ExecutaInstalacao runs; it is only checked before each package
        /// starts, so a running installer is never interrupted.
        /// </summary>
        bool aCancelaInstalacaoPacotes = false;
        /// <summary>
        /// Package order in this list is the order in which they are checked and installed.
        /// </summary>
        BindingList<ENT_Pacote> aListaPacotes = new BindingList<ENT_Pacote>();

        public delegate void pIns_LogInstalacaoOnChanged(object sender);



        #endregion


        #region Eventos Externos...

        /// <summary>
        /// At most one handler is ever attached, because the public add accessor ignores new
        /// handlers once one is set.
        /// </summary>
        private event pIns_LogInstalacaoOnChanged OnChangedpIns_LogInstalacao;
        public event pIns_LogInstalacaoOnChanged pIns_LogInstalacao_OnChanged
        {
            add
            {
                if (OnChangedpIns_LogInstalacao == null)
                    OnChangedpIns_LogInstalacao += value;
            }
            // Any removal clears the handler entirely, whichever delegate is passed.
            remove
            {
                if (OnChangedpIns_LogInstalacao != null)
                    OnChangedpIns_LogInstalacao = null;
            }
        }

        #endregion


        #region Propriedades...
        public String pErro
        {
            get { return aErro; }
            set { aErro = value; }
        }
        /// <summary>
        /// Appending with += goes through this setter, so the handler fires once for every line
        /// added, with this instance as sender.
        /// </summary>
        public string pIns_LogInstalacao
        {
            get { return aIns_LogInstalacao; }
            set
            {
                aIns_LogInstalacao = value;
                if (OnChangedpIns_LogInstalacao != null)
                    OnChangedpIns_LogInstalacao(this);
            }
        }

        public bool pCancelaInstalacaoPacotes
        {
            get { return aCancelaInstalacaoPacotes; }
            set { aCancelaInstalacaoPacotes = value; }
        }
        /// <summary>
        /// ID - Identificador Único do Cadastro, Campo Inteiro
        /// </summary>
        [Atributos.AtributosdasPropriedades(NomePropriedade="pIns_ID",Campo="Ins_ID",Tamanho=30,Titulo="ID",Visivel=true,OrdemVisualizacao=0,TipoCampo=TiposdeCampos.Inteiro)]
        public int? pIns_ID
        {
            get { return aIns_ID; }
            set { aIns_ID = value; }
        }

        /// <summary>
        /// Descrição
        /// </summary>
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pIns_Descricao", Campo = "Ins_Descricao", Tamanho = 100, Titulo = "Descrição", Visivel = true, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.String50)]
        public string pIns_Descricao
        {
            get { return aIns_Descricao; }
            set { aIns_Descricao = value; }
        }
        public ENT_Repositorio pRepositorio
        {
            get { return aRepositorio; }
            set { aRepositorio = value; }
        }

        /// <summary>
        /// Reads through pRepositorio, so the repository must be set before this column is
        /// displayed.
        /// </summary>
        [Atributos.AtributosdasPropriedades(NomePropriedade = "pRep_Descricao", Campo = "repositorio.Rep_Descricao", Tamanho = 100, Titulo = "Repositório", Visivel = true, OrdemVisualizacao = 2, TipoCampo = TiposdeCampos.String50)]
        public string pRep_Descricao
        {
            get
            {
                return pRepositorio.pRep_Descricao;
            }
        }

        [Atributos.AtributosdasPropriedades(NomePropriedade = "pDiretorioPacotesMSI", Campo = "repositorio.DiretorioPacotesMSI", Tamanho = 100, Titulo = "Diretório MSI", Visivel = true, OrdemVisualizacao = 3, TipoCampo = TiposdeCampos.String50)]
        public string pDiretorioPacotesMSI
        {
            get
            {
                return pRepositorio.pDiretorioPacotesMSI;
            }
        }

        /// <summary>
        /// Lista com os pacotes que fazem parte da instalação
        /// </summary>
        public BindingList<ENT_Pacote> pListaPacotes
        {
            get { return aListaPacotes; }
            set { aListaPacotes = value; }
        }

        #endregion



        #region Métodos
        /// <summary>
        /// Returns false only when the MSI directory is missing or an exception escapes; a
        /// cancellation and failed package installs still return true.
        /// </summary>
        public virtual bool ExecutaInstalacao()
        {
            try
            {
                // Cleared at the start so a cancel left over from an earlier run does not stop
                // this one immediately.
                pCancelaInstalacaoPacotes = false;
                if (!Directory.Exists(pRepositorio.pDiretorioPacotesMSI))
                {
                    MessageBox.Show("Diretório de repositório dos pacotes MSI não encontrado." + "\r\n" + pRepositorio.pDiretorioPacotesMSI);
                    return false;
                }

                // The log directory is created on demand because msiexec log paths and
                // LeArquivoLog both point into it.
                if (!Directory.Exists(pRepositorio.pDiretorioLogErrosPacotesMSI))
                {
                    Directory.CreateDirectory(pRepositorio.pDiretorioLogErrosPacotesMSI);
                    pIns_LogInstalacao += "Diretório de logs criado: " + pRepositorio.pDiretorioLogErrosPacotesMSI + "\r\n";
                }


                string Commando;
                LogInstalacao Log;

                foreach (ENT_Pacote Pacote in pListaPacotes)
                {
                    // Cancelling returns true without writing the completion line.
                    if (pCancelaInstalacaoPacotes)
                    {
                        pIns_LogInstalacao += "A Instalação do(s) programa(s) foi cancelada pelo usuário " + "\r\n";
                        return true;
                    }

                    // Packages already flagged as installed, normally by VerificaSoftwareExiste,
                    // get no run and no log parsing.
                    if (!Pacote.pPac_EstaInstalado)
                    {
                        

                        pIns_LogInstalacao += "Instalando " + Pacote.pPac_Nome + " versão " + Pacote.pPac_Versao + "\r\n";
                        if (Pacote.pPac_PrecisaInteracaoUsuario)
                            pIns_LogInstalacao += "A Instalação do programa " + Pacote.pPac_Nome + " precisa de sua interação. Prepare-se..." + "\r\n";

                        if (Pacote.pPac_Comando.Contains(".msi"))
                        {
                            Commando = Pacote.pPac_Comando;
                            // Placeholders are replaced by plain text, so "/i {0}app.msi /l*
                            // {1}app.log" with MSI directory "D:\Pkg\" becomes "/i D:\Pkg\app.msi
                            // /l* ...", which means both directories must end with a path
                            // separator.
                            Commando = Commando.Replace("{0}", pRepositorio.pDiretorioPacotesMSI).Replace("{1}", pRepositorio.pDiretorioLogErrosPacotesMSI);
                            ExecutaProcesso("msiexec", Commando, "", "", "");
                        }
                        else
                        {
                            // Non-MSI packages run their file directly from the repository
                            // directory with their own parameters; the boolean result of
                            // ExecutaProcesso is not checked on either branch.
                            ExecutaProcesso(pRepositorio.pDiretorioPacotesMSI + Pacote.pPac_NomeMsi, Pacote.pPac_ParametrosMsi, "", "", "");
                        }
                        if (!string.IsNullOrEmpty(pRepositorio.pDiretorioLogErrosPacotesMSI))
                        {
                            // The log file name comes from the package's installation parameters,
                            // and a missing file just leaves the package's previous log untouched.
                            if (System.IO.File.Exists(pRepositorio.pDiretorioLogErrosPacotesMSI + Pacote.pPac_ParametrosInstalacao.pNomeArquivoLogInstalacao) == true)
                            {
                                Log = LeArquivoLog(pRepositorio.pDiretorioLogErrosPacotesMSI + Pacote.pPac_ParametrosInstalacao.pNomeArquivoLogInstalacao);
                                Pacote.pPac_LogInstacao = Log;
                                // The error flag belongs to the package, after the parsed log has
                                // been assigned to it; only then is the log body added to the
                                // installation log.
                                if (Pacote.pPac_HouveErroInstalacao == true)
                                {
                                    pIns_LogInstalacao += "Houve um problema durante a instalação do pacote " + Pacote.pPac_Nome + ". Por favor verifique:\r\n" + Pacote.pPac_LogInstacao.RetornoInstalacao;
                                }
                            }
                        }

                    }
                }
                pIns_LogInstalacao += "Instalações concluidas. Favor verificar" + "\r\n";
                return true;

            }
            catch (Exception ex)
            {
                // Any exception stops the loop, so the packages after the failing one are not
                // attempted.
                MessageBox.Show(ex.Message);
                return false;
            }
        }




        /// <summary>
        /// Rotina que le o arquivo de Log de erros da instalação do pacote MSI...
        /// </summary>
        /// <param name="ArquivoLog"></param>
        /// <returns></returns>
        private LogInstalacao LeArquivoLog(string ArquivoLog)
        {
            // A struct, so if parsing fails part way, whatever fields were already set are
            // returned, and unset dates stay at DateTime.MinValue.
            LogInstalacao Log = new LogInstalacao();
            try
            {
                DateTime DataInicial = DateTime.Now;
                DateTime DataFinal = DateTime.Now;
                DateTime DataAtual = DateTime.Now;

                string txtLog = "";

                // FileShare.ReadWrite lets the file be opened even if another process still holds
                // it open for writing.
                using (StreamReader Arquivo = new StreamReader(System.IO.File.Open(ArquivoLog, System.IO.FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    string Texto = Arquivo.ReadToEnd();
                    string DI = String.Empty;
                    string DF = String.Empty;
                    // Splitting on both characters makes each CRLF produce an empty entry between
                    // lines; those add nothing to the text.
                    string[] Linhas = Texto.Split('\r', '\n');
                    foreach (string Linha in Linhas)
                    {
                        if (Linha.StartsWith("=== Logging started:"))
                        {
                            // The marker text and trailing " ===" are removed and each double
                            // space becomes one, so "=== Logging started: d  t ===" yields "d t"
                            // for parsing.
                            DI = Linha.Replace("=== Logging started: ", "").Replace(" ===", "").Replace("  ", " ");
                            // Convert.ToDateTime uses the current culture, and a format it cannot
                            // read throws, which ends parsing at that line.
                            DataInicial = System.Convert.ToDateTime(DI);
                            Log.DataInicio = DataInicial;
                        }
                        else if (Linha.StartsWith("=== Logging stopped:"))
                        {
                            DF = Linha.Replace("=== Logging stopped: ", "").Replace(" ===", "").Replace("  ", " ");
                            DataFinal = System.Convert.ToDateTime(DF);
                            Log.DataFinal = DataFinal;
                        }
                        else
                        {
                            // Body lines are joined with no separator between them.
                            txtLog += Linha;
                        }
                    }
                    Log.RetornoInstalacao = txtLog;
                }
            }
            catch (Exception ex)
            {
                // The error is shown but not rethrown, so the caller always receives a
                // LogInstalacao.
                MessageBox.Show(ex.Message);
            }

            return Log;
        }


        /// <summary>
        /// Executa algum processo, pode ser msiexec, ou o executavem de alguma instalação desconhecida
        /// </summary>
        /// <param name="comando"></param>
        /// <param name="parametros"></param>
        /// <param name="usuario"></param>
        /// <param name="senha"></param>
        /// <param name="dominio"></param>
        /// <returns></returns>
        private bool ExecutaProcesso(string comando, string parametros, string usuario, string senha, string dominio)
        {
            try
            {
                // Returns true once the process has been started and has exited, whatever its exit
                // code; false only when starting fails.
                bool Elevacao = false;
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                
                // Shell execution is off by default so the process is created directly; it is
                // turned on only for the elevation case below.
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = false;

                // Verifica se o processamento esta sendo efetudo no windows vista ou superior...
                // Essa verificação é preciso, pois nós versões anteriores o comando "RunAs" não existe
                // e executar uma instalação silenciosa
                if (Environment.OSVersion.Version.Major >= 6)
                {
                    // The runas verb only takes effect when UseShellExecute is true, which happens
                    // below only when UAC is reported as enabled.
                    process.StartInfo.Verb = "runas"; // This verb is used to launch a process as administrator.
                    // Verifica se o Processo deve ser executado com a devida elevação, para que seu privilegio
                    // seja elevado o suficiente para instalar o programa em questão...
                    // P.S - Só funciona no Windows Vista ou Superior
                    if (oBiblioteca.VerificaUACHabilitado() == true)
                        Elevacao = true;
                    else
                        Elevacao = false;

                    if(Elevacao)
                        process.StartInfo.UseShellExecute = true;
                }
                
                // Configurações do processo...
                process.StartInfo.WorkingDirectory = Environment.SystemDirectory;
                // With no shell execution the name is resolved as a file, so "msiexec" is found
                // through the system directory and PATH.
                process.StartInfo.FileName = comando;

                if( ! string.IsNullOrEmpty(parametros))
                    process.StartInfo.Arguments = parametros;
                
                // Verifica se vai executar o processo com outro login
                if (!string.IsNullOrEmpty(usuario) && !string.IsNullOrEmpty(senha))
                {
                    // Runs under another account only when both user and password are non-empty;
                    // the working directory is then changed to the drive root.
                    process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                    process.StartInfo.WorkingDirectory = "C:\\";
                    process.StartInfo.Domain = dominio;
                    process.StartInfo.UserName = usuario;
                    // The password is copied character by character into a SecureString because
                    // ProcessStartInfo.Password accepts only that type.
                    process.StartInfo.Password = new SecureString();
                    foreach (var _char in senha.ToCharArray())
                    {
                        process.StartInfo.Password.AppendChar(_char);
                    }
                }

                // Inicializa o processo...
                process.Start();

                // Espera o aplicativo ser concluido...
                process.WaitForExit();
               
                return true;
            }
            catch (System.ComponentModel.Win32Exception Erro)
            {
                // Cancellation of the elevation prompt returns false with no message box.
                if (Erro.NativeErrorCode == 1223)
                {
                    // User cancelled UAC elevation.
                    return false;
                }
                else
                {
                    MessageBox.Show("Problemas ao executar comando: " + Erro.Message);
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Problemas ao executar comando: " + ex.Message);
                return false;
            }

        }


        /// <summary>
        /// Verifica quais os softwares já estão instalados
        /// </summary>
        /// <returns></returns>
        public virtual Boolean VerificaSoftwareExiste()
        {
            try
            {
                // Clears the previous error text before the check starts.
                aErro = "";
                pIns_LogInstalacao += "Iniciando verificação de softwares instalados... " + "\r\n";
                // Builds the installed-software inventory once, and every package is compared
                // against this single list.
                List<DadosSoftware> Programas = oBiblioteca.InformacoesdeSoftware();

                if ((oBiblioteca.oListaLogErros != null) && (oBiblioteca.oListaLogErros.Count > 0))
                {
                    string Erros = "";
                    // Each error entry is an object array whose second element holds the message
                    // text that is shown.
                    foreach (Object[] Erro in oBiblioteca.oListaLogErros)
                        Erros += Erro[1].ToString() + "\r\n";

                    MessageBox.Show(Erros);
                }

                bool Achou;
                foreach (ENT_Pacote Pacote in pListaPacotes)
                {
                    Achou = false;
                    foreach (DadosSoftware Software in Programas)
                    {
                        // Names are compared case-insensitively and must match exactly; the first
                        // match wins and its version is copied to the package.
                        if (!string.IsNullOrEmpty(Pacote.pPac_Nome ) && !string.IsNullOrEmpty(Software.Nome) && Pacote.pPac_Nome.ToLower() == Software.Nome.ToLower())
                        {
                            Pacote.pPac_EstaInstalado = true;
                            Pacote.pPac_VersaoInstalada = Software.Versao;
                            Achou = true;
                            break;
                        }
                    }
                    // Se não acho nenhuma entrada no Panel de Controle com o nome do software
                    // Ele marcar como não instalado...
                    if (Achou == false)
                        Pacote.pPac_EstaInstalado = false;
                }
                // Packages with an empty name never match and so end up marked as not installed.
                pIns_LogInstalacao += "Verificação conluida... " + "\r\n";
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }

        }

        #endregion
    }

    #region Outras Entidades...

    /// <summary>
    /// Filled by LeArquivoLog: start and stop times from the MSI log header and footer lines, and
    /// the remaining log text.
    /// </summary>
    public struct LogInstalacao
    {
        public DateTime DataInicio;
        public DateTime DataFinal;
        public string RetornoInstalacao;
    }


    #endregion

}
