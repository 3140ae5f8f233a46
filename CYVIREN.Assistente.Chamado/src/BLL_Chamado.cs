/*
 * Concrete business class that adds only a public parameterless constructor and takes every other
 * member from IBLL_Chamado unchanged.
 */
using System.Data.SqlClient;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Interfaces;

namespace CYVIREN.Assistente.Chamado
{
    public class BLL_Chamado : IBLL_Chamado
    {
        public BLL_Chamado()
        {
        }
    }
}
