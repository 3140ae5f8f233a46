// STAND-IN for the Microsoft.Web.WebView2 package (the Edge WebView2 control). The real control
// needs the Edge WebView2 Runtime, a Windows-only renderer that these machines can't have. This
// holds only the members that FRM_AbrirChamadoBlip calls, so that its code runs to the end: a
// navigation completes, scripts are taken and recorded in ExecutedScripts, and no page is drawn.
// A web message is raised only when a caller raises one.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Microsoft.Web.WebView2.Core
{
    public enum CoreWebView2TrackingPreventionLevel { None, Basic, Balanced, Strict }

    public enum CoreWebView2WebErrorStatus { Unknown }

    public class CoreWebView2Environment
    {
        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder = null, string userDataFolder = null, object options = null)
        {
            return Task.FromResult(new CoreWebView2Environment());
        }
    }

    public class CoreWebView2Profile
    {
        public CoreWebView2TrackingPreventionLevel PreferredTrackingPreventionLevel { get; set; }
    }

    public class CoreWebView2WebMessageReceivedEventArgs : EventArgs
    {
        private readonly string mensagem;

        public CoreWebView2WebMessageReceivedEventArgs(string mensagem)
        {
            this.mensagem = mensagem;
        }

        public string TryGetWebMessageAsString()
        {
            return mensagem;
        }
    }

    public class CoreWebView2NavigationCompletedEventArgs : EventArgs
    {
        public bool IsSuccess { get; internal set; }
        public CoreWebView2WebErrorStatus WebErrorStatus { get; internal set; }
    }

    public class CoreWebView2
    {
        private readonly SynchronizationContext contexto = SynchronizationContext.Current;

        public CoreWebView2Profile Profile { get; } = new CoreWebView2Profile();
        public List<string> ExecutedScripts { get; } = new List<string>();

        public event EventHandler<CoreWebView2WebMessageReceivedEventArgs> WebMessageReceived;
        public event EventHandler<CoreWebView2NavigationCompletedEventArgs> NavigationCompleted;

        public Task<string> CallDevToolsProtocolMethodAsync(string methodName, string parametersAsJson)
        {
            return Task.FromResult("{}");
        }

        /// <summary>No page is fetched: the navigation completes, as the real control does, after this call returns.</summary>
        public void Navigate(string uri)
        {
            SendOrPostCallback conclui = _ => NavigationCompleted?.Invoke(this, new CoreWebView2NavigationCompletedEventArgs { IsSuccess = true });
            if (contexto != null)
                contexto.Post(conclui, null);
            else
                ThreadPool.QueueUserWorkItem(s => conclui(s));
        }

        /// <summary>The script is recorded, not run; its result is JSON null.</summary>
        public Task<string> ExecuteScriptAsync(string javaScript)
        {
            ExecutedScripts.Add(javaScript);
            return Task.FromResult("null");
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    using Microsoft.Web.WebView2.Core;

    public class WebView2 : Control, ISupportInitialize
    {
        public CoreWebView2 CoreWebView2 { get; private set; }

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            if (CoreWebView2 == null)
                CoreWebView2 = new CoreWebView2();
            return Task.CompletedTask;
        }

        public void BeginInit() { }

        public void EndInit() { }
    }
}
