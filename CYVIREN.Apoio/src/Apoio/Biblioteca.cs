using System;
using System.Collections.Generic;
using Microsoft.Win32;

namespace CYVIREN.Apoio
{
    /// <summary>
    /// Funções de apoio do Assistente.
    /// </summary>
    public partial class Biblioteca
    {
        #region Variáveis Locais...
        private const string ChaveDesinstalacao = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        private const string ChaveDesinstalacao32 = @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall";
        #endregion

        #region Propriedades
        /// <summary>
        /// Erros dos métodos: cada item é { método, mensagem }.
        /// </summary>
        public List<object[]> oListaLogErros = new List<object[]>();
        #endregion

        #region Métodos
        /// <summary>
        /// Pasta "Arquivos de Programas (x86)": num processo de 64 bits, ou de 32 bits num Windows de
        /// 64 bits, é ProgramFiles(x86); num Windows de 32 bits é ProgramFiles.
        /// </summary>
        public static string ProgramFilesx86()
        {
            if (IntPtr.Size == 8 || !String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")))
                return Environment.GetEnvironmentVariable("ProgramFiles(x86)");

            return Environment.GetEnvironmentVariable("ProgramFiles");
        }

        /// <summary>
        /// Verifica se o Controle de Conta de Usuário (UAC) está ligado: EnableLUA = 1.
        /// </summary>
        public bool VerificaUACHabilitado()
        {
            try
            {
                using (RegistryKey oChave = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Policies\System"))
                    return oChave != null && Convert.ToInt32(oChave.GetValue("EnableLUA", 0)) == 1;
            }
            catch (Exception ex)
            {
                oListaLogErros.Add(new object[] { "VerificaUACHabilitado", ex.Message });
                return false;
            }
        }

        /// <summary>
        /// Programas instalados, como o Painel de Controle os lista: as chaves Uninstall da máquina
        /// (64 e 32 bits) e do usuário que têm nome e não são componentes do sistema. Os erros ficam
        /// em oListaLogErros e a lista volta com o que pôde ser lido.
        /// </summary>
        public List<DadosSoftware> InformacoesdeSoftware()
        {
            List<DadosSoftware> oLista = new List<DadosSoftware>();
            LeProgramas(Registry.LocalMachine, ChaveDesinstalacao, oLista);
            LeProgramas(Registry.LocalMachine, ChaveDesinstalacao32, oLista);
            LeProgramas(Registry.CurrentUser, ChaveDesinstalacao, oLista);
            return oLista;
        }

        private void LeProgramas(RegistryKey Raiz, string Caminho, List<DadosSoftware> oLista)
        {
            try
            {
                using (RegistryKey oChave = Raiz.OpenSubKey(Caminho))
                {
                    if (oChave == null)
                        return;

                    foreach (string Nome in oChave.GetSubKeyNames())
                        using (RegistryKey oPrograma = oChave.OpenSubKey(Nome))
                        {
                            string NomeExibido = Convert.ToString(oPrograma.GetValue("DisplayName", ""));
                            if (NomeExibido.Equals("") || Convert.ToInt32(oPrograma.GetValue("SystemComponent", 0)) == 1)
                                continue;

                            oLista.Add(new DadosSoftware
                            {
                                Nome = NomeExibido,
                                Fabricante = Convert.ToString(oPrograma.GetValue("Publisher", "")),
                                Versao = Convert.ToString(oPrograma.GetValue("DisplayVersion", "")),
                                ComandoDesinstalacao = Convert.ToString(oPrograma.GetValue("UninstallString", ""))
                            });
                        }
                }
            }
            catch (Exception ex)
            {
                oListaLogErros.Add(new object[] { "InformacoesdeSoftware", Raiz.Name + "\\" + Caminho + ": " + ex.Message });
            }
        }
        #endregion
    }
}
