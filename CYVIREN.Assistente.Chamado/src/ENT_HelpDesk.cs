/*
 * Holds one help-desk ticket as a bindable object: plain fields for client, subject, contact,
 * category, status, dates, GUT grades and an SLA span, plus read-only properties that work out
 * durations, a priority number, a text history and display strings from them. The derived getters
 * recompute on every read and store nothing the rest of the class relies on, so their output
 * follows whatever pStatus, pDataCriacao, pData and pDataServidor hold at that moment. Three
 * display properties turn a TimeSpan into Portuguese text of days, hours and minutes by the same
 * steps. Editor validation comes through IDXDataErrorInfo, which flags required text fields left
 * null.
 */
using System;
using CYVIREN.FrameWork.Biblioteca.Interfaces;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Templates;
using static CYVIREN.FrameWork.Biblioteca.Atributos.Atributos;
using static CYVIREN.FrameWork.Biblioteca.Templates.Templates;
using System.ComponentModel;
using DevExpress.XtraEditors.DXErrorProvider;

namespace CYVIREN.Assistente.Chamado
{
    public class ENT_HelpDesk : IObjeto, IDXDataErrorInfo
    {
        private Nullable<int> aId;
        private Nullable<int> aIdCliente;
        private String aCliente;
        private String aAssunto;
        private String aContato;
        private String aTelefone;
        private String aEmail;
        private int aIdCategoria;
        private String aCategoria;
        private Status aStatus;
        /// <summary>
        /// Backs both pData and pDataUltimaInteracao, so setting either property changes the value
        /// the other returns and the end point pTempoVida uses for closed tickets.
        /// </summary>
        private DateTime aData;
        private DateTime aDataCriacao;
        /// <summary>
        /// Written only by the pTempoVida getter as a cache of its last result; there is no setter,
        /// so the value is never read back on its own.
        /// </summary>
        private TimeSpan aTempoVida;
        /// <summary>
        /// Declared as IBindingList but lazily filled with a BindingList&lt;ENT_Chamado&gt;;
        /// pHistorico casts each item to ENT_Chamado, so a list assigned through the setter must
        /// hold only that type or the foreach throws InvalidCastException.
        /// </summary>
        private IBindingList aListaChamados;
        private BindingList<ENT_Chamado_GrupoProblema> aListaGrupoProblema;
        private BindingList<ENT_Chamado_SubGrupoProblema> aListaSubGrupoProblema;
        private Nullable<DateTime> aDataInicioAtendimento;
        private Nullable<GUT_Gravidade> aCha_NotaGravidade;
        private Nullable<GUT_Urgencia> aCha_NotaUrgencia;
        private Nullable<GUT_Tendencia> aCha_NotaTendencia;
        /// <summary>
        /// Stored as a TimeSpan despite its name, so it can hold days and hours as well as minutes;
        /// read and written through pTxP_PrazoInicioAtendimentoSLA.
        /// </summary>
        private TimeSpan aTxP_PrazoAtendimentoEmMinutos;
        /// <summary>
        /// Serves as the "now" that open tickets are measured against in pTempoVida; it is not
        /// taken from the local clock.
        /// </summary>
        private DateTime aDataServidor;

        /// <summary>
        /// Only the two problem lists are created here, so their getters return non-null until a
        /// caller assigns null; the ticket list is created on first read instead.
        /// </summary>
        public ENT_HelpDesk()
        {
            aListaGrupoProblema = new BindingList<ENT_Chamado_GrupoProblema>();
            aListaSubGrupoProblema = new BindingList<ENT_Chamado_SubGrupoProblema>();
        }

        [TemplatesdasPropriedades(ReadOnly=true, TipoTemplate=TiposTemplate.ApenasGrid)]
        public virtual DateTime pData
        {
            get
            {
                return aData;
            }

            set
            {
                aData = value;
            }
        }

        [AtributosdasPropriedades(NomePropriedade = "pId", Campo = "Id", Tamanho = 90, Titulo = "Número Chamado",
    Visivel = true, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.Inteiro)]
        public virtual Nullable<int> pId
        {
            get
            {
                return aId;
            }

            set
            {
                aId = value;
            }
        }

        public virtual Nullable<int> pIdCliente
        {
            get
            {
                return aIdCliente;
            }

            set
            {
                aIdCliente = value;
            }
        }

        public virtual String pCliente
        {
            get
            {
                return aCliente;
            }

            set
            {
                aCliente = value;
            }
        }        
        
