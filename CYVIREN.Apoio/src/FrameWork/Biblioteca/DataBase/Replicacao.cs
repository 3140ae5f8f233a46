/*
 * A class whose one virtual method has an empty body.
 */
namespace CYVIREN.FrameWork.Biblioteca.DataBase
{
    public class Replicacao
    {
        /// <summary>
        /// Callers get no effect unless a subclass overrides this.
        /// </summary>
        public virtual void ReplicacaoDados()
        {
        }
    }
}
