using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Microsoft.VisualBasic.Devices;
using Microsoft.Win32;

namespace CYVIREN.Apoio
{
    /// <summary>
    /// Coleta do inventário do equipamento: sistema, rede, hardware, inicialização, compartilhamentos,
    /// discos, segurança, Windows Update e log de eventos; e, na sessão do usuário (pelo plug-in),
    /// os mapeamentos, as impressoras e as contas de e-mail dele. Cada método põe seus erros em
    /// oListaLogErros e devolve o que pôde ser lido.
    /// </summary>
    public partial class Biblioteca
    {
        #region Variáveis Locais...
        private const string ChaveDefender = @"SOFTWARE\Microsoft\Windows Defender";
        /// <summary>
        /// Dias sem atualizar as assinaturas do Windows Defender para elas serem consideradas
        /// desatualizadas (o padrão do próprio Defender, AVSignatureDue).
        /// </summary>
        private const int DiasAssinaturaAtualizada = 7;
        #endregion

        #region Métodos
        /// <summary>
        /// Sistema operacional, arquitetura, nome do computador e os usuários logados (separados por
        /// ";"). null em caso de erro.
        /// </summary>
        public Nullable<DadosSistema> InformacoesdoSistema()
        {
            try
            {
                return new DadosSistema
                {
                    SO = Environment.OSVersion.VersionString,
                    OSArquitetura = Sistema64Bits() ? "64 bits" : "32 bits",
                    HostName = Environment.MachineName,
                    Usuario = String.Join(";", UsuarioLogou())
                };
            }
            catch (Exception ex)
            {
                oListaLogErros.Add(new object[] { "InformacoesdoSistema", ex.Message });
                return null;
            }
        }

        /// <summary>
        /// Interfaces de rede que têm endereço físico (MAC), com seus endereços IPv4.
        /// </summary>
        public List<DadosRede> InformacoesdaRede(string SO)
        {
            List<DadosRede> oLista = new List<DadosRede>();
            try
            {
                foreach (NetworkInterface oInterface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    byte[] Endereco = oInterface.GetPhysicalAddress().GetAddressBytes();
                    if (Endereco.Length == 0 || Endereco.All(b => b == 0))
                        continue;

                    oLista.Add(new DadosRede
                    {
                        Descricao = oInterface.Name,
                        MAC = String.Join(":", Endereco.Select(b => b.ToString("X2"))),
                        IP = String.Join(";", oInterface.GetIPProperties().UnicastAddresses
                            .Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork)
                            .Select(a => a.Address.ToString())),
                        Atividade = oInterface.OperationalStatus == OperationalStatus.Up
                    });
                }
            }
            catch (Exception ex)
            {
                oListaLogErros.Add(new object[] { "InformacoesdaRede", ex.Message });
            }
            return oLista;
        }

        /// <summary>
        /// Fabricante, modelo e processador como o Windows os guarda no registro
        /// (HARDWARE\DESCRIPTION\System), e a memória física. O número de série (ServiceTAG) e a
        /// etiqueta de patrimônio não ficam no registro: voltam "" e null. null em caso de erro.
        /// </summary>
        public Nullable<DadosEquipamento> InformacoesdoEquipamento(string VersaoAssistente)
        {
            try
            {
                return new DadosEquipamento
                {
                    ServiceTAG = "",
                    Equ_TAG = null,
                    Fabricante = LeValor(@"HARDWARE\DESCRIPTION\System\BIOS", "SystemManufacturer"),
                    Modelo = LeValor(@"HARDWARE\DESCRIPTION\System\BIOS", "SystemProductName"),
                    Processador = LeValor(@"HARDWARE\DESCRIPTION\System\CentralProcessor\0", "ProcessorNameString").Trim(),
                    MemoriaMB = (long)(new ComputerInfo().TotalPhysicalMemory / (1024 * 1024)),
                    VersaoAssistente = VersaoAssistente
                };
            }
            catch (Exception ex)
            {
                oListaLogErros.Add(new object[] { "InformacoesdoEquipamento", ex.Message });
                return null;
            }
        }