        [AtributosdasPropriedades(NomePropriedade = "pAssunto", Campo = "Assunto", Tamanho = 160, Titulo = "Assunto",
    Visivel = true, OrdemVisualizacao = 2, TipoCampo = TiposdeCampos.Texto), TemplatesdasPropriedades(TipoTemplate = TiposTemplate.ApenasGrid, ReadOnly=true)]
        public virtual String pAssunto
        {
            get
            {
                return aAssunto;
            }

            set
            {
                aAssunto = value;
            }
        }

        [AtributosdasPropriedades(NomePropriedade = "pContato", Campo = "Contato", Tamanho = 100, Titulo = "Contato",
    Visivel = true, OrdemVisualizacao = 3, TipoCampo = TiposdeCampos.Texto)]
        public virtual String pContato
        {
            get
            {
                return aContato;
            }

            set
            {
                aContato = value;
            }
        }

        public virtual String pTelefone
        {
            get
            {
                return aTelefone;
            }

            set
            {
                aTelefone = value;
            }
        }

        [AtributosdasPropriedades(NomePropriedade = "pEmail", Campo = "Email", Tamanho = 200, Titulo = "E-mail",
    Visivel = false, OrdemVisualizacao = 4, TipoCampo = TiposdeCampos.Texto), TemplatesdasPropriedades(TipoTemplate = TiposTemplate.ApenasGrid, ReadOnly=true)]
        public virtual String pEmail
        {
            get
            {
                return aEmail;
            }

            set
            {
                aEmail = value;
            }
        }

        public virtual int pIdCategoria
        {
            get
            {
                return aIdCategoria;
            }

            set
            {
                aIdCategoria = value;
            }
        }

        [AtributosdasPropriedades(NomePropriedade = "pCategoria", Campo = "Categoria", Tamanho = 80, Titulo = "Categoria",
    Visivel = true, OrdemVisualizacao = 6, TipoCampo = TiposdeCampos.Texto), TemplatesdasPropriedades(TipoTemplate = TiposTemplate.ApenasGrid, ReadOnly=true)]
        public virtual String pCategoria
        {
            get
            {
                return aCategoria;
            }

            set
            {
                aCategoria = value;
            }
        }

        [AtributosdasPropriedades(NomePropriedade = "pStatus", Campo = "Status", Tamanho = 100, Titulo = "Status",
    Visivel = true, OrdemVisualizacao = 7, TipoCampo = TiposdeCampos.Lista, NAOPermitePesquisaeOrdenacao=true), TemplatesdasPropriedades(TipoTemplate = TiposTemplate.ApenasGrid, ReadOnly=true)]
        public virtual Status pStatus
        {
            get
            {
                return aStatus;
            }

            set
            {
                aStatus = value;
            }
        }

        [AtributosdasPropriedades(NomePropriedade = "pDataCriacao", Campo = "DataCriacao", Tamanho = 200,
    Titulo = "Data Abertura", Visivel = true, OrdemVisualizacao = 8, TipoCampo = TiposdeCampos.DataHora, NAOPermitePesquisaeOrdenacao = true)]
    [TemplatesdasPropriedades(TiposTemplate.ApenasGrid,true)]
        public virtual DateTime pDataCriacao
        {
            get
            {
                return aDataCriacao;
            }

            set
            {
                aDataCriacao = value;
            }
        }

        /// <summary>
        /// Not virtual, unlike most properties here; must be set before pTempoVida is read on an
        /// open ticket, or the default DateTime gives a negative span.
        /// </summary>
        public DateTime pDataServidor
        {
            get
            {
                return aDataServidor;
            }

            set
            {
                aDataServidor = value;
            }
        }

        /// <summary>
        /// Reads and writes the same field as pData, so this is just a second grid column over the
        /// last-interaction date.
        /// </summary>
        [AtributosdasPropriedades(NomePropriedade = "pDataUltimaInteracao", Campo = "Data", Tamanho = 200,
    Titulo = "Data Última Interação", Visivel = true, OrdemVisualizacao = 9, TipoCampo = TiposdeCampos.Data, NAOPermitePesquisaeOrdenacao = true)]
    [TemplatesdasPropriedades(TiposTemplate.ApenasGrid,true)]
        public virtual DateTime pDataUltimaInteracao
        {
            get
            {
                return aData;
            }

            set
            {
                aData = value;
            }
        }
        [TemplatesdasPropriedades(TiposTemplate.ApenasGrid, true)]
        public virtual Nullable<DateTime> pDataInicioAtendimento
        {
            get
            {
                return aDataInicioAtendimento;
            }

            set
            {
                aDataInicioAtendimento = value;
            }
        }

