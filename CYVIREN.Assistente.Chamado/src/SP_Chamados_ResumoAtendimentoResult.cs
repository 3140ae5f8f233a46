/*
 * Holds one row of a LINQ to SQL result set that sets figures for a current period beside the same
 * figures suffixed ANT, plus a decimal Dif value for each pair. The pairs cover Geral, Problemas,
 * Tarefas, Duvida and Monitoramento. Indice and Con_QtdeEquipamentosInicio sit alongside them,
 * keyed by Pes_Codigo and Pes_Fantasia. The materializer creates the object through the
 * parameterless constructor and writes each private field named in a ColumnAttribute's Storage
 * directly. The class computes nothing: every Dif and total is kept exactly as returned.
 */
using System;
using System.Data.Linq.Mapping;
using System.Data.Linq;

namespace CYVIREN.Assistente.Chamado 
{
    /// <summary>
    /// Pes_Codigo is the only non-nullable figure, and every other numeric member can be null when
    /// its column is NULL.
    /// </summary>
    public class SP_Chamados_ResumoAtendimentoResult
    {

        private int _Pes_Codigo;

        private string _Pes_Fantasia;

        /// <summary>
        /// Decimal? mapped from Decimal(38,20). System.Decimal carries 28 to 29 significant digits,
        /// fewer than the 38 the column type allows.
        /// </summary>
        private decimal? _Indice;

        private int? _Con_QtdeEquipamentosInicio;

        /// <summary>
        /// Each ANT total has a current-period counterpart in the next field and a Dif decimal
        /// after it. The three are read independently, so any one of them can be null while the
        /// others hold values.
        /// </summary>
        private int? _TotalGeralPeriodoANT;

        private int? _TotalGeralPeriodo;

        /// <summary>
        /// Typed as decimal while the totals are int, so it can carry fractional values that
        /// integer subtraction of the two totals would not produce.
        /// </summary>
        private decimal? _DifTotalGeral;

        private int? _TotalProblemasPeriodoANT;

        private int? _TotalProblemasPeriodo;

        private decimal? _DifTotalProblemas;

        private int? _TotalTarefasPeriodoANT;

        private int? _TotalTarefasPeriodo;

        private decimal? _DifTotalTarefas;

        private int? _TotalDuvidaPeriodoANT;

        private int? _TotalDuvidaPeriodo;

        private decimal? _DifTotalDuvida;

        private int? _TotalMonitoramentoPeriodoANT;

        private int? _TotalMonitoramentoPeriodo;

        private decimal? _DifTotalMonitoramento;

        public SP_Chamados_ResumoAtendimentoResult()
        {
        }

