/*
 * Defines three property attributes that describe how an entity property appears in a grid column,
 * a chart and a form layout, plus extension methods that read them back by property name through
 * reflection. Each reader starts from its own defaults and, if the named property carries its
 * attribute, copies every value from that attribute over those defaults. The readers catch any
 * exception: they clear the shared error text on entry, and on failure they store the message
 * there and return null. Callers should check for null and then read pErro.
 */
#region Namespaces

using System;
using System.Windows.Forms;
using System.Reflection;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraCharts;
using DevExpress.XtraLayout;

using CYVIREN.FrameWork.Biblioteca.Funcoes;

#endregion

namespace CYVIREN.FrameWork.Biblioteca.Templates
{
    public static partial class Templates
    {
        #region Propriedades Privadas

        /// <summary>
        /// Shared by all three readers and by every thread, so it holds only the outcome of the
        /// most recent read.
        /// </summary>
        private static string aErro = "";

        #endregion

        #region Interfaces

        #region Class TemplatesdasPropriedades (Interface)

        /// <summary>
        /// Grid column settings for one property. AttributeUsage leaves AllowMultiple false, so a
        /// property carries at most one of these, and LeTemplate copies each of its values.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        [Serializable()]
        public sealed class TemplatesdasPropriedades : System.Attribute, ITemplatedasPropriedades
        {
            #region Variáveis Privadas

            private TiposTemplate ag;
            private Boolean ah;
            private Boolean ai;
            private DevExpress.XtraGrid.Columns.FixedStyle aj;
            /// <summary>
            /// Defaults to no summary, so constructors that do not take a summary type leave
            /// summarizing off.
            /// </summary>
            private SummaryItemType atiposumarizacao = SummaryItemType.None;

            #endregion

            #region Construtores

            /// <summary>
            /// Every constructor turns filtering on except the one that takes the filter flag as an
            /// argument.
            /// </summary>
            public TemplatesdasPropriedades()
            {
                PermiteFiltro = true;
            }

            public TemplatesdasPropriedades(TiposTemplate aTipoTemplate)
            {
                this.TipoTemplate = aTipoTemplate;
                this.PermiteFiltro = true;
            }

            /// <summary>
            /// The overloads add, in order, read-only, then either the filter flag or the
            /// frozen-column style, then the summary type. Any value not passed keeps its field
            /// default.
            /// </summary>
            public TemplatesdasPropriedades(TiposTemplate aTipoTemplate,
                Boolean aReadOnly)
            {
                this.TipoTemplate = aTipoTemplate;
                this.ReadOnly = aReadOnly;
                this.PermiteFiltro = true;
            }

            public TemplatesdasPropriedades(TiposTemplate aTipoTemplate,
                Boolean aReadOnly,
                Boolean aPermiteFiltro)
            {
                this.TipoTemplate = aTipoTemplate;
                this.ReadOnly = aReadOnly;
                this.PermiteFiltro = aPermiteFiltro;
            }

            public TemplatesdasPropriedades(TiposTemplate aTipoTemplate,
                Boolean aReadOnly,
                DevExpress.XtraGrid.Columns.FixedStyle aTravarColuna)
            {
                this.TipoTemplate = aTipoTemplate;
                this.ReadOnly = aReadOnly;
                this.TravarColuna = aTravarColuna;
                this.PermiteFiltro = true;
            }

            public TemplatesdasPropriedades(TiposTemplate aTipoTemplate,
                Boolean aReadOnly,
                DevExpress.XtraGrid.Columns.FixedStyle aTravarColuna,
                SummaryItemType aTipoSumarizacao)
            {
                this.TipoTemplate = aTipoTemplate;
                this.ReadOnly = aReadOnly;
                this.TravarColuna = aTravarColuna;
                this.TipoSumarizacao = aTipoSumarizacao;
                this.PermiteFiltro = true;
            }

            #endregion

            #region Propriedades

