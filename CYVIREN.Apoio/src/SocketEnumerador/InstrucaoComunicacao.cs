using System;
using System.Xml.Serialization;

namespace SocketEnumerador
{
    /// <summary>
    /// Envelope trocado entre o serviço, o plug-in e os equipamentos conectados por socket:
    /// RegrasComunicacao.GeraComando o transforma em texto e RegrasComunicacao.LeComando o lê de volta.
    /// </summary>
    [XmlInclude(typeof(Mensagem)), XmlInclude(typeof(ComandosAssistente)), XmlInclude(typeof(EnviaArquivo)),
     XmlInclude(typeof(Chat)), XmlInclude(typeof(TesteConexaoSocket)), XmlInclude(typeof(ComandosAcoes))]
    public abstract class InstrucaoComunicacao
    {
        #region Variáveis Locais...
        private int aEqu_CodigoOrigem;
        private int aEqu_CodigoDestino;
        #endregion

        #region Construtores
        protected InstrucaoComunicacao()
        {
        }

        protected InstrucaoComunicacao(int Origem, int Destino)
        {
            aEqu_CodigoOrigem = Origem;
            aEqu_CodigoDestino = Destino;
        }
        #endregion

        #region Propriedades
        /// <summary>
        /// Equ_Codigo de quem envia (0: o plug-in da própria máquina).
        /// </summary>
        public int pEqu_CodigoOrigem
        {
            get { return aEqu_CodigoOrigem; }
            set { aEqu_CodigoOrigem = value; }
        }

        /// <summary>
        /// Equ_Codigo de quem deve receber.
        /// </summary>
        public int pEqu_CodigoDestino
        {
            get { return aEqu_CodigoDestino; }
            set { aEqu_CodigoDestino = value; }
        }
        #endregion
    }
}