        /// <summary>
        /// NOT NULL column mapped to int, so a fresh instance reads 0 until materialized or
        /// assigned.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Pes_Codigo", DbType = "Int NOT NULL")]
        public int Pes_Codigo
        {
            get
            {
                return this._Pes_Codigo;
            }
            set
            {
                if ((this._Pes_Codigo != value))
                {
                    this._Pes_Codigo = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Pes_Fantasia", DbType = "NVarChar(80)")]
        public string Pes_Fantasia
        {
            get
            {
                return this._Pes_Fantasia;
            }
            set
            {
                if ((this._Pes_Fantasia != value))
                {
                    this._Pes_Fantasia = value;
                }
            }
        }

        /// <summary>
        /// The 20 fractional digits of Decimal(38,20) leave little room for the integer part within
        /// System.Decimal's 28 to 29 significant digits. Large Indice values therefore keep fewer
        /// decimals.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Indice", DbType = "Decimal(38,20)")]
        public decimal? Indice
        {
            get
            {
                return this._Indice;
            }
            set
            {
                // Decimal equality ignores scale: with 1.50 stored, assigning 1.5 compares equal
                // and skips the write, so the field keeps 1.50 and prints with two decimals.
                if ((this._Indice != value))
                {
                    this._Indice = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Con_QtdeEquipamentosInicio", DbType = "Int")]
        public int? Con_QtdeEquipamentosInicio
        {
            get
            {
                return this._Con_QtdeEquipamentosInicio;
            }
            set
            {
                if ((this._Con_QtdeEquipamentosInicio != value))
                {
                    this._Con_QtdeEquipamentosInicio = value;
                }
            }
        }

        /// <summary>
        /// Totals are int? and combine through lifted arithmetic. For example, 120 minus 100 gives
        /// 20, while 120 minus a null ANT value gives null rather than 120.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TotalGeralPeriodoANT", DbType = "Int")]
        public int? TotalGeralPeriodoANT
        {
            get
            {
                return this._TotalGeralPeriodoANT;
            }
            set
            {
                if ((this._TotalGeralPeriodoANT != value))
                {
                    this._TotalGeralPeriodoANT = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TotalGeralPeriodo", DbType = "Int")]
        public int? TotalGeralPeriodo
        {
            get
            {
                return this._TotalGeralPeriodo;
            }
            set
            {
                if ((this._TotalGeralPeriodo != value))
                {
                    this._TotalGeralPeriodo = value;
                }
            }
        }

        /// <summary>
        /// Decimal(38,16) differs from Indice's Decimal(38,20), so the Dif members keep up to 16
        /// fractional digits.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DifTotalGeral", DbType = "Decimal(38,16)")]
        public decimal? DifTotalGeral
        {
            get
            {
                return this._DifTotalGeral;
            }
            set
            {
                // The guard only avoids rewriting an equal value. There is no notification or
                // tracking, so writing or skipping makes no other difference.
                if ((this._DifTotalGeral != value))
                {
                    this._DifTotalGeral = value;
                }
            }
        }

        /// <summary>
        /// The Problemas pair follows the same layout as Geral: ANT, current, then
        /// DifTotalProblemas.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TotalProblemasPeriodoANT", DbType = "Int")]
        public int? TotalProblemasPeriodoANT
        {
            get
            {
                return this._TotalProblemasPeriodoANT;
            }
            set
            {
                if ((this._TotalProblemasPeriodoANT != value))
                {
                    this._TotalProblemasPeriodoANT = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TotalProblemasPeriodo", DbType = "Int")]
        public int? TotalProblemasPeriodo
        {
            get
            {
                return this._TotalProblemasPeriodo;
            }
            set
            {
                if ((this._TotalProblemasPeriodo != value))
                {
                    this._TotalProblemasPeriodo = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DifTotalProblemas", DbType = "Decimal(38,16)")]
        public decimal? DifTotalProblemas
        {
            get
            {
                return this._DifTotalProblemas;
            }
            set
            {
                if ((this._DifTotalProblemas != value))
                {
                    this._DifTotalProblemas = value;
                }
            }
        }

        /// <summary>
        /// The Tarefas triplet repeats the layout, and its values are stored as returned.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TotalTarefasPeriodoANT", DbType = "Int")]
        public int? TotalTarefasPeriodoANT
        {
            get
            {
                return this._TotalTarefasPeriodoANT;
            }
            set
            {
                if ((this._TotalTarefasPeriodoANT != value))
                {
                    this._TotalTarefasPeriodoANT = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TotalTarefasPeriodo", DbType = "Int")]
        public int? TotalTarefasPeriodo
        {
            get
            {
                return this._TotalTarefasPeriodo;
            }
            set
            {
                if ((this._TotalTarefasPeriodo != value))
                {
                    this._TotalTarefasPeriodo = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DifTotalTarefas", DbType = "Decimal(38,16)")]
        public decimal? DifTotalTarefas
        {
            get
            {
                return this._DifTotalTarefas;
            }
            set
            {
                if ((this._DifTotalTarefas != value))
                {
                    this._DifTotalTarefas = value;
                }
            }
        }

        /// <summary>
        /// The Duvida triplet: the ANT total, the current total, then DifTotalDuvida as decimal?.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TotalDuvidaPeriodoANT", DbType = "Int")]
        public int? TotalDuvidaPeriodoANT
        {
            get
            {
                return this._TotalDuvidaPeriodoANT;
            }
            set
            {
                if ((this._TotalDuvidaPeriodoANT != value))
                {
                    this._TotalDuvidaPeriodoANT = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TotalDuvidaPeriodo", DbType = "Int")]
        public int? TotalDuvidaPeriodo
        {
            get
            {
                return this._TotalDuvidaPeriodo;
            }
            set
            {
                if ((this._TotalDuvidaPeriodo != value))
                {
                    this._TotalDuvidaPeriodo = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DifTotalDuvida", DbType = "Decimal(38,16)")]
        public decimal? DifTotalDuvida
        {
            get
            {
                return this._DifTotalDuvida;
            }
            set
            {
                if ((this._DifTotalDuvida != value))
                {
                    this._DifTotalDuvida = value;
                }
            }
        }

        /// <summary>
        /// The Monitoramento triplet closes the row. Its ANT and current totals are int?, and its
        /// Dif is decimal?.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TotalMonitoramentoPeriodoANT", DbType = "Int")]
        public int? TotalMonitoramentoPeriodoANT
        {
            get
            {
                return this._TotalMonitoramentoPeriodoANT;
            }
            set
            {
                if ((this._TotalMonitoramentoPeriodoANT != value))
                {
                    this._TotalMonitoramentoPeriodoANT = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_TotalMonitoramentoPeriodo", DbType = "Int")]
        public int? TotalMonitoramentoPeriodo
        {
            get
            {
                return this._TotalMonitoramentoPeriodo;
            }
            set
            {
                if ((this._TotalMonitoramentoPeriodo != value))
                {
                    this._TotalMonitoramentoPeriodo = value;
                }
            }
        }

        /// <summary>
        /// Last mapped column. Any new column needs its own private field and a ColumnAttribute
        /// whose Storage names that field, or the value won't be filled.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DifTotalMonitoramento", DbType = "Decimal(38,16)")]
        public decimal? DifTotalMonitoramento
        {
            get
            {
                return this._DifTotalMonitoramento;
            }
            set
            {
                if ((this._DifTotalMonitoramento != value))
                {
                    this._DifTotalMonitoramento = value;
                }
            }
        }
    }
}
