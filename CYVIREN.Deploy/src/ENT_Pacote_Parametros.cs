/*
 * Holds the installation options for a package and turns them into a string of Windows Installer
 * command-line switches. Callers set the quiet flag, interface level, restart behaviour and log
 * settings through the properties, then read pLinhadeComando, which rebuilds the string from the
 * current values on every read. The log file name is stored without a host prefix; the prefix is
 * added only when the name is read while pGeraNomeArquivoLogComHostName is true.
 */
using System;
using CYVIREN.FrameWork.Biblioteca.Atributos;

namespace CYVIREN.Deploy
{
    public class ENT_Pacote_Parametros
    {
        /// <summary>
        /// Stored without any machine-name prefix and null until set; while it is null and the host
        /// flag is off, no log switch is emitted.
        /// </summary>
        private String aNomeArquivoLogInstalacao;
        private Boolean aQuiet = false;
        private Boolean aGeraNomeArquivoLogComHostName = false;
        
        private Boolean aGeraLogSomenteErros = false;

        /// <summary>
        /// With these defaults (not quiet, full interface, no restart, no log name) a fresh
        /// instance yields " /norestart" as its command line.
        /// </summary>
        private TipoInterfaceIsuario aTipoInterface = TipoInterfaceIsuario.Interface_completa;
        private TipoReinicializacao aTipoReinicializacao = TipoReinicializacao.NaoReiniciazaAposInstalacao;

        public enum TipoInterfaceIsuario
        {
            Sem_interface = 0,
            Interface_basica = 1,
            Interface_reduzida = 2,
            Interface_completa = 3
        }

        public enum TipoReinicializacao
        {
            NaoReiniciazaAposInstalacao = 0,
            SempreReiniciazaAposInstalacao = 1,
            SolicitaReiniciazacaoAposInstalacao = 2
        }

        [Atributos.AtributosdasPropriedades(NomePropriedade = "pGeraLogSomenteErros", Campo = "GeraLogSomenteErros", Tamanho = 30, Titulo = "Log somente erro", Visivel = false, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.Logico)]
        public Boolean pGeraLogSomenteErros
        {
            get { return aGeraLogSomenteErros; }
            set { aGeraLogSomenteErros = value; }
        }

        [Atributos.AtributosdasPropriedades(NomePropriedade = "pNomeArquivoLogInstalacao", Campo = "NomeArquivoLogInstalacao", Tamanho = 100, Titulo = "Nome Arquivo Log", Visivel = true, OrdemVisualizacao = 0, TipoCampo = TiposdeCampos.Caracter)]
        public String pNomeArquivoLogInstalacao
        {
            // The prefix is computed on each read from the current machine name and flag, so
            // switching the flag changes the result without setting the name again. With the flag
            // on and the name null, the result is just the machine name and an underscore, which
            // is not empty and so still produces a log switch.
            get
            {
                String aRetorno = aNomeArquivoLogInstalacao;
                if (pGeraNomeArquivoLogComHostName) 
                    aRetorno = Environment.MachineName + "_" + aNomeArquivoLogInstalacao;

                return aRetorno; 
            }
            set 
            {
                // A leading host prefix (machine name plus underscore) is stripped, so a value read
                // back with the prefix does not gain a second prefix when written again. Other
                // occurrences of the machine name are kept.
                if (!String.IsNullOrEmpty(value) && value.StartsWith(Environment.MachineName + "_", StringComparison.Ordinal))
                    value = value.Substring(Environment.MachineName.Length + 1);
                
                aNomeArquivoLogInstalacao = value; }
        }

        /// <summary>
        /// Read only by the pNomeArquivoLogInstalacao getter; its setter strips a leading prefix
        /// whatever this flag holds.
        /// </summary>
        public Boolean pGeraNomeArquivoLogComHostName
        {
            get { return aGeraNomeArquivoLogComHostName; }
            set { aGeraNomeArquivoLogComHostName = value; }
        }

        [Atributos.AtributosdasPropriedades(NomePropriedade = "pQuiet", Campo = "Quiet", Tamanho = 30, Titulo = "Silencioso", Visivel = true, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.Logico)]
        public Boolean pQuiet
        {
            get { return aQuiet; }
            set { aQuiet = value; }
        }

        [Atributos.AtributosdasPropriedades(NomePropriedade = "pTipoInterface", Campo = "TipoInterface", Tamanho = 60, Titulo = "Interface", Visivel = true, OrdemVisualizacao = 2, TipoCampo = TiposdeCampos.Combobox)]
        public TipoInterfaceIsuario pTipoInterface
        {
            get { return aTipoInterface; }
            set { aTipoInterface = value; }
        }

        [Atributos.AtributosdasPropriedades(NomePropriedade = "pTipoReinicializacao", Campo = "TipoReinicializacao", Tamanho = 60, Titulo = "Reinicialização", Visivel = true, OrdemVisualizacao = 3, TipoCampo = TiposdeCampos.Combobox)]
        public TipoReinicializacao pTipoReinicializacao
        {
            get { return aTipoReinicializacao; }
            set { aTipoReinicializacao = value; }
        }


        /// <summary>
        /// Every switch is appended with a leading space. For example, quiet on, Sem_interface,
        /// SempreReiniciazaAposInstalacao, errors-only logging and log name inst.log with the host
        /// flag on, on machine PC01, gives " /quiet /qn /forcerestart /Le {1}PC01_inst.log".
        /// </summary>
        public String pLinhadeComando
        {
            get 
            {
                String aRetorno = "";
                if (pQuiet)
                   aRetorno = aRetorno + " /quiet";

                // Interface de exibição
                if (pTipoInterface != TipoInterfaceIsuario.Interface_completa)
                {
                    // Interface_completa skips the outer test and adds nothing, as does a value
                    // outside the four members. When pQuiet is also set, /quiet and a /q switch
                    // both appear.
                    if (pTipoInterface == TipoInterfaceIsuario.Sem_interface)
                        aRetorno = aRetorno + " /qn";
                    else if (pTipoInterface == TipoInterfaceIsuario.Interface_basica)
                        aRetorno = aRetorno + " /qb";
                    else if (pTipoInterface == TipoInterfaceIsuario.Interface_reduzida)
                        aRetorno = aRetorno + " /qr";
                }

                // Tipo de reinicialização do sistema
                if (pTipoReinicializacao == TipoReinicializacao.NaoReiniciazaAposInstalacao)
                    aRetorno = aRetorno + " /norestart";

                // The three restart checks are separate ifs. Each enum member matches exactly one
                // of them, and a value outside the enum adds no restart switch.
                if (pTipoReinicializacao == TipoReinicializacao.SolicitaReiniciazacaoAposInstalacao)
                    aRetorno = aRetorno + " /promptrestart";

                if (pTipoReinicializacao == TipoReinicializacao.SempreReiniciazaAposInstalacao)
                    aRetorno = aRetorno + " /forcerestart";

                // Nome do arquivo de log
                if (!String.IsNullOrEmpty(pNomeArquivoLogInstalacao))
                {
                    // The name is read through its getter, so it already carries the host prefix
                    // when that flag is on. pGeraLogSomenteErros picks /Le over /Log. The literal
                    // text {1} goes before the name and is not filled in here.
                    if (pGeraLogSomenteErros)
                        aRetorno = aRetorno + " /Le {1}" + pNomeArquivoLogInstalacao + "";
                    else
                        aRetorno = aRetorno + " /Log {1}" + pNomeArquivoLogInstalacao + "";
                }

                return aRetorno; 
            }
        }
    }
}