            public TiposTemplate TipoTemplate
            {
                get { return ag; }
                set { ag = value; }
            }

            public Boolean ReadOnly
            {
                get { return ah; }
                set { ah = value; }
            }

            public Boolean PermiteFiltro
            {
                get { return ai; }
                set { ai = value; }
            }

            public DevExpress.XtraGrid.Columns.FixedStyle TravarColuna
            {
                get { return aj; }
                set { aj = value; }
            }

            public DevExpress.Data.SummaryItemType TipoSumarizacao
            {
                get { return atiposumarizacao; }
                set { atiposumarizacao = value; }
            }

            #endregion
        }

        #endregion

        #region Class TemplatesdoGrafico (Interface)

        /// <summary>
        /// Chart settings for one property, read back by LeTemplateGrafico.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        [Serializable()]
        public sealed class TemplatesdoGrafico : System.Attribute, ITemplatedoGrafico
        {
            #region Variáveis Privadas

            private bool ak;
            private NumericFormat al;
            private TipoDadoGrafico am;
            private ScaleType an;
            private bool ao;

            #endregion

            #region Construtores

            /// <summary>
            /// Leaves every value at its type default (false and the enums' default values), not at
            /// LeTemplateGrafico's defaults. Because the reader copies all values, marking a
            /// property with this constructor turns label overlap resolution off.
            /// </summary>
            public TemplatesdoGrafico()
            {
            }

            /// <summary>
            /// ResolveSobrePosicaoLabel stays false and FormatacaoNumerica stays at the enum
            /// default here. Both override the reader's defaults once copied.
            /// </summary>
            public TemplatesdoGrafico(bool aDataMember,
                ScaleType aTipoEscala, TipoDadoGrafico aTipoTemplate)
            {
                this.DataMember = aDataMember;
                this.TipoEscala = aTipoEscala;
                this.TipoTemplate = aTipoTemplate;
            }

            public TemplatesdoGrafico(bool aDataMember,
                ScaleType aTipoEscala, TipoDadoGrafico aTipoTemplate,
                NumericFormat aFormatacaoNumerica, bool aResolveSobrePosicaoLabel)
            {
                this.DataMember = aDataMember;
                this.TipoEscala = aTipoEscala;
                this.TipoTemplate = aTipoTemplate;
                this.FormatacaoNumerica = aFormatacaoNumerica;
                this.ResolveSobrePosicaoLabel = aResolveSobrePosicaoLabel;
            }

            #endregion

            #region Propriedades

            public bool ResolveSobrePosicaoLabel
            {
                get { return ak; }
                set { ak = value; }
            }

            public NumericFormat FormatacaoNumerica
            {
                get { return al; }
                set { al = value; }
            }

            public TipoDadoGrafico TipoTemplate
            {
                get { return am; }
                set { am = value; }
            }

            public ScaleType TipoEscala
            {
                get { return an; }
                set { an = value; }
            }

            public bool DataMember
            {
                get { return ao; }
                set { ao = value; }
            }

            #endregion
        }

        #endregion

        #region Class TemplatesdoLayout (Interface)

        /// <summary>
        /// Form layout settings for one property, read back by LeTemplateLayout.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        [Serializable()]
        public sealed class TemplatesdoLayout : System.Attribute, ITemplatedoLayout
        {
            #region Variáveis Privadas

            private string ap;
            private int aq;
            private HorzAlignment ar;
            private SizeConstraintsType at;
            private int au;
            private int av;

            #endregion

            #region Construtores

            /// <summary>
            /// Leaves width and height at 0, and these replace the reader's 200 by 27 defaults once
            /// copied.
            /// </summary>
            public TemplatesdoLayout()
            {
            }

