/*
 * Carries one row of a chamado summary: a client code and name, a month, a channel, a chamado
 * count and three durations. Each private field is a plain store behind a virtual property, and
 * the class has no logic of its own, so whatever fills it must supply already aggregated values.
 * The attributes on the properties give field names, captions, display order and read-only
 * templates. They also ask for a Sum on the count and an Average on the two mean durations.
 */
using System;
using System.Linq;

namespace CYVIREN.Assistente.Chamado
{
    public class ENT_Chamado_EvolucaoAtendimento_Canal : CYVIREN.FrameWork.Biblioteca.Interfaces.IObjeto
    {
        #region Atributos

        /// <summary>
        /// Not nullable, so an unset client code reads as 0; its property attribute sets Visivel =
        /// false while still naming field Pes_Codigo.
        /// </summary>
        private int aPes_CodigoCliente;
        private string aPes_FantasiaCliente;
        /// <summary>
        /// The month is held as text rather than as a date, matching the String field type declared
        /// on pMes.
        /// </summary>
        private string aMes;
        private string aCanal;
        private int aTotalChamados;
        /// <summary>
        /// TimeSpan fields default to TimeSpan.Zero, so a row whose times were never set reads as
        /// zero duration rather than null.
        /// </summary>
        private TimeSpan aMediaTempoInicioAtendimento;
        private TimeSpan aMediaTempoAtendimento;
        private TimeSpan aTotalTempoAtendimento;
      

        #endregion

        #region Construtor

        public ENT_Chamado_EvolucaoAtendimento_Canal()
        {
          
        }

        #endregion

        #region Propriedades

        [CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.AtributosdasPropriedades(NomePropriedade = "pPes_CodigoCliente", Campo = "Pes_Codigo", Tamanho = 30, Titulo = "Código Cliente", Visivel = false, OrdemVisualizacao = 1, TipoCampo = CYVIREN.FrameWork.Biblioteca.Atributos.TiposdeCampos.Int)]
        [CYVIREN.FrameWork.Biblioteca.Templates.Templates.TemplatesdasPropriedades(CYVIREN.FrameWork.Biblioteca.Templates.TiposTemplate.SomenteLeitura,  ReadOnly=true)]
        public virtual int pPes_CodigoCliente { get => aPes_CodigoCliente; set => aPes_CodigoCliente = value; }

        [CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.AtributosdasPropriedades(NomePropriedade = "pPes_FantasiaCliente", Campo = "Pes_Fantasia", Tamanho = 300, Titulo = "Cliente", Visivel = true, OrdemVisualizacao = 2, TipoCampo = FrameWork.Biblioteca.Atributos.TiposdeCampos.String)]
        [CYVIREN.FrameWork.Biblioteca.Templates.Templates.TemplatesdasPropriedades(CYVIREN.FrameWork.Biblioteca.Templates.TiposTemplate.SomenteLeitura, ReadOnly = true)]
        public virtual string pPes_FantasiaCliente { get => aPes_FantasiaCliente; set => aPes_FantasiaCliente = value; }

        [CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.AtributosdasPropriedades(NomePropriedade = "pMes", Campo = "Mes", Tamanho = 50, Titulo = "Mes", Visivel = true, OrdemVisualizacao = 3, TipoCampo = CYVIREN.FrameWork.Biblioteca.Atributos.TiposdeCampos.String)]
        [CYVIREN.FrameWork.Biblioteca.Templates.Templates.TemplatesdasPropriedades(CYVIREN.FrameWork.Biblioteca.Templates.TiposTemplate.SomenteLeitura, ReadOnly = true)]
        public virtual string pMes { get => aMes; set => aMes = value; }

