using System;

namespace SocketEnumerador
{
    /// <summary>
    /// Mensagem de chat com título, de um equipamento a outro.
    /// </summary>
    public class Chat : InstrucaoComunicacao
    {
        #region Variáveis Locais...
        private string aTitulo;
        private string aMensagem;
        #endregion

        #region Construtores
        /// <summary>
        /// Leaves title and message null until the properties are set.
        /// </summary>
        public Chat()
        {
        }

        /// <summary>
        /// Origem and Destino go to the InstrucaoComunicacao base; both strings are stored as
        /// given, null included.
        /// </summary>
        public Chat(int Origem, int Destino, string Titulo, string Mensagem)
            : base(Origem, Destino)
        {
            aTitulo = Titulo;
            aMensagem = Mensagem;
        }
        #endregion

        #region Propriedades
        public string pTitulo
        {
            get { return aTitulo; }
            set { aTitulo = value; }
        }

        public string pMensagem
        {
            get { return aMensagem; }
            set { aMensagem = value; }
        }
        #endregion
    }
}
