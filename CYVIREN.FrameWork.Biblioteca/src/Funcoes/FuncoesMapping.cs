/*
 * LINQ to SQL data context that maps the scalar database function dbo.Func_AdicionaDiasUteis to a
 * .NET method, using one attribute-based mapping source shared by all instances. The constructors
 * hand either a connection string or an IDbConnection straight to DataContext, with the static
 * mapping source or one the caller supplies.
 */
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.Reflection;


namespace CYVIREN.FrameWork.Biblioteca.Funcoes
{
    [Database(Name="DFrameWork")]
    internal class FuncoesMapping : System.Data.Linq.DataContext
    {
        private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

        #region Construtors
        public FuncoesMapping(string connection) : 
                base(connection, mappingSource)
        {
        }
        public FuncoesMapping(System.Data.IDbConnection connection) : 
                base(connection, mappingSource)
        {
        }
        public FuncoesMapping(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
                base(connection, mappingSource)
        {
        }
        public FuncoesMapping(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
                base(connection, mappingSource)
        {
        }
        #endregion
        
        /// <summary>
        /// IsComposable lets this call be used inside LINQ queries on this context and translated
        /// to SQL. When called directly, ExecuteMethodCall runs it against the database and
        /// ReturnValue is cast to a nullable DateTime, so a SQL NULL comes back as null.
        /// </summary>
        [Function(Name="dbo.Func_AdicionaDiasUteis", IsComposable=true)]
        public System.Nullable<System.DateTime> Func_AdicionaDiasUteis([Parameter(Name="DataAtual", DbType="DateTime")] System.Nullable<System.DateTime> dataAtual, [Parameter(Name="DiasUteisAcrescentar", DbType="Int")] System.Nullable<int> diasUteisAcrescentar)
        {
            return ((System.Nullable<System.DateTime>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), dataAtual, diasUteisAcrescentar).ReturnValue));
        }
    }
}
