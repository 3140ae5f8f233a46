/*
 * Declares DAL_Chamado, a class with no members of its own, based on IDAL_Chamado.
 */
using System.Data.SqlClient;
using System.Data.Linq;
using System.Transactions;

namespace CYVIREN.Assistente.Chamado
{
    public class DAL_Chamado :IDAL_Chamado 
    {
       
    }
}
