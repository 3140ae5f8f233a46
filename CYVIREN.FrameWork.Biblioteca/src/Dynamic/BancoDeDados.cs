/*
 * Selects the database access kind: SQL Server as 0 and ADO as 1.
 */
namespace CYVIREN.FrameWork.Biblioteca.Dynamic {
    public enum BancoDeDados {
        SQLServer = 0, 
        ADO = 1
    } 
}