            /// <summary>
            /// Only this overload sets Agrupamento. Each argument goes straight to its property.
            /// </summary>
            public TemplatesdoLayout(string aAgrupamento, int aSubOrdemVisualizacao,
                HorzAlignment aHAlinhamento, SizeConstraintsType aTipoTamanhoCampo,
                int aLarguraCampo, int aAlturaCampo)
            {
                this.Agrupamento = aAgrupamento;
                this.SubOrdemVisualizacao = aSubOrdemVisualizacao;
                this.HAlinhamento = aHAlinhamento;
                this.TipoTamanhoCampo = aTipoTamanhoCampo;
                this.LarguraCampo = aLarguraCampo;
                this.AlturaCampo = aAlturaCampo;
            }

            /// <summary>
            /// Leaves Agrupamento null, as the four-argument overload also does. That overload
            /// additionally leaves SubOrdemVisualizacao at 0.
            /// </summary>
            public TemplatesdoLayout(int aSubOrdemVisualizacao, HorzAlignment aHAlinhamento,
                SizeConstraintsType aTipoTamanhoCampo, int aLarguraCampo, int aAlturaCampo)
            {
                this.SubOrdemVisualizacao = aSubOrdemVisualizacao;
                this.HAlinhamento = aHAlinhamento;
                this.TipoTamanhoCampo = aTipoTamanhoCampo;
                this.LarguraCampo = aLarguraCampo;
                this.AlturaCampo = aAlturaCampo;
            }
            public TemplatesdoLayout( HorzAlignment aHAlinhamento,
                SizeConstraintsType aTipoTamanhoCampo, int aLarguraCampo, int aAlturaCampo)
            {
                this.HAlinhamento = aHAlinhamento;
                this.TipoTamanhoCampo = aTipoTamanhoCampo;
                this.LarguraCampo = aLarguraCampo;
                this.AlturaCampo = aAlturaCampo;
            }

            #endregion

            #region Propriedades

            public string Agrupamento
            {
                get { return ap; }
                set { ap = value; }
            }

            public int SubOrdemVisualizacao
            {
                get { return aq; }
                set { aq = value; }
            }

            public HorzAlignment HAlinhamento
            {
                get { return ar; }
                set { ar = value; }
            }

            public SizeConstraintsType TipoTamanhoCampo
            {
                get { return at; }
                set { at = value; }
            }

            public int LarguraCampo
            {
                get { return au; }
                set { au = value; }
            }

            public int AlturaCampo
            {
                get { return av; }
                set { av = value; }
            }
            #endregion
        }

        #endregion

        #endregion

        /// <summary>
        /// Empty after a successful read; otherwise the message of the exception that made the last
        /// reader return null.
        /// </summary>
        public static string pErro
        {
            get { return aErro; }
        }

