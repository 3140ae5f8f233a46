/*
 * Base type whose replication method does nothing unless overridden.
 */
namespace CYVIREN.FrameWork.Biblioteca.DataBase
{
    public class Replicacao
    {
        public virtual void ReplicacaoDados()
        {
        }
    }
}