        /// <summary>
        /// Programas iniciados com o Windows: as chaves Run da máquina (64 e 32 bits) e do usuário.
        /// </summary>
        public List<DadosInicializacao> InformacoesdeInicializacao()
        {
            List<DadosInicializacao> oLista = new List<DadosInicializacao>();
            LeInicializacao(Registry.LocalMachine, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", oLista);
            LeInicializacao(Registry.LocalMachine, @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Run", oLista);
            LeInicializacao(Registry.CurrentUser, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", oLista);
            return oLista;
        }

        /// <summary>
        /// Pastas compartilhadas, como o serviço Servidor as guarda no registro (LanmanServer\Shares:
        /// um valor por compartilhamento, com as linhas "Path=" e "Remark=").
        /// </summary>
        public List<DadosCompartilhamento> InformacoesdeCompartilhamento()
        {
            List<DadosCompartilhamento> oLista = new List<DadosCompartilhamento>();
            try
            {
                using (RegistryKey oChave = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\LanmanServer\Shares"))
                {
                    if (oChave == null)
                        return oLista;

                    foreach (string Nome in oChave.GetValueNames())
                    {
                        string[] Linhas = oChave.GetValue(Nome) as string[] ?? new string[0];
                        oLista.Add(new DadosCompartilhamento
                        {
                            Nome = Nome,
                            Caminho = LinhaDoValor(Linhas, "Path="),
                            Descricao = LinhaDoValor(Linhas, "Remark=")
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                oListaLogErros.Add(new object[] { "InformacoesdeCompartilhamento", ex.Message });
            }
            return oLista;
        }

        /// <summary>
        /// Unidades de disco prontas, com tamanho e espaço livre.
        /// </summary>
        public List<DadosDisco> InformacoesdoDisco()
        {
            List<DadosDisco> oLista = new List<DadosDisco>();
            try
            {
                foreach (DriveInfo oUnidade in DriveInfo.GetDrives())
                {
                    if (!oUnidade.IsReady)
                        continue;

                    oLista.Add(new DadosDisco
                    {
                        Unidade = oUnidade.Name,
                        Tipo = oUnidade.DriveType.ToString(),
                        SistemaArquivos = oUnidade.DriveFormat,
                        TamanhoMB = oUnidade.TotalSize / (1024 * 1024),
                        LivreMB = oUnidade.TotalFreeSpace / (1024 * 1024)
                    });
                }
            }
            catch (Exception ex)
            {
                oListaLogErros.Add(new object[] { "InformacoesdoDisco", ex.Message });
            }
            return oLista;
        }

        /// <summary>
        /// Situação do hardware que se pode ver sem drivers: cada disco fixo com menos de 10% de espaço
        /// livre é um problema; os outros estão "OK".
        /// </summary>
        public List<DadosStatusHardware> InformacoesStatusHardware(string SO)
        {
            List<DadosStatusHardware> oLista = new List<DadosStatusHardware>();
            foreach (DadosDisco oDisco in InformacoesdoDisco())
            {
                if (oDisco.Tipo != DriveType.Fixed.ToString() || oDisco.TamanhoMB == 0)
                    continue;

                double Livre = 100.0 * oDisco.LivreMB / oDisco.TamanhoMB;
                oLista.Add(new DadosStatusHardware
                {
                    Componente = "Disco " + oDisco.Unidade,
                    Status = Livre < 10 ? "Pouco espaço livre: " + Livre.ToString("0.#") + "% (" + oDisco.LivreMB + " MB)" : "OK"
                });
            }
            return oLista;
        }

        /// <summary>
        /// Configuração do Windows Update (valores da chave Auto Update) e a data do último sucesso de
        /// cada etapa (Results\Detect, Download, Install: LastSuccessTime).
        /// </summary>
        public List<DadosWindowsUpdate> InformacoesdeWindowsUpdate()
        {
            List<DadosWindowsUpdate> oLista = new List<DadosWindowsUpdate>();
            try
            {
                using (RegistryKey oChave = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\WindowsUpdate\Auto Update"))
                {
                    if (oChave == null)
                        return oLista;

                    foreach (string Nome in oChave.GetValueNames())
                        oLista.Add(new DadosWindowsUpdate { Descricao = Nome, Valor = Convert.ToString(oChave.GetValue(Nome)) });

                    using (RegistryKey oResultados = oChave.OpenSubKey("Results"))
                        if (oResultados != null)
                            foreach (string Etapa in oResultados.GetSubKeyNames())
                                using (RegistryKey oEtapa = oResultados.OpenSubKey(Etapa))
                                    oLista.Add(new DadosWindowsUpdate { Descricao = Etapa + " LastSuccessTime", Valor = Convert.ToString(oEtapa.GetValue("LastSuccessTime", "")) });
                }
            }
            catch (Exception ex)
            {
                oListaLogErros.Add(new object[] { "InformacoesdeWindowsUpdate", ex.Message });
            }
            return oLista;
        }

        /// <summary>
        /// Firewall do Windows no perfil padrão (FirewallPolicy\StandardProfile EnableFirewall).
        /// DisplayName "ND" quando o registro não tem o valor. Atualizado não se aplica a firewall.
        /// </summary>
        public Nullable<DadosSeguranca> InformacoesdeFirewall(string SO)
        {
            try
            {
                string Habilitado = LeValor(@"SYSTEM\CurrentControlSet\Services\SharedAccess\Parameters\FirewallPolicy\StandardProfile", "EnableFirewall");
                return new DadosSeguranca
                {
                    ProvedorSeguranca = "Firewall",
                    DisplayName = Habilitado == "" ? "ND" : "Windows Firewall",
                    Habilitado = Habilitado == "1"
                };
            }
            catch (Exception ex)
            {
                oListaLogErros.Add(new object[] { "InformacoesdeFirewall", ex.Message });
                return null;
            }
        }

        /// <summary>
        /// Antivírus do Windows Defender (DisableAntiVirus e a proteção em tempo real), atualizado
        /// quando as assinaturas têm menos de 7 dias. DisplayName "ND" quando ele não está no registro.
        /// </summary>
        public Nullable<DadosSeguranca> InformacoesdeAntivirus(string SO)
        {
            return LeDefender("AntiVirus", "DisableAntiVirus", "InformacoesdeAntivirus");
        }

        /// <summary>
        /// Anti-spyware do Windows Defender (DisableAntiSpyware e a proteção em tempo real), atualizado
        /// quando as assinaturas têm menos de 7 dias. DisplayName "ND" quando ele não está no registro.
        /// </summary>
        public Nullable<DadosSeguranca> InformacoesdeAntiSpyware(string SO)
        {
            return LeDefender("AntiSpyware", "DisableAntiSpyware", "InformacoesdeAntiSpyware");
        }

        /// <summary>
        /// Entradas do log de eventos do tipo pedido, escritas a partir de DataInicial. NomeLog, Origem,
        /// Categoria e Mensagem (parte do texto) vazios não filtram; NomeLog vazio lê todos os logs.
        /// </summary>
        public List<DadosLogEventos> InformacoesLogEventos(string NomeLog, string Origem, string Categoria, DateTime DataInicial, string Mensagem, TipoEvento Tipo)
        {
            List<DadosLogEventos> oLista = new List<DadosLogEventos>();
            EventLog[] oLogs;
            try
            {
                oLogs = String.IsNullOrEmpty(NomeLog) ? EventLog.GetEventLogs() : new EventLog[] { new EventLog(NomeLog) };
            }
            catch (Exception ex)
            {
                oListaLogErros.Add(new object[] { "InformacoesLogEventos", ex.Message });
                return oLista;
            }

            foreach (EventLog oLog in oLogs)
                using (oLog)
                    try
                    {
                        foreach (EventLogEntry oEntrada in oLog.Entries)
                        {
                            if (oEntrada.TimeGenerated < DataInicial || (int)oEntrada.EntryType != (int)Tipo
                                || (!String.IsNullOrEmpty(Origem) && oEntrada.Source != Origem)
                                || (!String.IsNullOrEmpty(Categoria) && oEntrada.Category != Categoria)
                                || (!String.IsNullOrEmpty(Mensagem) && !oEntrada.Message.Contains(Mensagem)))
                                continue;

                            oLista.Add(new DadosLogEventos
                            {
                                Log = oLog.Log,
                                Origem = oEntrada.Source,
                                Tipo = Tipo,
                                Data = oEntrada.TimeGenerated,
                                Mensagem = oEntrada.Message
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        oListaLogErros.Add(new object[] { "InformacoesLogEventos", oLog.Log + ": " + ex.Message });
                    }
            return oLista;
        }

        private void LeInicializacao(RegistryKey Raiz, string Caminho, List<DadosInicializacao> oLista)
        {
            try
            {
                using (RegistryKey oChave = Raiz.OpenSubKey(Caminho))
                {
                    if (oChave == null)
                        return;

                    foreach (string Nome in oChave.GetValueNames())
                        oLista.Add(new DadosInicializacao { Nome = Nome, Comando = Convert.ToString(oChave.GetValue(Nome)), Local = Raiz.Name + "\\" + Caminho });
                }
            }
            catch (Exception ex)
            {
                oListaLogErros.Add(new object[] { "InformacoesdeInicializacao", Raiz.Name + "\\" + Caminho + ": " + ex.Message });
            }
        }

        /// <summary>
        /// Unidades de rede mapeadas do usuário, como o Windows as guarda (HKCU\Network\letra:
        /// RemotePath e UserName).
        /// </summary>
        public List<DadosMapeamento> InformacoesdeMapeamento()
        {
            List<DadosMapeamento> oLista = new List<DadosMapeamento>();
            try
            {
                using (RegistryKey oRede = Registry.CurrentUser.OpenSubKey("Network"))
                {
                    if (oRede == null)
                        return oLista;

                    foreach (string Letra in oRede.GetSubKeyNames())
                        using (RegistryKey oUnidade = oRede.OpenSubKey(Letra))
                            oLista.Add(new DadosMapeamento
                            {
                                Unidade = Letra.ToUpperInvariant() + ":",
                                Caminho = Convert.ToString(oUnidade.GetValue("RemotePath")),
                                Usuario = Convert.ToString(oUnidade.GetValue("UserName"))
                            });
                }
            }
            catch (Exception ex)
            {
                oListaLogErros.Add(new object[] { "InformacoesdeMapeamento", ex.Message });
            }
            return oLista;
        }

        /// <summary>
        /// Impressoras do usuário, como o Windows as lista para ele (HKCU\...\Windows NT\
        /// CurrentVersion\Devices: nome e porta), com a padrão (valor Device da chave Windows).
        /// </summary>
        public List<DadosImpressora> InformacoesdeImpressoras()
        {
            List<DadosImpressora> oLista = new List<DadosImpressora>();
            try
            {
                string Padrao;
                using (RegistryKey oWindows = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Windows"))
                    Padrao = oWindows == null ? "" : Convert.ToString(oWindows.GetValue("Device")).Split(',')[0];

                using (RegistryKey oDispositivos = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Devices"))
                {
                    if (oDispositivos == null)
                        return oLista;

                    foreach (string Nome in oDispositivos.GetValueNames())
                        oLista.Add(new DadosImpressora { Nome = Nome, Porta = Convert.ToString(oDispositivos.GetValue(Nome)), Padrao = Nome == Padrao });
                }
            }
            catch (Exception ex)
            {
                oListaLogErros.Add(new object[] { "InformacoesdeImpressoras", ex.Message });
            }
            return oLista;
        }

        /// <summary>
        /// Contas de e-mail do perfil padrão do Outlook do usuário (DefaultProfile, cujo nome, como o
        /// de toda chave do registro, não distingue maiúsculas; todos quando não há padrão), em cada
        /// versão do Office: as chaves da conta em
        /// HKCU\Software\Microsoft\Office\versão\Outlook\Profiles\perfil\9375CFF0413111d3B88A00104B2A6676.
        /// O Outlook grava os textos da conta em binário (UTF-16).
        /// </summary>
        public List<DadosEmail> InformacoesdeEmail()
        {
            List<DadosEmail> oLista = new List<DadosEmail>();
            try
            {
                using (RegistryKey oOffice = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office"))
                {
                    if (oOffice == null)
                        return oLista;

                    foreach (string Versao in oOffice.GetSubKeyNames())
                        using (RegistryKey oOutlook = oOffice.OpenSubKey(Versao + @"\Outlook"))
                        using (RegistryKey oPerfis = oOutlook == null ? null : oOutlook.OpenSubKey("Profiles"))
                        {
                            if (oPerfis == null)
                                continue;

                            string PerfilPadrao = Convert.ToString(oOutlook.GetValue("DefaultProfile"));
                            foreach (string Perfil in oPerfis.GetSubKeyNames().Where(p => PerfilPadrao == "" || String.Equals(p, PerfilPadrao, StringComparison.OrdinalIgnoreCase)))
                                using (RegistryKey oContas = oPerfis.OpenSubKey(Perfil + @"\9375CFF0413111d3B88A00104B2A6676"))
                                {
                                    if (oContas == null)
                                        continue;

                                    foreach (string Numero in oContas.GetSubKeyNames())
                                        using (RegistryKey oConta = oContas.OpenSubKey(Numero))
                                        {
                                            if (TextoOutlook(oConta, "Email") == "")
                                                continue;
                                            oLista.Add(new DadosEmail
                                            {
                                                Conta = TextoOutlook(oConta, "Account Name"),
                                                Email = TextoOutlook(oConta, "Email"),
                                                Servidores = String.Join(";", new[] { "SMTP Server", "POP3 Server", "IMAP Server" }.Select(v => TextoOutlook(oConta, v)).Where(v => v != ""))
                                            });
                                        }
                                }
                        }
                }
            }
            catch (Exception ex)
            {
                oListaLogErros.Add(new object[] { "InformacoesdeEmail", ex.Message });
            }
            return oLista;
        }

        /// <summary>
        /// Texto de um valor da conta do Outlook: binário UTF-16 terminado em zero, ou texto; "" quando não existe.
        /// </summary>
        private static string TextoOutlook(RegistryKey oConta, string Valor)
        {
            object oDado = oConta.GetValue(Valor);
            byte[] Binario = oDado as byte[];
            return (Binario != null ? System.Text.Encoding.Unicode.GetString(Binario) : Convert.ToString(oDado)).TrimEnd('\0');
        }

        private Nullable<DadosSeguranca> LeDefender(string Provedor, string ValorDesligado, string Metodo)
        {
            try
            {
                using (RegistryKey oDefender = Registry.LocalMachine.OpenSubKey(ChaveDefender))
                {
                    if (oDefender == null)
                        return new DadosSeguranca { ProvedorSeguranca = Provedor, DisplayName = "ND" };

                    byte[] Atualizacao;
                    using (RegistryKey oAssinaturas = oDefender.OpenSubKey("Signature Updates"))
                        Atualizacao = oAssinaturas == null ? null : oAssinaturas.GetValue("SignaturesLastUpdated") as byte[];

                    return new DadosSeguranca
                    {
                        ProvedorSeguranca = Provedor,
                        DisplayName = "Windows Defender",
                        Habilitado = Convert.ToInt32(oDefender.GetValue(ValorDesligado, 0)) != 1
                            && LeValor(ChaveDefender + @"\Real-Time Protection", "DisableRealtimeMonitoring") != "1",
                        Atualizado = Atualizacao != null && Atualizacao.Length == 8
                            && DateTime.UtcNow - DateTime.FromFileTimeUtc(BitConverter.ToInt64(Atualizacao, 0)) < TimeSpan.FromDays(DiasAssinaturaAtualizada)
                    };
                }
            }
            catch (Exception ex)
            {
                oListaLogErros.Add(new object[] { Metodo, ex.Message });
                return null;
            }
        }

        /// <summary>
        /// Valor de HKLM como texto; "" quando a chave ou o valor não existe.
        /// </summary>
        private static string LeValor(string Chave, string Valor)
        {
            using (RegistryKey oChave = Registry.LocalMachine.OpenSubKey(Chave))
                return oChave == null ? "" : Convert.ToString(oChave.GetValue(Valor, ""));
        }

        private static string LinhaDoValor(string[] Linhas, string Prefixo)
        {
            foreach (string Linha in Linhas)
                if (Linha.StartsWith(Prefixo))
                    return Linha.Substring(Prefixo.Length);
            return "";
        }
        #endregion
    }
}
