using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace SocketEnumerador
{
    /// <summary>
    /// Forma de texto dos envelopes (InstrucaoComunicacao): cada envelope é um elemento XML com o
    /// nome do seu tipo (ex.: &lt;Mensagem&gt;...&lt;/Mensagem&gt;), sem declaração, de modo que
    /// vários envelopes podem ser concatenados num só texto. Os erros ficam em Erro.
    /// </summary>
    public static class RegrasComunicacao
    {
        #region Variáveis Locais...
        [ThreadStatic]
        private static string aErro;

        private static readonly Dictionary<string, XmlSerializer> aSerializadores = new Dictionary<string, XmlSerializer>();
        #endregion

        #region Construtores
        static RegrasComunicacao()
        {
            foreach (Type oTipo in new Type[] { typeof(Mensagem), typeof(ComandosAssistente), typeof(EnviaArquivo),
                                                typeof(Chat), typeof(TesteConexaoSocket), typeof(ComandosAcoes) })
                aSerializadores.Add(oTipo.Name, new XmlSerializer(oTipo));
        }
        #endregion

        #region Propriedades
        /// <summary>
        /// Erro da última chamada de GeraComando ou LeComando nesta thread; vazio quando deu certo.
        /// </summary>
        public static string Erro
        {
            get { return aErro ?? ""; }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Texto do envelope; "" em caso de erro (motivo em Erro).
        /// </summary>
        public static string GeraComando(InstrucaoComunicacao Instrucao)
        {
            aErro = "";
            try
            {
                if (Instrucao == null)
                    throw new Exception("Comando não informado.");

                XmlSerializer oSerializador;
                if (!aSerializadores.TryGetValue(Instrucao.GetType().Name, out oSerializador))
                    throw new Exception("Tipo de comando desconhecido: " + Instrucao.GetType().Name);

                XmlWriterSettings oConfiguracao = new XmlWriterSettings();
                oConfiguracao.OmitXmlDeclaration = true;
                oConfiguracao.NewLineHandling = NewLineHandling.Entitize;
                oConfiguracao.CheckCharacters = false;

                XmlSerializerNamespaces oNamespaces = new XmlSerializerNamespaces();
                oNamespaces.Add("", "");

                StringWriter oTexto = new StringWriter();
                using (XmlWriter oEscritor = XmlWriter.Create(oTexto, oConfiguracao))
                    oSerializador.Serialize(oEscritor, Instrucao, oNamespaces);
                return oTexto.ToString();
            }
            catch (Exception e)
            {
                aErro = "Erro ao gerar comando: " + e.Message;
                return "";
            }
        }

        /// <summary>
        /// Envelopes contidos no texto, na ordem em que aparecem; null em caso de erro (motivo em Erro).
        /// </summary>
        public static List<InstrucaoComunicacao> LeComando(string Texto)
        {
            aErro = "";
            try
            {
                List<InstrucaoComunicacao> oLista = new List<InstrucaoComunicacao>();

                XmlReaderSettings oConfiguracao = new XmlReaderSettings();
                oConfiguracao.ConformanceLevel = ConformanceLevel.Fragment;
                oConfiguracao.CheckCharacters = false;

                using (XmlReader oLeitor = XmlReader.Create(new StringReader(Texto ?? ""), oConfiguracao))
                {
                    oLeitor.Read();
                    while (!oLeitor.EOF)
                    {
                        if (oLeitor.NodeType != XmlNodeType.Element)
                        {
                            oLeitor.Read();
                            continue;
                        }

                        XmlSerializer oSerializador;
                        if (!aSerializadores.TryGetValue(oLeitor.LocalName, out oSerializador))
                            throw new Exception("Tipo de comando desconhecido: " + oLeitor.LocalName);

                        oLista.Add((InstrucaoComunicacao)oSerializador.Deserialize(oLeitor));
                    }
                }
                return oLista;
            }
            catch (Exception e)
            {
                aErro = "Erro ao ler comando: " + e.Message + (e.InnerException == null ? "" : " " + e.InnerException.Message);
                return null;
            }
        }
        #endregion
    }
}