        [CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.AtributosdasPropriedades(NomePropriedade = "pCanal", Campo = "Canal", Tamanho = 80, Titulo = "Canal", Visivel = true, OrdemVisualizacao = 4, TipoCampo = FrameWork.Biblioteca.Atributos.TiposdeCampos.String)]
        [CYVIREN.FrameWork.Biblioteca.Templates.Templates.TemplatesdasPropriedades(CYVIREN.FrameWork.Biblioteca.Templates.TiposTemplate.SomenteLeitura, ReadOnly = true)]
        public virtual string pCanal { get => aCanal; set => aCanal = value; }

        /// <summary>
        /// The value is an int, but the attribute declares a String field of size 50. Its template
        /// requests DevExpress SummaryItemType.Sum, which adds the counts across rows.
        /// </summary>
        [CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.AtributosdasPropriedades(NomePropriedade = "pTotalChamados", Campo = "TotalChamados", Tamanho = 50, Titulo = "Total Chamados", Visivel = true, OrdemVisualizacao = 5, TipoCampo = FrameWork.Biblioteca.Atributos.TiposdeCampos.String)]
        [CYVIREN.FrameWork.Biblioteca.Templates.Templates.TemplatesdasPropriedades(CYVIREN.FrameWork.Biblioteca.Templates.TiposTemplate.SomenteLeitura, ReadOnly = true, TipoSumarizacao = DevExpress.Data.SummaryItemType.Sum)]
        public virtual int pTotalChamados { get => aTotalChamados; set => aTotalChamados = value; }

        /// <summary>
        /// Typed as Time, with search, ordering and filtering turned off. Its summary is Average,
        /// which averages the per-row means without weighting them by TotalChamados. For example,
        /// rows of 10 min over 1 chamado and 20 min over 9 give 15 min, not 19 min.
        /// </summary>
        [CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.AtributosdasPropriedades(NomePropriedade = "pMediaTempoInicioAtendimento", Campo = "MediaInicioAtendimento", Tamanho = 50, Titulo = "Média Inicio de Atendimento", Visivel = true, OrdemVisualizacao = 6, TipoCampo = FrameWork.Biblioteca.Atributos.TiposdeCampos.Time, NAOPermitePesquisaeOrdenacao=true)]
        [CYVIREN.FrameWork.Biblioteca.Templates.Templates.TemplatesdasPropriedades(CYVIREN.FrameWork.Biblioteca.Templates.TiposTemplate.Tempo, true, PermiteFiltro =false,TipoSumarizacao = DevExpress.Data.SummaryItemType.Average)]
        public virtual TimeSpan pMediaTempoInicioAtendimento { get => aMediaTempoInicioAtendimento; set => aMediaTempoInicioAtendimento = value; }

        /// <summary>
        /// Uses the same settings as the start-time average, including the positional true in the
        /// template attribute and the unweighted Average summary.
        /// </summary>
        [CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.AtributosdasPropriedades(NomePropriedade = "pMediaTempoAtendimento", Campo = "MediaTempoAtendimento", Tamanho = 50, Titulo = "Média Tempo de Atendimento", Visivel = true, OrdemVisualizacao = 7, TipoCampo = FrameWork.Biblioteca.Atributos.TiposdeCampos.Time, NAOPermitePesquisaeOrdenacao =true)]
        [CYVIREN.FrameWork.Biblioteca.Templates.Templates.TemplatesdasPropriedades(CYVIREN.FrameWork.Biblioteca.Templates.TiposTemplate.Tempo, true,PermiteFiltro = false, TipoSumarizacao = DevExpress.Data.SummaryItemType.Average)]
        public virtual TimeSpan pMediaTempoAtendimento { get => aMediaTempoAtendimento; set => aMediaTempoAtendimento = value; }

        /// <summary>
        /// Unlike every other property here, this one has no attributes, so this class gives it no
        /// field name, caption, template or summary setting.
        /// </summary>
        public virtual TimeSpan pTotalTempoAtendimento { get => aTotalTempoAtendimento; set => aTotalTempoAtendimento = value; }

        #endregion
    }
}
