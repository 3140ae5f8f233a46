using System;

namespace SocketEnumerador
{
    /// <summary>
    /// Envelope sem conteúdo que o cliente manda ao servidor para conferir se a conexão ainda vale.
    /// </summary>
    public class TesteConexaoSocket : InstrucaoComunicacao
    {
        #region Construtores
        public TesteConexaoSocket()
        {
        }
        #endregion
    }
}
