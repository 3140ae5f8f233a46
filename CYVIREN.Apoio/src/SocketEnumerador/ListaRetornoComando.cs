using System;
using System.Collections.Generic;

namespace SocketEnumerador
{
    /// <summary>
    /// Linhas devolvidas pela execução de uma ação (ComandosAcoes.pRetornoComando).
    /// </summary>
    public class ListaRetornoComando<T> : List<T>
    {
        #region Construtores
        public ListaRetornoComando()
        {
        }

        public ListaRetornoComando(IEnumerable<T> Itens)
            : base(Itens)
        {
        }
        #endregion
    }
}