        /// <summary>
        /// Ticket age: for a FECHADO ticket it runs from creation to pData, otherwise from creation
        /// to pDataServidor. Example: created 08:00, status open, server time 10:30 gives 2:30:00.
        /// </summary>
        public virtual TimeSpan pTempoVida
        {
            get
            {
                aTempoVida = pStatus == Status.FECHADO ? pData - pDataCriacao : pDataServidor - pDataCriacao;
                return aTempoVida;
            }
        }
         
        [TemplatesdasPropriedades(TiposTemplate.ApenasGrid,true, PermiteFiltro=false)]
        [AtributosdasPropriedades(NomePropriedade = "pTempoVidaExibir", Campo = "TempoVida", Tamanho = 200,
    Titulo = "Tempo de Vida", Visivel = true, OrdemVisualizacao = 10, TipoCampo = TiposdeCampos.Texto, NAOPermitePesquisaeOrdenacao = true)]
        public virtual string pTempoVidaExibir
        {
            get
            {
                string retorno = "";
                double? dias = null;
                // Only positive Days, Hours and Minutes parts are kept; seconds are dropped, and a
                // negative span yields no parts at all because every component is then zero or
                // below.
                if (pTempoVida.Days > 0)
                    dias = pTempoVida.Days;

                double? horas = null;
                if (pTempoVida.Hours > 0)
                    horas = pTempoVida.Hours;

                double? minutos = null;
                if (pTempoVida.Minutes > 0)
                    minutos = pTempoVida.Minutes;

                // Singular is used only for exactly 1. Example: 1 day 2 hours 0 minutes builds "1
                // dia 2 horas " and the trim below returns "1 dia 2 horas".
                if (dias != null)
                    retorno = dias + ((double)dias > 1 ? " dias " : " dia ");

                if (horas != null)
                    retorno += horas + ((double)horas > 1 ? " horas " : " hora ");

                if (minutos != null)
                    retorno += minutos + ((double)minutos > 1 ? " minutos" : " minuto");

                // Reached when no whole minute has passed or the span is negative, e.g. 45 seconds
                // shows "Agora".
                if (retorno == "")
                    retorno = "Agora";

                // The day and hour words carry a trailing space for the next part; trimming
                // removes it when that part is the last one.
                return retorno.TrimStart().TrimEnd();
            }            
        }

        /// <summary>
        /// Time from creation to the first attendance; zero when no start date is set, and also
        /// zero when the start is earlier than the creation date.
        /// </summary>
        public virtual TimeSpan pTempoInicioAtendimento
        {
            get
            {
                TimeSpan tempo = new TimeSpan(0,0,0);
                if (pDataInicioAtendimento.HasValue)
                {
                    if (pDataInicioAtendimento.Value < pDataCriacao)
                        tempo = pDataCriacao - pDataCriacao;
                    else
                        tempo = pDataInicioAtendimento.Value - pDataCriacao;
                }
                return tempo;
            }
        }

        [AtributosdasPropriedades(NomePropriedade = "pTempoInicioAtendimentoExibir", Campo = "TempoInicioAtendimentoExibir", Tamanho = 200,
    Titulo = "Inicio Atendimento", Visivel = true, OrdemVisualizacao = 11, TipoCampo = TiposdeCampos.Texto, NAOPermitePesquisaeOrdenacao = true)]
        [TemplatesdasPropriedades(TiposTemplate.ApenasGrid,true, PermiteFiltro=false)]
        public virtual string pTempoInicioAtendimentoExibir
        {
            get
            {
                string retorno = "";
                double? dias = null;
                if (pTempoInicioAtendimento.Days > 0)
                    dias = pTempoInicioAtendimento.Days;

                double? horas = null;
                if (pTempoInicioAtendimento.Hours > 0)
                    horas = pTempoInicioAtendimento.Hours;

                double? minutos = null;
                if (pTempoInicioAtendimento.Minutes > 0)
                    minutos = pTempoInicioAtendimento.Minutes;

                if (dias != null)
                    retorno = dias + ((double)dias > 1 ? " dias " : " dia ");

                if (horas != null)
                    retorno += horas + ((double)horas > 1 ? " horas " : " hora ");

                if (minutos != null)
                    retorno += minutos + ((double)minutos > 1 ? " minutos" : " minuto");

                // A span with no whole minute but some seconds shows "Imediato"; a zero span,
                // which covers both an unset start and an early start, shows "Em analise" instead.
                if (pTempoInicioAtendimento.TotalSeconds > 0)
                {
                    if (retorno == "")
                        retorno = "Imediato";
                }
                else
                    retorno = "Em analise";

                return retorno.TrimStart().TrimEnd();
            }
        }

