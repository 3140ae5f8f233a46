using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Linq;
using Microsoft.Win32;

namespace CYVIREN.Apoio
{
    /// <summary>
    /// Permissão administrativa temporária do usuário e políticas do equipamento (USB, Outlook).
    /// </summary>
    public partial class Biblioteca
    {
        #region Variáveis Locais...
        /// <summary>
        /// Nome do grupo local dos administradores, que muda com o idioma do Windows.
        /// </summary>
        private static readonly string[] GruposAdministradores = { "Administrators", "Administradores" };
        private const string ChaveUSBSTOR = @"SYSTEM\CurrentControlSet\Services\USBSTOR";
        private const string ChaveStorageDevicePolicies = @"SYSTEM\CurrentControlSet\Control\StorageDevicePolicies";
        #endregion

        #region Métodos
        /// <summary>
        /// Põe (Valor verdadeiro) ou tira o usuário do grupo local dos administradores, como o Windows
        /// faz: "net localgroup grupo login /add" ou "/delete", com o nome do grupo em inglês e depois em
        /// português. Quando nenhum dá certo devolve falso, com um erro em oListaLogErros para cada grupo
        /// tentado.
        /// </summary>
        public bool PermissaoParaUsuario(string Login, bool Valor)
        {
            List<object[]> oErros = new List<object[]>();
            foreach (string Grupo in GruposAdministradores)
            {
                string Comando = "localgroup \"" + Grupo + "\" \"" + Login + "\" " + (Valor ? "/add" : "/delete");
                try
                {
                    ProcessStartInfo oInfo = new ProcessStartInfo("net", Comando)
                    {
                        UseShellExecute = false,
                        CreateNoWindow = true,
                        RedirectStandardOutput = true,
                        RedirectStandardError = true
                    };
                    using (Process oProcesso = Process.Start(oInfo))
                    {
                        string Saida = oProcesso.StandardOutput.ReadToEnd() + oProcesso.StandardError.ReadToEnd();
                        oProcesso.WaitForExit();
                        if (oProcesso.ExitCode == 0)
                            return true;

                        oErros.Add(new object[] { "PermissaoParaUsuario", "net " + Comando + ": " + Saida.Trim() });
                    }
                }
                catch (Exception ex)
                {
                    oErros.Add(new object[] { "PermissaoParaUsuario", "net " + Comando + ": " + ex.Message });
                }
            }
            oListaLogErros.AddRange(oErros);
            return false;
        }

        /// <summary>
        /// Grava o arquivo de controle da permissão administrativa temporária: o login e a data da
        /// concessão (hora do servidor).
        /// </summary>
        public bool CriaXMLPermissãoAdministrativa(string Caminho, string Login, DateTime Data)
        {
            try
            {
                new XDocument(new XElement("PermissaoAdministrativa",
                    new XElement("Login", Login),
                    new XElement("Data", Data.ToString("s")))).Save(Caminho);
                return true;
            }
            catch (Exception ex)
            {
                oListaLogErros.Add(new object[] { "CriaXMLPermissãoAdministrativa", ex.Message });
                return false;
            }
        }

        /// <summary>
        /// Lê o arquivo de controle da permissão administrativa temporária: { login, data da concessão }.
        /// Em caso de erro devolve null.
        /// </summary>
        public string[] LeXMLPermissãoAdministrativa(string Caminho)
        {
            try
            {
                XElement oRaiz = XDocument.Load(Caminho).Root;
                return new string[] { (string)oRaiz.Element("Login"), (string)oRaiz.Element("Data") };
            }
            catch (Exception ex)
            {
                oListaLogErros.Add(new object[] { "LeXMLPermissãoAdministrativa", ex.Message });
                return null;
            }
        }

        /// <summary>
        /// Desliga o driver de armazenamento USB (USBSTOR Start = 4): pen drives e discos USB deixam de
        /// ser montados.
        /// </summary>
        public bool USB_disableAllStorageDevices()
        {
            return GravaPolitica("USB_disableAllStorageDevices", ChaveUSBSTOR, "Start", 4);
        }

        /// <summary>
        /// Religa o driver de armazenamento USB (USBSTOR Start = 3, iniciado quando o dispositivo é
        /// ligado).
        /// </summary>
        public bool USB_enableAllStorageDevices()
        {
            return GravaPolitica("USB_enableAllStorageDevices", ChaveUSBSTOR, "Start", 3);
        }

        /// <summary>
        /// Libera a gravação nos dispositivos de armazenamento (StorageDevicePolicies WriteProtect = 0).
        /// </summary>
        public bool USB_disableWriteProtect()
        {
            return GravaPolitica("USB_disableWriteProtect", ChaveStorageDevicePolicies, "WriteProtect", 0);
        }

        /// <summary>
        /// Deixa os dispositivos de armazenamento somente leitura (StorageDevicePolicies WriteProtect = 1).
        /// </summary>
        public bool USB_enableWriteProtect()
        {
            return GravaPolitica("USB_enableWriteProtect", ChaveStorageDevicePolicies, "WriteProtect", 1);
        }

        /// <summary>
        /// Acesso de outros programas ao Outlook (o que o plug-in usa para ler os e-mails), em cada
        /// versão do Office instalada: com Liberar, ObjectModelGuard = 2 (nunca avisar); senão 0 (o
        /// padrão: avisar quando o antivírus não está ativo). Com IncluirOffice32Bits, também o Office
        /// de 32 bits num Windows de 64 bits (Wow6432Node).
        /// </summary>
        public bool LiberaLeituraOutlook(bool Liberar, bool IncluirOffice32Bits)
        {
            List<string> Raizes = new List<string> { @"SOFTWARE\Microsoft\Office" };
            if (IncluirOffice32Bits)
                Raizes.Add(@"SOFTWARE\Wow6432Node\Microsoft\Office");

            try
            {
                foreach (string Raiz in Raizes)
                    using (RegistryKey oOffice = Registry.LocalMachine.OpenSubKey(Raiz))
                    {
                        if (oOffice == null)
                            continue;

                        foreach (string Versao in oOffice.GetSubKeyNames())
                            using (RegistryKey oOutlook = oOffice.OpenSubKey(Versao + @"\Outlook"))
                            {
                                if (oOutlook == null)
                                    continue;

                                using (RegistryKey oSeguranca = Registry.LocalMachine.CreateSubKey(Raiz + @"\" + Versao + @"\Outlook\Security"))
                                    oSeguranca.SetValue("ObjectModelGuard", Liberar ? 2 : 0, RegistryValueKind.DWord);
                            }
                    }
                return true;
            }
            catch (Exception ex)
            {
                oListaLogErros.Add(new object[] { "LiberaLeituraOutlook", ex.Message });
                return false;
            }
        }

        private bool GravaPolitica(string Metodo, string Chave, string Valor, int Dado)
        {
            try
            {
                using (RegistryKey oChave = Registry.LocalMachine.CreateSubKey(Chave))
                    oChave.SetValue(Valor, Dado, RegistryValueKind.DWord);
                return true;
            }
            catch (Exception ex)
            {
                oListaLogErros.Add(new object[] { Metodo, Chave + "\\" + Valor + ": " + ex.Message });
                return false;
            }
        }
        #endregion
    }
}
