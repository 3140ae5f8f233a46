/*
 * Hosts a support chat widget in an embedded WebView2 and identifies the user by an identity built
 * from the client code and the author. On Load it creates a WebView2 environment in a per-user
 * data folder and subscribes to script messages. It then reads the chat page URL from App.config
 * and navigates there, and the first successful NavigationCompleted starts widget setup. Setup
 * takes the app key from App.config, or else scrapes it from the loaded page with an injected
 * script. It then replaces the page with a blank document that loads the widget script and opens
 * the chat. Every script message goes to Log, and messages prefixed STATUS: also update the status
 * bar.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace CYVIREN.Assistente.PlugIn
{
    public class FRM_AbrirChamadoBlip : Form
    {
        /// <summary>
        /// Only pCaminhoAppConfig is used here, as the App.config path passed to LerChaveAppConfig;
        /// the constructor fills it when empty.
        /// </summary>
        private readonly CYVIREN.FrameWork.Biblioteca.Criptografia.Criptografia _criptografia = new CYVIREN.FrameWork.Biblioteca.Criptografia.Criptografia();
        private readonly string _autor;
        private readonly string _identificacaoEquipamento;
        private readonly string _pesCodigoCliente;
        private readonly string _equCodigo;
        private readonly string _pesFantasia;
        /// <summary>
        /// Set in the Load handler before navigation starts, and read by IniciarWidgetDevAuth, so
        /// widget setup relies on Load having run first.
        /// </summary>
        private string _identidade;
        /// <summary>
        /// Set only after a successful navigation. A failed load leaves it false, so a later
        /// successful navigation can still start setup once.
        /// </summary>
        private bool _widgetIniciado;

        private System.ComponentModel.IContainer components;
        private Panel pHeader;
        private Label lblTitulo;
        private Label lblContexto;
        private Button btnFechar;
        private Microsoft.Web.WebView2.WinForms.WebView2 webView;
        private Label lblStatus;

        public FRM_AbrirChamadoBlip(string identificacaoEquipamento, string autor,
            string pesCodigoCliente = "", string equCodigo = "", string pesFantasia = "")
        {
            // InitializeComponent must run before lblContexto.Text is assigned below, since the
            // label does not exist until then.
            InitializeComponent();
            _identificacaoEquipamento = identificacaoEquipamento ?? "";
            // A blank author falls back to the Windows user name, and that value then feeds the
            // header text, the identity, the chat display name and the extras.
            _autor = string.IsNullOrWhiteSpace(autor) ? Environment.UserName : autor;
            _pesCodigoCliente = (pesCodigoCliente ?? "").Trim();
            _equCodigo = (equCodigo ?? "").Trim();
            _pesFantasia = (pesFantasia ?? "").Trim();

            // For example, author "Suporte" and fantasia "Loja X" give "Conversando como Suporte
            // •  Loja X"; an empty fantasia drops the separator.
            lblContexto.Text = "Conversando como " + _autor +
                ((string.IsNullOrEmpty(_pesFantasia)) ? "" : "  •  " + _pesFantasia);

            // Keeps any path the object already holds and only falls back to an App.config path
            // built from ProgramFilesx86().
            if (string.IsNullOrEmpty(_criptografia.pCaminhoAppConfig))
            {
                _criptografia.pCaminhoAppConfig = CYVIREN.Apoio.Biblioteca.ProgramFilesx86() + "\\CYVIREN Brasil\\CYVIREN Assistente\\App.config";
            }
        }

        /// <summary>
        /// This is an async void event handler, so exceptions cannot reach a caller. Every failure
        /// is handled in the catch below, which logs it, shows a message box and closes the form.
        /// </summary>
        private async void FRM_AbrirChamadoBlip_Load(object sender, EventArgs e)
        {
            try
            {
                lblStatus.Text = "Inicializando WebView2...";

                // Pasta dedicada para o WebView2 embedded
                string dataFolder = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "CYVIREN Brasil", "CYVIREN Assistente", "WebView2");
                // Creates the folder and any missing parents, and does nothing if it already
                // exists. Keeping it under LocalApplicationData gives each Windows user their own
                // browser profile.
                Directory.CreateDirectory(dataFolder);

                // Passing null as the browser folder uses the installed runtime. If no runtime is
                // present this throws, and the catch shows the install hint.
                var env = await CoreWebView2Environment.CreateAsync(null, dataFolder, null);
                // CoreWebView2 is null until this completes, so every following line depends on
                // this await.
                await webView.EnsureCoreWebView2Async(env);

                // Configurações para widget Blip
                webView.CoreWebView2.Profile.PreferredTrackingPreventionLevel = CoreWebView2TrackingPreventionLevel.None;

                // Bypassar CSP para permitir inline scripts do widget
                await webView.CoreWebView2.CallDevToolsProtocolMethodAsync("Page.setBypassCSP", "{\"enabled\":true}");

                // Receber mensagens do JS
                webView.CoreWebView2.WebMessageReceived += (s, args) =>
                {
                    // The null check covers messages that are not plain strings. Messages with the
                    // "APPKEY:" prefix and the diagnostics from the extraction script also pass
                    // through this handler, so they are logged. Substring(7) strips the
                    // seven-character "STATUS:" prefix.
                    string msg = args.TryGetWebMessageAsString();
                    Log(msg);
                    if (msg != null && msg.StartsWith("STATUS:"))
                        lblStatus.Text = msg.Substring(7);
                };

                Log("WebView2 inicializado, CSP bypass ativado");

                // Identidade composta (único por cliente+autor)
                _identidade = !string.IsNullOrEmpty(_pesCodigoCliente)
                    ? "cyviren-c" + _pesCodigoCliente + "-" + NormalizarIdentidade(_autor)
                    : "cyviren-assistente-" + NormalizarIdentidade(_autor);
                Log("Identidade: " + _identidade);

                // URL do tenant
                string blipUrl = LerChaveAppConfig(_criptografia.pCaminhoAppConfig, "BlipChatUrl");
                // A missing, blank or unreadable App.config value falls back to the built-in
                // address.
                if (string.IsNullOrWhiteSpace(blipUrl))
                    blipUrl = "https://atendimento.chat.example/";

                lblStatus.Text = "Obtendo configuração do chat...";
                Log("Navegando para: " + blipUrl);

                // Navegar para a página do tenant — o evento NavigationCompleted dispara quando carregar
                webView.CoreWebView2.NavigationCompleted += OnNavegacaoCompleta;
                webView.CoreWebView2.Navigate(blipUrl);
            }
            catch (Exception ex)
            {
                Log("Erro: " + ex.Message);
                // Writing to the event log has its own try, so a failure there still lets the
                // message box and Close run.
                try { System.Diagnostics.EventLog.WriteEntry("CYVIREN Assistente Plugin", "Erro ao inicializar WebView2: " + ex.Message, System.Diagnostics.EventLogEntryType.Error); } catch { }
                MessageBox.Show(this,
                    "Não foi possível abrir o chat:\r\n" + ex.Message + "\r\n\r\n" +
                    "Verifique se o WebView2 Runtime está instalado nesta máquina.\r\n" +
                    "Download: https://developer.microsoft.com/microsoft-edge/webview2/",
                    "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
            }
        }

        private async void OnNavegacaoCompleta(object sender, CoreWebView2NavigationCompletedEventArgs ev)
        {
            // Once setup has started, any further navigation completions are ignored.
            if (_widgetIniciado) return;

            if (!ev.IsSuccess)
            {
                lblStatus.Text = "Falha ao carregar (" + ev.WebErrorStatus.ToString() + ").";
                Log("Falha na navegação: " + ev.WebErrorStatus.ToString());
                return;
            }

            Log("Página do tenant carregada, extraindo AppKey...");
            // Set before the await, so a navigation that completes while setup is still running
            // cannot start a second setup.
            _widgetIniciado = true;

            try
            {
                // Setup errors are only logged; the status bar keeps whatever text it last showed.
                await IniciarWidgetDevAuth();
            }
            catch (Exception ex)
            {
                Log("Erro ao iniciar widget: " + ex.Message);
            }
        }

        private async Task IniciarWidgetDevAuth()
        {
            // Both values are spliced into single-quoted JavaScript literals, so they are escaped
            // first.
            string idJs = EscaparJs(_identidade);
            string nomeJs = EscaparJs(_autor);

            // Primeiro, tentar usar a AppKey do App.config (se configurada pelo tech)
            string appKeyConfig = LerChaveAppConfig(_criptografia.pCaminhoAppConfig, "BlipAppKey");
            // A key set in App.config takes precedence, and page scraping is skipped.
            if (!string.IsNullOrWhiteSpace(appKeyConfig))
            {
                Log("BlipAppKey encontrada no App.config");
                await ConstruirWidget(idJs, nomeJs, EscaparJs(appKeyConfig));
                return;
            }

            // Se não tiver no config, tentar extrair da página do tenant
            Log("BlipAppKey não configurada, extraindo da página...");

            // The script tries four regexes in order on the page's outerHTML, each capturing 30 or
            // more base64-alphabet characters. It then tries the same regexes on each inline
            // script's text. Last, it takes the first run of 40 or more base64 characters whose
            // atob result contains '@' or ':'. On success it posts "APPKEY:" plus the key;
            // otherwise it posts one line per script found and then APPKEY_NOT_FOUND.
            string extrairScript =
                "(function(){\n" +
                "function log(m){try{window.chrome.webview.postMessage(m);}catch(e){}}\n" +
                "var html=document.documentElement.outerHTML||'';\n" +
                "var key=null;\n" +
                "var patterns=[\n" +
                " /withAppKey\\s*\\(\\s*['\"]([A-Za-z0-9+\\/=]{30,})['\"]\\s*\\)/,\n" +
                " /appKey\\s*['\":=]\\s*['\"]([A-Za-z0-9+\\/=]{30,})['\",\\s}]/,\n" +
                " /['\"]appKey['\"]\\s*:\\s*['\"]([A-Za-z0-9+\\/=]{30,})['\"],?/,\n" +
                " /data-app-key\\s*=\\s*['\"]([A-Za-z0-9+\\/=]{30,})['\" ]/\n" +
                "];\n" +
                "for(var i=0;i<patterns.length&&!key;i++){var m=html.match(patterns[i]);if(m)key=m[1];}\n" +
                "\n" +
                // Tentar extrair de scripts inline
                "if(!key){\n" +
                " var scripts=document.querySelectorAll('script');\n" +
                " for(var j=0;j<scripts.length&&!key;j++){\n" +
                "  var t=scripts[j].textContent||'';\n" +
                "  for(var i=0;i<patterns.length&&!key;i++){var m=t.match(patterns[i]);if(m)key=m[1];}\n" +
                " }\n" +
                "}\n" +
                "\n" +
                // Tentar extrair de trechos em base64 da página
                "if(!key){\n" +
                " var b64s=html.match(/[A-Za-z0-9+\\/]{40,}={0,2}/g);\n" +
                " if(b64s){\n" +
                "  for(var k=0;k<b64s.length&&!key;k++){\n" +
                "   try{var d=atob(b64s[k]);if(d.indexOf('@')>-1||d.indexOf(':')>-1)key=b64s[k];}catch(e){}\n" +
                "  }\n" +
                " }\n" +
                "}\n" +
                "\n" +
                "if(key){\n" +
                " log('APPKEY:'+key);\n" +
                " log('AppKey extraida ('+key.length+' chars)');\n" +
                "}else{\n" +
                " var diag=[];\n" +
                " var scripts=document.querySelectorAll('script');\n" +
                " for(var j=0;j<scripts.length;j++){\n" +
                "  if(scripts[j].src)diag.push('src='+scripts[j].src);\n" +
                "  else if(scripts[j].textContent.length>10)diag.push('inline('+scripts[j].textContent.length+'): '+scripts[j].textContent.substring(0,150).replace(/[\\n\\r]+/g,' '));\n" +
                " }\n" +
                " log('Scripts encontrados: '+diag.length);\n" +
                " for(var d=0;d<diag.length;d++)log('  '+diag[d]);\n" +
                " log('APPKEY_NOT_FOUND');\n" +
                "}\n" +
                "})()";

            lblStatus.Text = "Extraindo AppKey da página...";

            // Usar evento para capturar o resultado
            string appKeyExtraida = null;
            // This temporary handler stores the key in a local variable. Length > 10 requires at
            // least four characters after the seven-character prefix.
            EventHandler<CoreWebView2WebMessageReceivedEventArgs> handler = (s, args) =>
            {
                string msg = args.TryGetWebMessageAsString();
                if (msg != null && msg.StartsWith("APPKEY:") && msg.Length > 10)
                    appKeyExtraida = msg.Substring(7);
            };
            webView.CoreWebView2.WebMessageReceived += handler;

            // The handler is removed after a fixed 500 ms. A key message raised after that is not
            // captured, and the not-found branch runs.
            await webView.CoreWebView2.ExecuteScriptAsync(extrairScript);
            await Task.Delay(500);
            webView.CoreWebView2.WebMessageReceived -= handler;

            if (!string.IsNullOrEmpty(appKeyExtraida))
            {
                await ConstruirWidget(idJs, nomeJs, EscaparJs(appKeyExtraida));
            }
            else
            {
                Log("AppKey não encontrada. Configure BlipAppKey no App.config.");
                lblStatus.Text = "Erro: configure BlipAppKey no App.config";
            }
        }

        /// <summary>
        /// Builds the extras object literal, for example pesCod:'123',pesFantasia:'Loja
        /// X',equCodigo:'',autor:'Suporte'. The injected script wipes the page to show a loading
        /// message and adds CSS that makes the widget fill the window and hides its launcher and
        /// notifications. It then loads the widget script from a CDN; once loaded, it builds the
        /// chat with the key, identity and account, and toggles it open 1.5 s later. Errors come
        /// back as log and STATUS messages.
        /// </summary>
        private async Task ConstruirWidget(string idJs, string nomeJs, string appKeyJs)
        {
            // Monta os extras do account (visível no backoffice)
            string extrasJson =
                "pesCod:'" + EscaparJs(_pesCodigoCliente) + "'," +
                "pesFantasia:'" + EscaparJs(_pesFantasia) + "'," +
                "equCodigo:'" + EscaparJs(_equCodigo) + "'," +
                "autor:'" + EscaparJs(_autor) + "'";

            // Página limpa com o widget carregado do CDN + DEV_AUTH + AppKey extraída
            string webviewScript =
                "(function(){\n" +
                "function log(m){console.log('[CYVIREN] '+m);try{window.chrome.webview.postMessage(m);}catch(e){}}\n" +
                "function status(m){try{window.chrome.webview.postMessage('STATUS:'+m);}catch(e){}}\n" +
                "status('Configurando chat...');\n" +
                "\n" +

                // Página vazia
                "document.open();\n" +
                "document.write('<!DOCTYPE html><html><head></head><body style=\"margin:0;overflow:hidden;background:#1a1a2e\"><div id=\"loading\" style=\"color:#aab;text-align:center;padding-top:35%;font-family:Segoe UI,sans-serif\"><p style=\"font-size:20px\">Conectando ao atendimento...</p><p style=\"font-size:13px;opacity:.6\">Aguarde um momento</p></div></body></html>');\n" +
                "document.close();\n" +
                "\n" +

                // CSS overrides
                "var st=document.createElement('style');\n" +
                "st.textContent='body{margin:0;overflow:hidden;background:#1a1a2e}'\n" +
                "+'#blip-chat-container{position:fixed!important;top:0!important;left:0!important;width:100%!important;height:100%!important}'\n" +
                "+'#blip-chat-open-iframe{display:none!important}'\n" +
                "+'#blip-chat-notifications{display:none!important}'\n" +
                "+'#blip-chat-iframe{position:absolute!important;top:0!important;left:0!important;width:100%!important;height:100%!important;max-width:none!important;max-height:none!important;border-radius:0!important;margin:0!important;box-shadow:none!important;transform:none!important}'\n" +
                "+'#blip-chat-iframe iframe{width:100%!important;height:100%!important;border:none!important}';\n" +
                "document.head.appendChild(st);\n" +
                "\n" +

                // Carregar widget do CDN
                "var sc=document.createElement('script');\n" +
                "sc.src='https://unpkg.com/blip-chat-widget';\n" +
                "sc.onload=function(){\n" +
                " log('Widget JS carregado do CDN');\n" +
                " try{\n" +
                "  var chat=new BlipChat()\n" +
                "   .withAppKey('" + appKeyJs + "')\n" +
                "   .withAuth({authType:BlipChat.DEV_AUTH,userIdentity:'" + idJs + "',userPassword:'USER_PASSWORD_PLACEHOLDER'})\n" +
                "   .withAccount({fullName:'" + nomeJs + "',extras:{" + extrasJson + "}})\n" +
                "   .withCustomCommonUrl('https://atendimento.chat.example/')\n" +
                "   .withoutHistory();\n" +
                "  chat.build();\n" +
                "  log('Widget construido com DEV_AUTH, identidade: " + idJs + "');\n" +
                "  log('Extras: pesCod=' + (chat.account && chat.account.extras ? chat.account.extras.pesCod : '?'));\n" +
                "  status('Abrindo chat...');\n" +
                "  setTimeout(function(){\n" +
                "   try{\n" +
                "    chat.toogleChat();\n" +
                "    var ld=document.getElementById('loading');\n" +
                "    if(ld)ld.style.display='none';\n" +
                "    log('Chat aberto com sucesso');\n" +
                "    status('Chat pronto. Descreva sua necessidade ao atendente.');\n" +
                "   }catch(e){log('Erro ao abrir: '+e.message);}\n" +
                "  },1500);\n" +
                " }catch(e){log('Erro ao construir widget: '+e.message);status('Erro: '+e.message);}\n" +
                "};\n" +
                "sc.onerror=function(){log('Falha ao carregar widget do CDN');status('Erro ao carregar widget');};\n" +
                "document.body.appendChild(sc);\n" +
                "})()";

            lblStatus.Text = "Construindo widget com DEV_AUTH...";
            // Returns once the script has run, while the widget keeps loading inside the page. Its
            // progress reaches the status bar only through STATUS messages.
            await webView.CoreWebView2.ExecuteScriptAsync(webviewScript);
        }

        private void btnFechar_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Empty text is dropped. Messages are forwarded only when the owner is an FRM_Principal,
        /// so a form shown without that owner logs nothing.
        /// </summary>
        private void Log(string texto)
        {
            if (string.IsNullOrEmpty(texto)) return;
            FRM_Principal frmPrincipal = Owner as FRM_Principal;
            if (frmPrincipal != null)
                frmPrincipal.AppendLog("[BlipChat] " + texto);
        }

        /// <summary>
        /// Lowercases the trimmed name and keeps only ASCII a–z, digits, '.', '-' and '_'. Spaces
        /// become '-', and every other character is dropped, accented letters included. For
        /// example, "Suporte Técnico" gives "suporte-tcnico", and a name with no kept characters
        /// gives "anonimo".
        /// </summary>
        private static string NormalizarIdentidade(string nome)
        {
            if (string.IsNullOrWhiteSpace(nome)) return "anonimo";
            var sb = new System.Text.StringBuilder();
            string s = nome.Trim().ToLowerInvariant();
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if ((c >= 'a' && c <= 'z') || (c >= '0' && c <= '9')
                    || c == '.' || c == '-' || c == '_')
                {
                    sb.Append(c);
                }
                else if (c == ' ')
                {
                    sb.Append('-');
                }
            }
            string result = sb.ToString();
            return string.IsNullOrEmpty(result) ? "anonimo" : result;
        }

        private static string EscaparJs(string valor)
        {
            if (valor == null) return "";
            return valor.Replace("\\", "\\\\").Replace("'", "\\'")
                        .Replace("\r", "").Replace("\n", "\\n")
                        .Replace("<", "\\u003c");
        }

        /// <summary>
        /// Le uma chave de &lt;appSettings&gt; do App.config no formato
        /// &lt;add key="X" value="Y"/&gt;. Retorna null se o arquivo nao
        /// existir, se o XML estiver malformado ou se a chave nao estiver presente.
        /// </summary>
        private static string LerChaveAppConfig(string caminhoAppConfig, string nomeChave)
        {
            if (string.IsNullOrWhiteSpace(caminhoAppConfig)) return null;
            if (!File.Exists(caminhoAppConfig)) return null;

            try
            {
                var doc = new System.Xml.XmlDocument();
                doc.Load(caminhoAppConfig);

                // Scans every appSettings element anywhere in the document. Within each one, only
                // element children that have a key attribute are considered.
                var secoes = doc.GetElementsByTagName("appSettings");
                for (int i = 0; i < secoes.Count; i++)
                {
                    var no = secoes[i];
                    foreach (System.Xml.XmlNode filho in no.ChildNodes)
                    {
                        if (filho.NodeType != System.Xml.XmlNodeType.Element) continue;
                        if (filho.Attributes == null) continue;
                        var kAttr = filho.Attributes["key"];
                        if (kAttr == null) continue;
                        // Keys match case-insensitively and the first match wins. A matching entry
                        // with no value attribute returns null instead of continuing the search.
                        if (string.Equals(kAttr.Value, nomeChave, StringComparison.OrdinalIgnoreCase))
                        {
                            var vAttr = filho.Attributes["value"];
                            return vAttr != null ? vAttr.Value : null;
                        }
                    }
                }
            }
            catch
            {
                // App.config malformado ou bloqueado: ignora e segue sem a chave.
                return null;
            }
            return null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// WebForms docks controls from the last added to the first. Adding webView first therefore
        /// lets the header and status bar take the top and bottom before webView fills the rest.
        /// The Load handler that starts the chat is also wired up here.
        /// </summary>
        private void InitializeComponent()
        {
            pHeader = new Panel();
            lblTitulo = new Label();
            lblContexto = new Label();
            btnFechar = new Button();
            webView = new Microsoft.Web.WebView2.WinForms.WebView2();
            lblStatus = new Label();
            pHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)webView).BeginInit();
            this.SuspendLayout();

            pHeader.BackColor = Color.FromArgb(38, 38, 56);
            pHeader.Dock = DockStyle.Top;
            pHeader.Height = 60;
            pHeader.Controls.Add(lblTitulo);
            pHeader.Controls.Add(lblContexto);
            pHeader.Controls.Add(btnFechar);

            lblTitulo.AutoSize = true;
            lblTitulo.Font = new Font("Segoe UI", 12f, FontStyle.Bold);
            lblTitulo.ForeColor = Color.White;
            lblTitulo.Location = new Point(16, 8);
            lblTitulo.Text = "Atendimento CYVIREN Brasil";

            lblContexto.AutoSize = false;
            lblContexto.Font = new Font("Segoe UI", 8.5f);
            lblContexto.ForeColor = Color.FromArgb(180, 180, 200);
            lblContexto.Location = new Point(16, 34);
            lblContexto.Size = new Size(720, 18);
            lblContexto.Text = "";

            btnFechar.FlatStyle = FlatStyle.Flat;
            btnFechar.FlatAppearance.BorderSize = 0;
            btnFechar.BackColor = Color.FromArgb(192, 60, 60);
            btnFechar.ForeColor = Color.White;
            btnFechar.Font = new Font("Segoe UI", 9f, FontStyle.Bold);
            btnFechar.Location = new Point(746, 14);
            btnFechar.Size = new Size(36, 32);
            btnFechar.Text = "X";
            btnFechar.Cursor = Cursors.Hand;
            btnFechar.UseVisualStyleBackColor = false;
            btnFechar.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnFechar.Click += btnFechar_Click;

            lblStatus.Dock = DockStyle.Bottom;
            lblStatus.Height = 22;
            lblStatus.BackColor = Color.FromArgb(50, 50, 70);
            lblStatus.ForeColor = Color.FromArgb(180, 180, 200);
            lblStatus.Font = new Font("Segoe UI", 8.5f);
            lblStatus.Padding = new Padding(10, 4, 0, 0);
            lblStatus.Text = "Carregando chat...";

            webView.Dock = DockStyle.Fill;
            webView.Name = "webView";

            this.AutoScaleDimensions = new SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(800, 620);
            this.Controls.Add(webView);
            this.Controls.Add(lblStatus);
            this.Controls.Add(pHeader);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Atendimento CYVIREN Brasil";
            this.Load += FRM_AbrirChamadoBlip_Load;
            pHeader.ResumeLayout(false);
            pHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)webView).EndInit();
            this.ResumeLayout(false);
        }
    }
}
