/*
 * Groups the rows of a binding list into chart points by a date key, and lists the DevExpress view
 * types a caller may pick. Each GraficoParticipacao, GraficoEvolucao and GraficoOutros member
 * takes the numeric value of its ViewType, so a cast turns it straight into that ViewType. A
 * subclass overrides DataChave to choose the period and ConfigAxisX to format the X axis for it.
 * CriaPontosSerie reads each row by reflection, sums the values whose keys match into a Total, and
 * returns one SeriesPoint per key.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using DevExpress.XtraCharts;
using CYVIREN.FrameWork.Biblioteca.Funcoes.Medida;

namespace CYVIREN.FrameWork.Grafico
{
    public enum GraficoParticipacao
    {
        Pie = ViewType.Pie,
        Doughnut = ViewType.Doughnut,
        Point = ViewType.Point,
        Bubble = ViewType.Bubble,
        SideBySideRangeBar = ViewType.SideBySideRangeBar,
        RangeBar = ViewType.RangeBar,
        SideBySideGantt = ViewType.SideBySideGantt,
        Gantt = ViewType.Gantt,
        PolarPoint = ViewType.PolarPoint,
        PolarLine = ViewType.PolarLine,
        PolarArea = ViewType.PolarArea,
        RadarPoint = ViewType.RadarPoint,
        RadarLine = ViewType.RadarLine,
        RadarArea = ViewType.RadarArea,
        Pie3D = ViewType.Pie3D,
        Doughnut3D = ViewType.Doughnut3D
    }

    /// <summary>
    /// Opções de Gráficos para base de valores
    /// </summary>
    public enum GraficoEvolucao
    {
        Barra = ViewType.Bar,
        Barra_Empilhada = ViewType.StackedBar,
        Barra_Empilhada_Cheia = ViewType.FullStackedBar,
        Linha = ViewType.Line,
        Linha_Degrau = ViewType.StepLine,
        Linha_Curva = ViewType.Spline,
        Area = ViewType.Area,
        Area_Curva = ViewType.SplineArea,
        Area_Empilhada = ViewType.StackedArea,
        Area_Empilhada_Curva = ViewType.StackedSplineArea,
        Area_Empilhada_Cheia = ViewType.FullStackedArea,
        Area_Empilhada_Curva_Cheia = ViewType.FullStackedSplineArea,
        Barra_3D = ViewType.Bar3D,
        Barra_Empilhada_3D = ViewType.StackedBar3D,
        Barra_Empilhada_Cheia_3D = ViewType.FullStackedBar3D,
        ManhattanBar = ViewType.ManhattanBar,
        Linha3D = ViewType.Line3D,
        Linha_Degrau_3D = ViewType.StepLine3D,
        Area3D = ViewType.Area3D,
        Area_Empilhada_3D = ViewType.StackedArea3D,
        Area_Empilhada_Cheia_3D = ViewType.FullStackedArea3D,
        Curvado_3D = ViewType.Spline3D,
        Area_Curva_3D = ViewType.SplineArea3D,
        Area_Empilhada_Curva_3D = ViewType.StackedSplineArea3D,
        Area_Empilhada_Curva_Cheia_3D = ViewType.FullStackedSplineArea3D
    }

    /// <summary>
    /// Outros tipos de gráficos que são possiveis de serem  visualizados
    /// </summary>
    public enum GraficoOutros
    {
        Stock = ViewType.Stock,
        CandleStick = ViewType.CandleStick
    }

    public abstract class MedidorBase : FuncoesMedida
    {
        /// <summary>
        /// Shared 2D axis setup: one grid line per unit, minor tickmarks hidden, and level labels
        /// without antialiasing. The day, week and month subclasses call this first and then
        /// overwrite the angle and antialiasing, so these settings only stand when a subclass
        /// leaves them alone.
        /// </summary>
        public virtual void ConfigAxisX(AxisX axisX)
        {
            axisX.GridSpacing = 1;
            axisX.Tickmarks.MinorVisible = false;
            axisX.Label.Angle = 0;
            axisX.Label.Antialiasing = false;
        }

        /// <summary>
        /// The 3D axis gets the same setup except for the tickmark line.
        /// </summary>
        public virtual void ConfigAxisX(AxisX3D axisX)
        {
            axisX.GridSpacing = 1;
            axisX.Label.Angle = 0;
            axisX.Label.Antialiasing = false;
        }

        /// <summary>
        /// Método que cria os pontos da serie, somando os totais por Ano, Mês, Dia, Hora ...
        /// </summary>
        /// <param name="FonteDados">Lista contendo os tipos DateTime e Decimal para ser visualizados no grafico</param>
        /// <param name="pPosicaoDivididaEm">Define o ponto onde sera feito a soma dos valores</param>
        public SeriesPoint[] CriaPontosSerie(IBindingList FonteDados, PosicaoDivididaEm pPosicaoDivididaEm)
        {
            // Holds one Total per key from DataChave. With MedidorMes, 3 May 2023 and 20 May 2023
            // both give 2023*12+5 = 24281, so they share one entry.
            var DicTotal = new Dictionary<Int32, Total>();

            foreach (var fd in FonteDados)
            {
                // A row with no DateTime property is dated at the time of the call, and a row with
                // no usable decimal adds 0.
                DateTime DataValor = DateTime.Now;
                Decimal Valor = 0;

                PropertyInfo[] properties = fd.GetType().GetProperties();
                // If a row has several DateTime properties, the one read last wins. Among decimal
                // properties, the last non-zero one wins, so a zero never overwrites an earlier
                // value. Only properties of exact type decimal are read, not decimal?.
                for (int i = 0; i < properties.Length; i++)
                {
                    PropertyInfo pi = properties[i];

                    //Atribui valor da data se houver
                    if (pi.PropertyType == typeof(DateTime))
                        DataValor = (DateTime)fd.GetType().GetProperty(pi.Name).GetValue(fd, null);

                    //Atribui Valor se houver
                    if (pi.PropertyType == typeof(decimal))
                        if (fd.GetType().GetProperty(pi.Name).GetValue(fd, null) != null)
                            if (Convert.ToDecimal(fd.GetType().GetProperty(pi.Name).GetValue(fd, null)) != 0)
                                Valor = Convert.ToDecimal(fd.GetType().GetProperty(pi.Name).GetValue(fd, null));
                }

                //Verifica se o Total já consta na lista, senão cria-o
                Int32 DCValue = DataChave(DataValor);
                // The first row of a group fixes the point's date; later rows only add their
                // value.
                if (DicTotal.ContainsKey(DCValue))
                    DicTotal[DCValue].AddValor(Valor);
                else
                    DicTotal.Add(DCValue, new Total(DataValor, Valor, pPosicaoDivididaEm));
            }

            var PontosResult = new SeriesPoint[DicTotal.Values.Count];

            Int32 i2 = 0;
            // Points come out in the enumeration order of DicTotal.Values, not sorted by key. Each
            // Y is the Total's sum as already divided and rounded by pValor.
            foreach (var Pt in DicTotal.Values)
            {
                PontosResult[i2++] = new SeriesPoint(Pt.pData, Convert.ToDouble(Pt.pValor));
            }

            return PontosResult;
        }
    }
}