        /// <summary>
        /// Defaults are template Nenhum, not read-only, filterable, the enum default for
        /// TravarColuna and no summary. An unknown property name makes GetProperty return null and
        /// the next call throw, which ends in a null result with the message in pErro. A null
        /// entity ends the same way.
        /// </summary>
        public static TemplatesdasPropriedades LeTemplate(this object Entidade, string NomedaPropriedade)
        {
            try
            {
                aErro = "";
                // The result is a separate object from the attributes read, so callers may change
                // it freely.
                TemplatesdasPropriedades ltemplate = new TemplatesdasPropriedades();

                ltemplate.TipoTemplate = TiposTemplate.Nenhum;
                ltemplate.ReadOnly = false;
                ltemplate.PermiteFiltro = true;

                PropertyInfo pi = Entidade.GetType().GetProperty(NomedaPropriedade);
                // inherit is false, so attributes on an overridden base property are not seen. The
                // loop runs at most once because the attribute cannot repeat.
                object[] lnewCustomAttribute = pi.GetCustomAttributes(typeof(Templates.TemplatesdasPropriedades), false);

                foreach (TemplatesdasPropriedades lotemplate in lnewCustomAttribute)
                {
                    ltemplate.TipoTemplate = lotemplate.TipoTemplate;
                    ltemplate.ReadOnly = lotemplate.ReadOnly;
                    ltemplate.PermiteFiltro = lotemplate.PermiteFiltro;
                    ltemplate.TravarColuna = lotemplate.TravarColuna;
                    ltemplate.TipoSumarizacao = lotemplate.TipoSumarizacao;
                }

                return ltemplate;

            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Starts from overlap resolution on, fixed-point numbers, template Nenhum, a numerical
        /// scale and no data member. Lookup and error handling work as in LeTemplate.
        /// </summary>
        public static TemplatesdoGrafico LeTemplateGrafico(this object Entidade, string NomedaPropriedade)
        {
            try
            {
                aErro = "";
                TemplatesdoGrafico ltemplate = new TemplatesdoGrafico();

                ltemplate.ResolveSobrePosicaoLabel = true;
                ltemplate.FormatacaoNumerica = DevExpress.XtraCharts.NumericFormat.FixedPoint;
                ltemplate.TipoTemplate = TipoDadoGrafico.Nenhum;
                ltemplate.TipoEscala = DevExpress.XtraCharts.ScaleType.Numerical;
                ltemplate.DataMember = false;

                PropertyInfo pi = Entidade.GetType().GetProperty(NomedaPropriedade);

                object[] lnewCustomAttribute = pi.GetCustomAttributes(typeof(Templates.TemplatesdoGrafico), false);

                // Copies every value, so the attribute's own defaults replace these, not only the
                // values its constructor set.
                foreach (TemplatesdoGrafico lotemplate in lnewCustomAttribute)
                {
                    ltemplate.ResolveSobrePosicaoLabel = lotemplate.ResolveSobrePosicaoLabel;
                    ltemplate.FormatacaoNumerica = lotemplate.FormatacaoNumerica;
                    ltemplate.TipoTemplate = lotemplate.TipoTemplate;
                    ltemplate.TipoEscala = lotemplate.TipoEscala;
                    ltemplate.DataMember = lotemplate.DataMember;
                }

                return ltemplate;

            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Starts from no group, sub-order 0, default alignment and size constraints, and a 200 by
        /// 27 field. Lookup and error handling work as in LeTemplate.
        /// </summary>
        public static TemplatesdoLayout LeTemplateLayout(this object Entidade, string NomedaPropriedade)
        {
            try
            {
                aErro = "";
                // Built with the parameterless constructor and then overwritten, so that
                // constructor's zero sizes never reach the caller.
                TemplatesdoLayout ltemplate = new TemplatesdoLayout();

                ltemplate.Agrupamento = null;
                ltemplate.SubOrdemVisualizacao = 0;
                ltemplate.HAlinhamento = DevExpress.Utils.HorzAlignment.Default;
                ltemplate.TipoTamanhoCampo = DevExpress.XtraLayout.SizeConstraintsType.Default;
                ltemplate.LarguraCampo = 200;
                ltemplate.AlturaCampo = 27;

                PropertyInfo pi = Entidade.GetType().GetProperty(NomedaPropriedade);

                object[] lnewCustomAttribute = pi.GetCustomAttributes(typeof(Templates.TemplatesdoLayout), false);

                // For example, an attribute built as TemplatesdoLayout(HorzAlignment.Default,
                // SizeConstraintsType.Default, 300, 30) yields width 300, height 30, group null
                // and sub-order 0.
                foreach (TemplatesdoLayout lotemplate in lnewCustomAttribute)
                {
                    ltemplate.Agrupamento = lotemplate.Agrupamento;
                    ltemplate.SubOrdemVisualizacao = lotemplate.SubOrdemVisualizacao;
                    ltemplate.HAlinhamento = lotemplate.HAlinhamento;
                    ltemplate.TipoTamanhoCampo = lotemplate.TipoTamanhoCampo;
                    ltemplate.LarguraCampo = lotemplate.LarguraCampo;
                    ltemplate.AlturaCampo = lotemplate.AlturaCampo;
                }

                return ltemplate;

            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                return null;
            }
        }
    }
}
