using CYVIREN.Apoio;
using System;

namespace CYVIREN.FrameWork.Biblioteca.DataBase
{
    /// <summary>
    /// Esta classe e responsável por criar um objecto Conexão com 
    /// com a Base de Dados
    /// Versão:0.1
    /// Data: 15/10/2008
    /// </summary>
    public class Conexao
    {
        private string aStringConexao; //Retorno da Cadeia da Conexão
        private string aIdentificacao; //Indica o código da Empresa do Cliente no Sistema

        /// <summary>
        /// One TripleDES instance is shared by every Conexao, so the encrypted and decrypted
        /// properties of all instances use the same provider.
        /// </summary>
        private static Criptografia criptografria = new Criptografia(CriptProvider.TripleDES); //Objecto Criptografria
        
        
        /// <summary>
        /// Construtor da Classe Conexão
        /// </summary>
        public Conexao() { }

        /// <summary>
        /// Construtor da Classe Conexão
        /// </summary>
        /// <param name="StringConexao">String de Conexão da Base de Dados</param>
        /// <param name="Identificacao">Constante Identificadora da Base de Dados</param>
        public Conexao(string StringConexao, string Identificacao)
        {
            this.pStringConexao = StringConexao;
            this.pIdentificacao = Identificacao;
        }

        /// <summary>
        /// Propriedade que recupera e define a cadeia de conexão.
        /// </summary>
        public string pStringConexao
        {
            get { return aStringConexao; }

            set { aStringConexao = value; }
        }

        /// <summary>
        /// Propriedade que recupera e define a identificação.
        /// </summary>
        public string pIdentificacao
        {
            get { return aIdentificacao; }

            set { aIdentificacao = value; }
        }

        /// <summary>
        /// Propriedade que retorna a Cadeia de Conexão encriptada.
        /// </summary>
        public string pStringConexaoEncriptada
        {
            get {
                // Nothing is cached: each read encrypts the stored string again, and the stored
                // value itself is never replaced.
                return criptografria.Encriptar(aStringConexao);
            }
        }


        public string pStringConexaoDecripitada
        {
            get
            {
                // Decrypts the stored string as it stands, so this only yields readable text when
                // pStringConexao holds encrypted text.
                return criptografria.Decriptar(aStringConexao);
            }
        }

    }
}
