/*
 * Holds the settings for one chart in a single object: a template object, the binding list of
 * rows, the DevExpress view type, the PosicaoDivididaEm divisor and an optional legend suffix.
 */
using DevExpress.XtraCharts;
using System;
using System.ComponentModel;
using CYVIREN.FrameWork.Biblioteca.Funcoes.Medida;

namespace CYVIREN.FrameWork.Grafico
{
    public class TemplateGrafico
    {
        public PosicaoDivididaEm pPosicaoDivididaEm { get; set; }

        public Object pObjetoTemplate { get; set; }

        public IBindingList pListaSource { get; set; }

        public ViewType pTipoView { get; set; }

        public String pLegendaComplemento { get; set; }

        /// <summary>
        /// Leaves every property at its default, with references null, for the caller to set.
        /// </summary>
        public TemplateGrafico() { }

        /// <summary>
        /// Leaves pLegendaComplemento null; use the five-argument overload to set it.
        /// </summary>
        public TemplateGrafico(Object aObjetoTemplate, IBindingList aListaSource, ViewType aTipoView, PosicaoDivididaEm aPosicaoDivididaEm)
        {
            pObjetoTemplate = aObjetoTemplate;
            pListaSource = aListaSource;
            pTipoView = aTipoView;
            pPosicaoDivididaEm = aPosicaoDivididaEm;
        }

        public TemplateGrafico(Object aObjetoTemplate, IBindingList aListaSource, ViewType aTipoView, PosicaoDivididaEm aPosicaoDivididaEm, String aLegendaComplemento)
        {
            pObjetoTemplate = aObjetoTemplate;
            pListaSource = aListaSource;
            pTipoView = aTipoView;
            pPosicaoDivididaEm = aPosicaoDivididaEm;
            pLegendaComplemento = aLegendaComplemento;
        }
    }
}
