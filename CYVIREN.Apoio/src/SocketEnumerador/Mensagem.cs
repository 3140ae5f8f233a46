using System;

namespace SocketEnumerador
{
    /// <summary>
    /// Texto de monitoramento transmitido de um equipamento a outro.
    /// </summary>
    public class Mensagem : InstrucaoComunicacao
    {
        #region Variáveis Locais...
        private string aTextoTransmitido;
        #endregion

        #region Construtores
        /// <summary>
        /// Leaves the text null until pTextoTransmitido is set.
        /// </summary>
        public Mensagem()
        {
        }

        /// <summary>
        /// Origem and Destino go to the base class; Texto is stored unchanged.
        /// </summary>
        public Mensagem(int Origem, int Destino, string Texto)
            : base(Origem, Destino)
        {
            aTextoTransmitido = Texto;
        }
        #endregion

        #region Propriedades
        public string pTextoTransmitido
        {
            get { return aTextoTransmitido; }
            set { aTextoTransmitido = value; }
        }
        #endregion
    }
}
