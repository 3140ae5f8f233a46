/*
 * Holds one row of a stored-procedure result with the client code, trade name, month, year,
 * department and total ticket count. LINQ to SQL ColumnAttribute maps each property to its
 * database column. Storage names the private field that LINQ to SQL fills when it reads rows. Mes,
 * Ano and TotalChamados are nullable to match columns without NOT NULL. Each setter writes only
 * when the new value differs from the stored one.
 */
namespace CYVIREN.Assistente.Chamado
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Linq.Expressions;
    using System;

    public class SP_Chamados_Relatorio_EvolucaoAtendimentoPorDepartamentoResult
    {
        
        private int _Pes_Codigo;
        
        private string _Pes_Fantasia;
        
        private System.Nullable<int> _Mes;
        
        private System.Nullable<int> _Ano;
        
        private string _Departamento;
        
        private System.Nullable<int> _TotalChamados;
        
        public SP_Chamados_Relatorio_EvolucaoAtendimentoPorDepartamentoResult()
        {
        }
        
        /// <summary>
        /// Pes_Codigo is declared Int NOT NULL, so it is a plain int rather than a nullable one.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_Codigo", DbType="Int NOT NULL")]
        public int Pes_Codigo
        {
            get
            {
                return this._Pes_Codigo;
            }
            set
            {
                // The comparison skips assignment when the value is unchanged; the end state is
                // the same either way.
                if ((this._Pes_Codigo != value))
                {
                    this._Pes_Codigo = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pes_Fantasia", DbType="NVarChar(80)")]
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Mes", DbType="Int")]
        public System.Nullable<int> Mes
        {
            get
            {
                return this._Mes;
            }
            set
            {
                // Nullable comparison treats two nulls as equal, so setting null over null does
                // nothing, while null versus 5 counts as different.
                if ((this._Mes != value))
                {
                    this._Mes = value;
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Ano", DbType="Int")]
        public System.Nullable<int> Ano
        {
            get
            {
                return this._Ano;
            }
            set
            {
                if ((this._Ano != value))
                {
                    this._Ano = value;
                }
            }
        }
        
        /// <summary>
        /// CanBeNull=false matches the NOT NULL column, although the property itself is still a
        /// reference-type string.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Departamento", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
        public string Departamento
        {
            get
            {
                return this._Departamento;
            }
            set
            {
                if ((this._Departamento != value))
                {
                    this._Departamento = value;
                }
            }
        }
        
        /// <summary>
        /// The total can come back null from the database, for example when the procedure returns
        /// no count for a row.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalChamados", DbType="Int")]
        public System.Nullable<int> TotalChamados
        {
            get
            {
                return this._TotalChamados;
            }
            set
            {
                if ((this._TotalChamados != value))
                {
                    this._TotalChamados = value;
                }
            }
        }
    }
}