        /// <summary>
        /// Creates the list on first read so pHistorico and callers never see null unless the
        /// setter assigns it.
        /// </summary>
        public IBindingList pListaChamados
        {
            get
            {
                if (aListaChamados == null)
                    aListaChamados = new BindingList<ENT_Chamado>();

                return aListaChamados;
            }

            set
            {
                aListaChamados = value;
            }
        }

        [AtributosdasPropriedades(NomePropriedade = "pHistorico", Campo = "Historico", Tamanho = 100,
    Titulo = "Histórico", Visivel = false, OrdemVisualizacao = 8, TipoCampo = TiposdeCampos.Texto, NuncaMostrar = true
    , NAOPermitePesquisaeOrdenacao = true), TemplatesdasPropriedades(TipoTemplate = TiposTemplate.ApenasGrid, ReadOnly=true)]
        public String pHistorico
        {
            get
            {
                String retorno = String.Empty;
                foreach (ENT_Chamado cha in pListaChamados)
                {
                    string linha1 = cha.pAutor + " escreveu na data: " + cha.pData + "\r\n";
                    retorno = retorno + linha1 + cha.pComentario + "\r\n-------------------------------------------\r\n";                    
                }

                return retorno;
            }
        }

        public virtual BindingList<ENT_Chamado_GrupoProblema> pListaGrupoProblema
        {
            get
            {
                return aListaGrupoProblema;
            }

            set
            {
                aListaGrupoProblema = value;
            }
        }

        public virtual BindingList<ENT_Chamado_SubGrupoProblema> pListaSubGrupoProblema
        {
            get
            {
                return aListaSubGrupoProblema;
            }

            set
            {
                aListaSubGrupoProblema = value;
            }
        }

        [AtributosdasPropriedades(NomePropriedade = "pCha_NotaGravidade", Campo = "Cha_NotaGravidade", Tamanho = 50,
       Titulo = "Gravidade", Visivel = false, OrdemVisualizacao = 17, TipoCampo = TiposdeCampos.ListaComboBox, NAOPermitePesquisaeOrdenacao = true), 
                TemplatesdasPropriedades(TipoTemplate = TiposTemplate.ApenasGrid, ReadOnly = true)]
        public virtual Nullable<GUT_Gravidade> pCha_NotaGravidade
        {
            get
            {
                return aCha_NotaGravidade;
            }

            set
            {
                aCha_NotaGravidade = value;
            }
        }

        [AtributosdasPropriedades(NomePropriedade = "pCha_NotaUrgencia", Campo = "Cha_NotaUrgencia", Tamanho = 50,
      Titulo = "Urgência", Visivel = false, OrdemVisualizacao = 18, TipoCampo = TiposdeCampos.ListaComboBox, NAOPermitePesquisaeOrdenacao = true),
                TemplatesdasPropriedades(TipoTemplate = TiposTemplate.ApenasGrid, ReadOnly = true)]
        public virtual Nullable<GUT_Urgencia> pCha_NotaUrgencia
        {
            get
            {
                return aCha_NotaUrgencia;
            }

            set
            {
                aCha_NotaUrgencia = value;
            }
        }

        [AtributosdasPropriedades(NomePropriedade = "pCha_NotaTendencia", Campo = "Cha_NotaTendencia", Tamanho = 50,
     Titulo = "Tendência", Visivel = false, OrdemVisualizacao = 19, TipoCampo = TiposdeCampos.ListaComboBox, NAOPermitePesquisaeOrdenacao = true),
                TemplatesdasPropriedades(TipoTemplate = TiposTemplate.ApenasGrid, ReadOnly = true)]
        public virtual Nullable<GUT_Tendencia> pCha_NotaTendencia
        {
            get
            {
                return aCha_NotaTendencia;
            }

            set
            {
                aCha_NotaTendencia = value;
            }
        }

