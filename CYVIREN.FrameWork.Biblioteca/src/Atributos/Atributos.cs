/*
 * Reads the AtributosdasPropriedades attribute placed on an entity's public properties through
 * reflection and returns it as a filled-in instance of that same attribute type. LeAtributo finds
 * one property by name and copies the attribute's values over a set of defaults.
 * SelecionaTodosOsAtributos walks every public property, calls LeAtributo for each, and keeps only
 * those whose Campo is not empty. Both methods report failure by returning null and leaving the
 * exception message in the static aErro field, read through pErro, which each call clears first
 * and which all callers share.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace CYVIREN.FrameWork.Biblioteca.Atributos
{
    public static class Atributos
    {
        /// <summary>
        /// Holds the last error message and is shared by every caller of both methods. Each call
        /// clears it at the start, so pErro only describes the most recent call.
        /// </summary>
        private static string aErro = "";
        public static string pErro
        {
            get { return aErro; }
        }

        /// <summary>
        /// Extension method that works on any object. It returns defaults when the property exists
        /// but has no attribute, and null when the property cannot be resolved at all.
        /// </summary>
        public static AtributosdasPropriedades LeAtributo(this Object Entidade, string NomedaPropriedade)
        {
            try
            {
                aErro = "";
                // These are the defaults returned for a property without the attribute: empty
                // strings, zero numbers, false flags, Texto as field type and a four-slot grouping
                // array. The empty Campo is what later marks the property as having no field
                // mapping.
                AtributosdasPropriedades TiposAtributos = new AtributosdasPropriedades()
                {
                    NomePropriedade = "",
                    Campo = "",
                    Titulo = "",
                    OrdemVisualizacao = 0,
                    Tamanho = 0,
                    Visivel = false,
                    TipoCampo = TiposdeCampos.Texto,
                    NAOPermitePesquisaeOrdenacao = false,
                    NuncaMostrar = false,
                    BandaAgrupamento = new object[] {"", new string[0], 0, 0}
                };
                // GetProperty returns null for an unknown name, so the next call throws a
                // NullReferenceException. The catch turns that into a null result with the message
                // in aErro. A null Entidade fails the same way at GetType, and a name matching
                // more than one public property throws AmbiguousMatchException.
                MemberInfo Propriedade;
                // AllowMultiple = false on the attribute class means this array holds zero or one
                // element. The copy loop therefore runs at most once, and no second attribute can
                // overwrite the values.
                object[] ArraydeAtributosdePropriedades;
                //Define o nome da propriedade
                Propriedade = Entidade.GetType().GetProperty(NomedaPropriedade);
                //Chama o método para criar o array de atributos
                ArraydeAtributosdePropriedades = Propriedade.GetCustomAttributes(typeof(AtributosdasPropriedades), false);
                //Percorre todos os atributos da propriedade
                foreach (AtributosdasPropriedades tipo in ArraydeAtributosdePropriedades)
                {
                    //Seta os atributos
                    TiposAtributos.NomePropriedade = tipo.NomePropriedade;
                    // Only Campo is coalesced to empty. NomePropriedade and Titulo stay null if
                    // the declaration left them unset, so callers cannot rely on those strings
                    // being non-null.
                    TiposAtributos.Campo = tipo.Campo ?? "";
                    TiposAtributos.OrdemVisualizacao = tipo.OrdemVisualizacao;
                    TiposAtributos.Tamanho = tipo.Tamanho;
                    TiposAtributos.Titulo = tipo.Titulo;
                    TiposAtributos.Visivel = tipo.Visivel;
                    TiposAtributos.TipoCampo = tipo.TipoCampo;
                    TiposAtributos.NAOPermitePesquisaeOrdenacao = tipo.NAOPermitePesquisaeOrdenacao;
                    TiposAtributos.NuncaMostrar = tipo.NuncaMostrar;
                    // A null grouping array, as left by the constructors without
                    // aBandaAgrupamento, is replaced by the same default used above. A non-null
                    // array is reused by reference, not copied.
                    TiposAtributos.BandaAgrupamento = (tipo.BandaAgrupamento != null) ? tipo.BandaAgrupamento : new object[] { "", new string[0], 0, 0 };
                }
                return TiposAtributos;
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Returns one entry per public property of Objeto's runtime type whose attribute has a
        /// non-empty Campo, in GetProperties order rather than sorted by OrdemVisualizacao. For
        /// example, properties Id (Campo "ID"), Nome (Campo "NOME") and Temp (no attribute) give
        /// two entries, because Temp's default Campo is empty. A null Objeto makes GetType throw,
        /// so the result is null with the message in aErro.
        /// </summary>
        public static List<AtributosdasPropriedades> SelecionaTodosOsAtributos(Object Objeto)
        {
            try
            {
                aErro = "";
                List<AtributosdasPropriedades> Atributos = new List<AtributosdasPropriedades>();
                //Pega todas as propriedades da entidade
                PropertyInfo[] Propriedades = Objeto.GetType().GetProperties();
                //Percorre as propriedades
                AtributosdasPropriedades atributosdasPropriedades;
                // LeAtributo is called again for every value copied, and each call repeats the
                // reflection lookup and clears aErro. If the first call returns null, the && stops
                // early and that property is skipped instead of failing the whole list.
                foreach (PropertyInfo nomePropriedade in Propriedades)
                {
                    //Seleciona o atributo da propriedade
                    if (LeAtributo(Objeto, nomePropriedade.Name) != null && string.IsNullOrEmpty(LeAtributo(Objeto, nomePropriedade.Name).Campo) == false)
                    {
                        // A new attribute instance is built from the values read, except
                        // BandaAgrupamento, whose array reference is shared with what LeAtributo
                        // returned.
                        atributosdasPropriedades = new AtributosdasPropriedades()
                        {
                            NomePropriedade = LeAtributo(Objeto, nomePropriedade.Name).NomePropriedade,
                            Titulo = LeAtributo(Objeto, nomePropriedade.Name).Titulo,
                            Campo = LeAtributo(Objeto, nomePropriedade.Name).Campo,
                            OrdemVisualizacao = LeAtributo(Objeto, nomePropriedade.Name).OrdemVisualizacao,
                            Tamanho = LeAtributo(Objeto, nomePropriedade.Name).Tamanho,
                            TipoCampo = LeAtributo(Objeto, nomePropriedade.Name).TipoCampo,
                            Visivel = LeAtributo(Objeto, nomePropriedade.Name).Visivel,
                            NAOPermitePesquisaeOrdenacao = LeAtributo(Objeto, nomePropriedade.Name).NAOPermitePesquisaeOrdenacao,
                            NuncaMostrar = LeAtributo(Objeto, nomePropriedade.Name).NuncaMostrar,
                            BandaAgrupamento = LeAtributo(Objeto, nomePropriedade.Name).BandaAgrupamento
                        };

                        Atributos.Add(atributosdasPropriedades);
                    }
                    atributosdasPropriedades = null;
                }
                return Atributos;
            }
            catch(Exception ex)
            {
                aErro = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// One member per property of AtributosdasPropriedades, spelled the same, ten in all.
        /// </summary>
        public enum TiposAtributos
        {
            NomePropriedade,
            Titulo,
            Tamanho,
            Campo,
            Visivel,
            OrdemVisualizacao,
            TipoCampo,
            NAOPermitePesquisaeOrdenacao,
            NuncaMostrar,
            BandaAgrupamento
        }

        /// <summary>
        /// Atributos das Propriedades para identificar os seguintes dados:
        /// - Nome da Propriedade da entidade
        /// - Titulo do Campo
        /// - Tamanho do Campo
        /// </summary>
        [AttributeUsage(
            AttributeTargets.Property
            ,Inherited = true
            ,AllowMultiple = false
           )
        ]
        [Serializable()]
        public sealed class AtributosdasPropriedades : Attribute, IAtributosdasPropriedades
        {
            #region Construtors
            /// <summary>
            /// With this form a declaration can set only the properties it needs by name, as in
            /// [AtributosdasPropriedades(Campo = "NOME", Visivel = true)]. The rest keep their type
            /// defaults.
            /// </summary>
            public AtributosdasPropriedades() { }

            /// <summary>
            /// The eight-argument form leaves OrdemVisualizacao at 0 and BandaAgrupamento null, and
            /// LeAtributo later replaces that null with its default array.
            /// </summary>
            public AtributosdasPropriedades(string aNomePropriedade
                                                   , string aTitulo
                                                   , int aTamanho
                                                   , string aCampo
                                                   , bool aVisivel
                                                   , TiposdeCampos aTipoCampo
                                                   , bool aNAOPermitePesquisaeOrdenacao
                                                   , bool aNuncaMostrar
                                                   )
            {
                this.NomePropriedade = aNomePropriedade;
                this.Titulo = aTitulo;
                this.Tamanho = aTamanho;
                this.Campo = aCampo;
                this.Visivel = aVisivel;
                this.TipoCampo = aTipoCampo;
                this.NAOPermitePesquisaeOrdenacao = aNAOPermitePesquisaeOrdenacao;
                this.NuncaMostrar = aNuncaMostrar;
            }

            /// <summary>
            /// Same as the eight-argument form, plus the display order.
            /// </summary>
            public AtributosdasPropriedades(string aNomePropriedade
                                                   , string aTitulo
                                                   , int aTamanho
                                                   , string aCampo
                                                   , bool aVisivel
                                                   , TiposdeCampos aTipoCampo
                                                   , bool aNAOPermitePesquisaeOrdenacao
                                                   , bool aNuncaMostrar
                                                   , int aOrdemVisualizacao
                                                  )
            {
                this.NomePropriedade = aNomePropriedade;
                this.Titulo = aTitulo;
                this.Tamanho = aTamanho;
                this.Campo = aCampo;
                this.Visivel = aVisivel;
                this.OrdemVisualizacao = aOrdemVisualizacao;
                this.TipoCampo = aTipoCampo;
                this.NAOPermitePesquisaeOrdenacao = aNAOPermitePesquisaeOrdenacao;
                this.NuncaMostrar = aNuncaMostrar;
            }

            /// <param name="aBandaAgrupamento">objeto[0] = título do grupo; objeto[1] = array de string dos campos a serem agrupados</param>
            public AtributosdasPropriedades(string aNomePropriedade
                                                   , string aTitulo
                                                   , int aTamanho
                                                   , string aCampo
                                                   , bool aVisivel
                                                   , TiposdeCampos aTipoCampo
                                                   , bool aNAOPermitePesquisaeOrdenacao
                                                   , bool aNuncaMostrar
                                                   , int aOrdemVisualizacao
                                                   , object[] aBandaAgrupamento
                                                  )
            {
                // Because the array is written inside an attribute declaration, its elements must
                // be constants, typeof expressions or arrays. The array passed in is stored as is.
                this.NomePropriedade = aNomePropriedade;
                this.Titulo = aTitulo;
                this.Tamanho = aTamanho;
                this.Campo = aCampo;
                this.Visivel = aVisivel;
                this.OrdemVisualizacao = aOrdemVisualizacao;
                this.TipoCampo = aTipoCampo;
                this.NAOPermitePesquisaeOrdenacao = aNAOPermitePesquisaeOrdenacao;
                this.NuncaMostrar = aNuncaMostrar;
                this.BandaAgrupamento = aBandaAgrupamento;
            }
            #endregion


            #region Propriedades
            private string aNomePropriedade;
            public string NomePropriedade
            {
                get { return aNomePropriedade; }
                set { aNomePropriedade = value; }
            }

            private string aTitulo;
            public string Titulo
            {
                get { return aTitulo; }
                set { aTitulo = value; }
            }

            private int aTamanho;
            public int Tamanho
            {
                get { return aTamanho; }
                set { aTamanho = value; }
            }

            /// <summary>
            /// A null or empty Campo makes SelecionaTodosOsAtributos leave the property out of its
            /// list.
            /// </summary>
            private string aCampo;
            public string Campo
            {
                get { return aCampo; }
                set { aCampo = value; }
            }

            private bool aVisivel;
            public bool Visivel
            {
                get { return aVisivel; }
                set { aVisivel = value; }
            }

            private int aOrdemVisualizacao;
            public int OrdemVisualizacao
            {
                get { return aOrdemVisualizacao; }
                set { aOrdemVisualizacao = value; }
            }

            private TiposdeCampos aTipoCampo;
            public TiposdeCampos TipoCampo
            {
                get { return aTipoCampo; }
                set { aTipoCampo = value; }
            }

            private bool aNAOPermitePesquisaeOrdenacao;
            public bool NAOPermitePesquisaeOrdenacao 
            {
                get { return aNAOPermitePesquisaeOrdenacao; }
                set { aNAOPermitePesquisaeOrdenacao = value; }
            }

            private bool aNuncaMostrar;
            public bool NuncaMostrar
            {
                get { return aNuncaMostrar; }
                set { aNuncaMostrar = value; }
            }

            /// <summary>
            /// Left null by the first two constructors. LeAtributo then substitutes the four-slot
            /// default {"", new string[0], 0, 0}.
            /// </summary>
            private object[] aBandaAgrupamento;
            public object[] BandaAgrupamento 
            {
                get { return aBandaAgrupamento; }
                set { aBandaAgrupamento = value; }
            }
            #endregion

        }

    }
}
