using System;
using System.Collections.Generic;
using System.IO;
using System.Management;
using Microsoft.Win32;

namespace CYVIREN.Apoio
{
    /// <summary>
    /// Pastas do sistema, processos e usuários logados, e os programas de acesso remoto instalados.
    /// </summary>
    public partial class Biblioteca
    {
        #region Métodos
        /// <summary>
        /// Pasta "Arquivos Comuns" de ProgramFilesx86(): CommonProgramFiles(x86) num processo de 64 bits,
        /// ou de 32 bits num Windows de 64 bits; CommonProgramFiles num Windows de 32 bits.
        /// </summary>
        public static string CommonProgramFilesx86()
        {
            if (IntPtr.Size == 8 || !String.IsNullOrEmpty(Environment.GetEnvironmentVariable("PROCESSOR_ARCHITEW6432")))
                return Environment.GetEnvironmentVariable("CommonProgramFiles(x86)");

            return Environment.GetEnvironmentVariable("CommonProgramFiles");
        }

        /// <summary>
        /// Verdadeiro quando o sistema operacional é de 64 bits.
        /// </summary>
        public static bool Sistema64Bits()
        {
            return Environment.Is64BitOperatingSystem;
        }

        /// <summary>
        /// Dono do processo, pelo WMI (Win32_Process): devolve o SID do dono, com a sessão do processo em
        /// SessionID e o usuário ("DOMINIO\usuario") em UserInfo. Em caso de erro devolve "" e as saídas
        /// vazias.
        /// </summary>
        public static string GetProcessInfoByPID(int PID, out string SessionID, out string UserInfo)
        {
            SessionID = "";
            UserInfo = "";
            try
            {
                ManagementObjectSearcher oBusca = new ManagementObjectSearcher("Select * From Win32_Process Where ProcessId = " + PID);
                foreach (ManagementObject oProcesso in oBusca.Get())
                {
                    object[] Sid = { string.Empty };
                    object[] Dono = { string.Empty, string.Empty };
                    if (Convert.ToInt32(oProcesso.InvokeMethod("GetOwnerSid", Sid)) != 0 || Convert.ToInt32(oProcesso.InvokeMethod("GetOwner", Dono)) != 0)
                        return "";

                    SessionID = Convert.ToString(oProcesso["SessionId"]);
                    UserInfo = Dono[1] + "\\" + Dono[0];
                    return Convert.ToString(Sid[0]);
                }
            }
            catch (Exception)
            {
            }
            return "";
        }

        /// <summary>
        /// Usuários logados: os donos (sem repetição) dos processos que rodam numa sessão de usuário
        /// (SessionId diferente de 0, a sessão dos serviços) e cujo dono é uma conta de usuário (SID
        /// S-1-5-21-…), o que deixa de fora as contas do sistema (SYSTEM, DWM-n, UMFD-n) que também
        /// têm processos nessas sessões. Lista vazia quando ninguém está logado ou em caso de erro.
        /// </summary>
        public List<string> UsuarioLogou()
        {
            List<string> oUsuarios = new List<string>();
            try
            {
                ManagementObjectSearcher oBusca = new ManagementObjectSearcher("Select * From Win32_Process Where SessionId <> 0");
                foreach (ManagementObject oProcesso in oBusca.Get())
                {
                    object[] Sid = { string.Empty };
                    object[] Dono = { string.Empty, string.Empty };
                    if (Convert.ToInt32(oProcesso.InvokeMethod("GetOwnerSid", Sid)) != 0 || !Convert.ToString(Sid[0]).StartsWith("S-1-5-21-"))
                        continue;
                    if (Convert.ToInt32(oProcesso.InvokeMethod("GetOwner", Dono)) != 0)
                        continue;

                    string Usuario = Convert.ToString(Dono[0]);
                    if (!oUsuarios.Contains(Usuario))
                        oUsuarios.Add(Usuario);
                }
            }
            catch (Exception ex)
            {
                oListaLogErros.Add(new object[] { "UsuarioLogou", ex.Message });
            }
            return oUsuarios;
        }

        /// <summary>
        /// ID do TeamViewer (valor ClientID da chave TeamViewer do registro; num Windows de 64 bits a
        /// versão de 32 bits grava em Wow6432Node). "" quando não está instalado.
        /// </summary>
        public string PegaIDTeamViewer(string OSArquitetura)
        {
            string[] Chaves = (OSArquitetura ?? "").Contains("64")
                ? new[] { @"SOFTWARE\Wow6432Node\TeamViewer", @"SOFTWARE\TeamViewer" }
                : new[] { @"SOFTWARE\TeamViewer" };
            try
            {
                foreach (string Chave in Chaves)
                    using (RegistryKey oChave = Registry.LocalMachine.OpenSubKey(Chave))
                    {
                        object ClientID = oChave == null ? null : oChave.GetValue("ClientID");
                        if (ClientID != null)
                            return Convert.ToString(ClientID);
                    }
            }
            catch (Exception ex)
            {
                oListaLogErros.Add(new object[] { "PegaIDTeamViewer", ex.Message });
            }
            return "";
        }

        /// <summary>
        /// ID do AnyDesk: a linha "ad.anynet.id=" do arquivo AnyDesk\system.conf da pasta de dados dos
        /// programas (ProgramData). "" quando não está instalado.
        /// </summary>
        public string PegaIDAnyDesk(string OSArquitetura)
        {
            try
            {
                string Arquivo = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "AnyDesk", "system.conf");
                if (!File.Exists(Arquivo))
                    return "";

                foreach (string Linha in File.ReadAllLines(Arquivo))
                    if (Linha.StartsWith("ad.anynet.id="))
                        return Linha.Substring("ad.anynet.id=".Length).Trim();
            }
            catch (Exception ex)
            {
                oListaLogErros.Add(new object[] { "PegaIDAnyDesk", ex.Message });
            }
            return "";
        }

        /// <summary>
        /// Versão do CYVIREN Assistente instalada (DisplayVersion do programa nas chaves Uninstall); ""
        /// quando não está instalado.
        /// </summary>
        public string VersaoCYVIRENAssistenteInstalada()
        {
            foreach (DadosSoftware oSoftware in InformacoesdeSoftware())
                if (oSoftware.Nome.Equals("CYVIREN Assistente"))
                    return oSoftware.Versao;

            return "";
        }
        #endregion
    }
}