        /// <summary>
        /// Priority from the three GUT grades: each non-null grade adds its enum's integer value,
        /// missing grades add nothing, and the sum is subtracted from 16. Example: grades whose
        /// values are 3, 4 and 5 sum to 12 and give 4. Null only when all three grades are null.
        /// </summary>
        [AtributosdasPropriedades(NomePropriedade = "pCha_NotaGUT", Campo = "Cha_NotaGUT", Tamanho = 50,
     Titulo = "Prioridade", Visivel = true, OrdemVisualizacao = 20, TipoCampo = TiposdeCampos.Inteiro, NAOPermitePesquisaeOrdenacao = true),
                TemplatesdasPropriedades(TipoTemplate = TiposTemplate.ApenasGrid, ReadOnly = true)]
        public virtual Nullable<int> pCha_NotaGUT
        {
            get
            {
                bool contemNota = false;
                int somaNota = 0;
                if (pCha_NotaGravidade != null)
                {
                    contemNota = true;
                    somaNota += (int)pCha_NotaGravidade;
                }

                if (pCha_NotaUrgencia != null)
                {
                    contemNota = true;
                    somaNota += (int)pCha_NotaUrgencia;
                }

                if (pCha_NotaTendencia != null)
                {
                    contemNota = true;
                    somaNota += (int)pCha_NotaTendencia;
                }

                if (contemNota)
                    return 16 - somaNota;
                else
                    return null;
            }
        }

        /// <summary>
        /// Exposes the SLA deadline span; pTxP_PrazoInicioAtendimentoSLAExibir turns it into text.
        /// </summary>
        public TimeSpan pTxP_PrazoInicioAtendimentoSLA 
        {
            get
            {
                return aTxP_PrazoAtendimentoEmMinutos;
            }

            set
            {
                aTxP_PrazoAtendimentoEmMinutos = value;
            }
        }

        [TemplatesdasPropriedades(ReadOnly = true, TipoTemplate = TiposTemplate.ApenasGrid, PermiteFiltro=false)]
        [AtributosdasPropriedades(NomePropriedade = "pTxP_PrazoInicioAtendimentoSLAExibir", Campo = "TxP_PrazoInicioAtendimentoSLAExibir", Tamanho = 60,
     Titulo = "SLA", Visivel = true, OrdemVisualizacao = 22, TipoCampo = TiposdeCampos.Texto, NAOPermitePesquisaeOrdenacao=true)]
        public virtual string pTxP_PrazoInicioAtendimentoSLAExibir
        {
            get
            {
                string retorno = "";
                double? dias = null;
                if (pTxP_PrazoInicioAtendimentoSLA.Days > 0)
                    dias = pTxP_PrazoInicioAtendimentoSLA.Days;

                double? horas = null;
                if (pTxP_PrazoInicioAtendimentoSLA.Hours > 0)
                    horas = pTxP_PrazoInicioAtendimentoSLA.Hours;

                double? minutos = null;
                if (pTxP_PrazoInicioAtendimentoSLA.Minutes > 0)
                    minutos = pTxP_PrazoInicioAtendimentoSLA.Minutes;

                if (dias != null)
                    retorno = dias + ((double)dias > 1 ? " dias " : " dia ");

                if (horas != null)
                    retorno += horas + ((double)horas > 1 ? " horas " : " hora ");

                if (minutos != null)
                    retorno += minutos + ((double)minutos > 1 ? " minutos" : " minuto");

                // A zero or negative SLA span produces no text, so the message depends on whether
                // the ticket has an id yet: without one it says the value appears on saving, with
                // one it says no deadline is set. The final period of the first message survives
                // the trim.
                if (retorno == "")
                    if (pId == null)
                        retorno = "Exibido ao gravar.";
                    else
                        retorno = "Sem Prazo Definido";

                return retorno.TrimStart().TrimEnd();
            }
        }

        #region Implementation of IDXDataErrorInfo

        public void GetError(ErrorInfo info)
        {
            
        }

        /// <summary>
        /// Called per column by the DevExpress editor; sets ErrorText only when the named property
        /// is null, so an empty string passes. Names not listed here leave info unchanged.
        /// </summary>
        public void GetPropertyError(string propertyName, ErrorInfo info)
        {
            if (propertyName == "pCliente" && this.pCliente == null)
            {
                info.ErrorText = string.Format("Informe um cliente para este chamado", propertyName);
            }
            if (propertyName == "pAssunto" && this.pAssunto == null)
            {
                info.ErrorText = string.Format("Informe o assunto para este chamado", propertyName);
            }
            if (propertyName == "pEmail" && this.pEmail == null)
            {
                info.ErrorText = string.Format("Informe o email para este chamado", propertyName);
            }
            if (propertyName == "pCategoria" && this.pCategoria == null)
            {
                info.ErrorText = string.Format("Informe a categoria para este chamado", propertyName);
            }
            if (propertyName == "pContato" && this.pContato == null)
            {
                info.ErrorText = string.Format("Informe o nome de contato para este chamado", propertyName);
            }
            if (propertyName == "pTelefone" && this.pTelefone == null)
            {
                info.ErrorText = string.Format("Informe o telefone de contato do cliente para este chamado", propertyName);
            }
        }

        #endregion
    }
}
