using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using DevExpress.XtraGrid.Views.Grid;

namespace CYVIREN.FrameWork.Biblioteca.Dynamic
{
    /// <summary>
    /// Builds LINQ filters at run time from search groups. The filters are expression trees over
    /// the names of the query's members, so they work on LINQ to SQL queries (values go to the
    /// server as parameters) as well as on lists in memory. Errors are not thrown: the methods
    /// leave the message in pErro and return null.
    /// </summary>
    public static class PredicadoDinamico
    {
        #region Enumeradores
        /// <summary>
        /// How a field is compared with its value. Names spelled several ways by the screens share
        /// one value.
        /// </summary>
        public enum ModoBusca
        {
            Igual = 0,
            IGUAL = Igual,
            Equals = Igual,
            Exato = Igual,
            Diferente = 1,
            Contem = 2,
            CONTEM = Contem,
            ComecaCom = 3,
            TerminaCom = 4,
            Maior = 5,
            Greater = Maior,
            MaiorIgual = 6,
            Menor = 7,
            MenorIgual = 8,
            /// <summary>The field is empty: null, zero or "". The value given is not used.</summary>
            Zerado = 9
        }

        /// <summary>
        /// How the value is read before it is converted to the type of the field. E/And takes it as
        /// it comes; Caractere/Texto reads it as text; Inteiro requires a whole number.
        /// </summary>
        public enum TipoBusca
        {
            E = 0,
            And = E,
            Caractere = 1,
            Texto = Caractere,
            Inteiro = 2
        }
        #endregion

        #region Variáveis
        private static string aErro = "";
        private const BindingFlags aMembros = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
        #endregion

        #region Propriedades
        /// <summary>
        /// Message of the last call's error, or "" when it succeeded.
        /// </summary>
        public static string pErro
        {
            get { return aErro; }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Filters Consulta by every non-null group (all groups must hold). Fields are member names
        /// of T, dotted for nested members; a name T lacks is looked up in the Template's field
        /// descriptions (NomePropriedade or property name gives Campo). A value of "", 0 or null
        /// restricts nothing. With Paginacao in use, TotalRegistrosRetornados receives the filtered
        /// count and only the current page is returned; a null Paginacao returns every row.
        /// </summary>
        public static IQueryable<T> MontaPredicado<T>(object Template, IQueryable<T> Consulta, GrupoBusca[] Grupos, DataBase.Paginacao Paginacao)
        {
            try
            {
                aErro = "";
                if (Consulta == null) throw new Exception("Parâmetro <Consulta> não pode ser vazio.");

                ParameterExpression lRegistro = Expression.Parameter(typeof(T), "registro");
                if (Grupos != null)
                    foreach (GrupoBusca lGrupo in Grupos)
                    {
                        if (lGrupo == null) continue;
                        Expression lCorpo = MontaGrupo(Template, lRegistro, lGrupo);
                        if (lCorpo != null)
                            Consulta = Consulta.Where(Expression.Lambda<Func<T, bool>>(lCorpo, lRegistro));
                    }

                if (Paginacao != null && Paginacao.UsaPaginacao)
                {
                    Paginacao.TotalRegistrosRetornados = Consulta.Count();
                    Consulta = Consulta.Skip((Paginacao.PaginaAtual - 1) * Paginacao.TotalRegistrosPorPagina).Take(Paginacao.TotalRegistrosPorPagina);
                }
                return Consulta;
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// Orders the query by a member of T, dotted for nested members. When the member does not
        /// exist, pErro is set and the query comes back unordered.
        /// </summary>
        public static IQueryable<T> OrderBy<T>(this IQueryable<T> Consulta, string Campo)
        {
            try
            {
                aErro = "";
                ParameterExpression lRegistro = Expression.Parameter(typeof(T), "registro");
                Expression lMembro = Caminho(lRegistro, Campo, new List<Expression>());
                if (lMembro == null) throw new Exception("Campo <" + Campo + "> não encontrado na consulta.");

                return Consulta.Provider.CreateQuery<T>(Expression.Call(typeof(Queryable), "OrderBy", new Type[] { typeof(T), lMembro.Type },
                                                                        Consulta.Expression, Expression.Quote(Expression.Lambda(lMembro, lRegistro))));
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                return Consulta;
            }
        }

        /// <summary>
        /// Turns the grid's active filter into search groups: the conditions joined by And form one
        /// GrupoBusca_E, and each bracketed Or of simple conditions one OR group. Column names are
        /// translated to Campo through the Template's field descriptions. No filter gives an empty
        /// list; a filter that cannot be read gives null and pErro.
        /// </summary>
        public static List<GrupoBusca> DevolveGrupoBuscaFiltrosGridDevExpress(GridView gridView, object Template)
        {
            try
            {
                aErro = "";
                if (gridView == null) throw new Exception("Parâmetro <gridView> não pode ser vazio.");

                List<GrupoBusca> lGrupos = new List<GrupoBusca>();
                string lFiltro = gridView.ActiveFilterString;
                if (lFiltro == null || lFiltro.Trim().Equals("")) return lGrupos;

                LeitorFiltro lLeitor = new LeitorFiltro(lFiltro);
                No lRaiz = lLeitor.LeOu();
                lLeitor.ExigeFim();

                List<No> lCondicoes = new List<No>();
                foreach (No lNo in (lRaiz.Filhos != null && lRaiz.E) ? lRaiz.Filhos : new List<No> { lRaiz })
                {
                    if (lNo.Filhos == null)
                        lCondicoes.Add(lNo);
                    else if (!lNo.E && lNo.Filhos.All(f => f.Filhos == null))
                        lGrupos.Add(CriaGrupo(lNo.Filhos, false, Template));
                    else
                        throw new Exception("Filtro com agrupamento não suportado: " + lFiltro);
                }
                if (lCondicoes.Count > 0) lGrupos.Insert(0, CriaGrupo(lCondicoes, true, Template));
                return lGrupos;
            }
            catch (Exception ex)
            {
                aErro = ex.Message;
                return null;
            }
        }
        #endregion

        #region Métodos Auxiliares
        /// <summary>
        /// The group's conditions joined: in an E group all must hold, except that an empty
        /// (Zerado) condition beside other conditions on the same field is an alternative to them,
        /// e.g. "client 1 or no client"; in an OU group any condition is enough.
        /// </summary>
        private static Expression MontaGrupo(object Template, ParameterExpression Registro, GrupoBusca Grupo)
        {
            List<string> lCampos = new List<string>();
            Dictionary<string, Expression> lValores = new Dictionary<string, Expression>();
            Dictionary<string, Expression> lVazios = new Dictionary<string, Expression>();
            for (int i = 0; i < Grupo.pCampos.Length; i++)
            {
                ModoBusca lModo = i < Grupo.pModos.Length ? Grupo.pModos[i] : ModoBusca.Igual;
                TipoBusca lTipo = i < Grupo.pTipos.Length ? Grupo.pTipos[i] : TipoBusca.E;
                object lValor = i < Grupo.pValores.Length ? Grupo.pValores[i] : null;

                Expression lCondicao = MontaCondicao(Template, Registro, Grupo.pCampos[i], lModo, lTipo, lValor);
                if (lCondicao == null) continue;
                string lCampo = Grupo.pTodasAsCondicoes ? Grupo.pCampos[i] : "";
                if (!lCampos.Contains(lCampo)) lCampos.Add(lCampo);
                Dictionary<string, Expression> lParte = Grupo.pTodasAsCondicoes && lModo == ModoBusca.Zerado ? lVazios : lValores;
                Expression lAnterior;
                if (!lParte.TryGetValue(lCampo, out lAnterior)) lParte[lCampo] = lCondicao;
                else lParte[lCampo] = Grupo.pTodasAsCondicoes ? Expression.AndAlso(lAnterior, lCondicao) : Expression.OrElse(lAnterior, lCondicao);
            }
            Expression lGrupo = null;
            foreach (string lCampo in lCampos)
            {
                Expression lValor, lVazio, lDoCampo;
                lValores.TryGetValue(lCampo, out lValor);
                lVazios.TryGetValue(lCampo, out lVazio);
                lDoCampo = lValor == null ? lVazio : lVazio == null ? lValor : Expression.OrElse(lValor, lVazio);
                lGrupo = lGrupo == null ? lDoCampo : Grupo.pTodasAsCondicoes ? Expression.AndAlso(lGrupo, lDoCampo) : Expression.OrElse(lGrupo, lDoCampo);
            }
            return lGrupo;
        }

        private static Expression MontaCondicao(object Template, ParameterExpression Registro, string Campo, ModoBusca Modo, TipoBusca Tipo, object Valor)
        {
            if (Modo != ModoBusca.Zerado && RestringeNada(Valor)) return null;

            List<Expression> lIntermediarios = new List<Expression>();
            Expression lMembro = Caminho(Registro, Campo, lIntermediarios);
            if (lMembro == null && Template != null)
            {
                lIntermediarios.Clear();
                lMembro = Caminho(Registro, NomeDoCampo(Template, Campo), lIntermediarios);
            }
            if (lMembro == null) throw new Exception("Campo <" + Campo + "> não encontrado na consulta.");

            Expression lCondicao = Compara(lMembro, Modo, Tipo, Valor, Campo);
            // A missing intermediate object fails the condition instead of throwing in memory.
            for (int i = lIntermediarios.Count - 1; i >= 0; i--)
                lCondicao = Expression.AndAlso(Expression.NotEqual(lIntermediarios[i], Expression.Constant(null, lIntermediarios[i].Type)), lCondicao);
            return lCondicao;
        }

        private static bool RestringeNada(object Valor)
        {
            if (Valor == null || Valor is DBNull) return true;
            if (Valor is string) return ((string)Valor).Equals("");
            if (Valor is decimal || (Valor.GetType().IsPrimitive && !(Valor is bool) && !(Valor is char) && Valor is IConvertible))
                return Convert.ToDouble(Valor, CultureInfo.InvariantCulture) == 0;
            return false;
        }

        /// <summary>
        /// Member access for a dotted path, or null when a part does not exist. Nullable
        /// intermediate objects are collected so the caller can guard them.
        /// </summary>
        private static Expression Caminho(Expression Raiz, string Campo, List<Expression> Intermediarios)
        {
            if (Campo == null || Campo.Trim().Equals("")) return null;
            Expression lAtual = Raiz;
            foreach (string lParte in Campo.Split('.'))
            {
                if (lAtual != Raiz && !lAtual.Type.IsValueType) Intermediarios.Add(lAtual);
                MemberInfo lMembro = (MemberInfo)lAtual.Type.GetProperty(lParte.Trim(), aMembros) ?? lAtual.Type.GetField(lParte.Trim(), aMembros);
                if (lMembro == null) return null;
                lAtual = Expression.MakeMemberAccess(lAtual, lMembro);
            }
            return lAtual;
        }

        /// <summary>
        /// Campo of the Template property whose name or NomePropriedade is Nome; Nome itself when
        /// none matches.
        /// </summary>
        private static string NomeDoCampo(object Template, string Nome)
        {
            if (Template == null || Nome == null) return Nome;
            foreach (PropertyInfo lPropriedade in Template.GetType().GetProperties())
            {
                Atributos.Atributos.AtributosdasPropriedades lAtributo = Atributos.Atributos.LeAtributo(Template, lPropriedade.Name);
                if (lAtributo == null || lAtributo.Campo == null || lAtributo.Campo.Equals("")) continue;
                if (lPropriedade.Name.Equals(Nome) || Nome.Equals(lAtributo.NomePropriedade)) return lAtributo.Campo;
            }
            return Nome;
        }

        private static Expression Compara(Expression Membro, ModoBusca Modo, TipoBusca Tipo, object Valor, string Campo)
        {
            Type lTipo = Nullable.GetUnderlyingType(Membro.Type) ?? Membro.Type;
            bool lAceitaNulo = !Membro.Type.IsValueType || lTipo != Membro.Type;
            Expression lNulo = lAceitaNulo ? Expression.Equal(Membro, Expression.Constant(null, Membro.Type)) : null;

            switch (Modo)
            {
                case ModoBusca.Zerado:
                    object lVazio = lTipo == typeof(string) ? "" : lTipo.IsValueType ? Activator.CreateInstance(lTipo) : null;
                    if (lVazio == null) return lNulo;
                    Expression lIgualVazio = Expression.Equal(Membro, Expression.Constant(lVazio, Membro.Type));
                    return lNulo == null ? lIgualVazio : Expression.OrElse(lNulo, lIgualVazio);

                case ModoBusca.Contem:
                case ModoBusca.ComecaCom:
                case ModoBusca.TerminaCom:
                    Expression lTexto = lTipo == typeof(string) ? Membro : Expression.Call(Membro, "ToString", Type.EmptyTypes);
                    string lMetodo = Modo == ModoBusca.Contem ? "Contains" : Modo == ModoBusca.ComecaCom ? "StartsWith" : "EndsWith";
                    Expression lChamada = Expression.Call(lTexto, typeof(string).GetMethod(lMetodo, new Type[] { typeof(string) }),
                                                          Expression.Constant(Convert.ToString(Valor, CultureInfo.CurrentCulture)));
                    return lAceitaNulo ? Expression.AndAlso(Expression.Not(lNulo), lChamada) : lChamada;

                default:
                    Expression lEsquerda = Membro;
                    Expression lDireita = Expression.Constant(Converte(Valor, lTipo, Tipo, Campo), Membro.Type);
                    // Strings have no < or > operators; String.Compare is used, which LINQ to SQL
                    // also translates.
                    if (lTipo == typeof(string) && Modo != ModoBusca.Igual && Modo != ModoBusca.Diferente)
                    {
                        lEsquerda = Expression.Call(typeof(string).GetMethod("Compare", new Type[] { typeof(string), typeof(string) }), Membro, lDireita);
                        lDireita = Expression.Constant(0);
                    }
                    switch (Modo)
                    {
                        case ModoBusca.Diferente: return Expression.NotEqual(lEsquerda, lDireita);
                        case ModoBusca.Maior: return Expression.GreaterThan(lEsquerda, lDireita);
                        case ModoBusca.MaiorIgual: return Expression.GreaterThanOrEqual(lEsquerda, lDireita);
                        case ModoBusca.Menor: return Expression.LessThan(lEsquerda, lDireita);
                        case ModoBusca.MenorIgual: return Expression.LessThanOrEqual(lEsquerda, lDireita);
                        default: return Expression.Equal(lEsquerda, lDireita);
                    }
            }
        }

        /// <summary>
        /// Converts the value to the field's type, for example the text "15" to an int field.
        /// </summary>
        private static object Converte(object Valor, Type Destino, TipoBusca Tipo, string Campo)
        {
            try
            {
                if (Tipo == TipoBusca.Inteiro) Valor = Convert.ToInt64(Valor, CultureInfo.CurrentCulture);
                else if (Tipo == TipoBusca.Texto) Valor = Convert.ToString(Valor, CultureInfo.CurrentCulture);

                if (Destino.IsInstanceOfType(Valor)) return Valor;
                if (Destino.IsEnum)
                    return Valor is string ? Enum.Parse(Destino, (string)Valor, true) : Enum.ToObject(Destino, Convert.ChangeType(Valor, Enum.GetUnderlyingType(Destino)));
                return Convert.ChangeType(Valor, Destino, CultureInfo.CurrentCulture);
            }
            catch (Exception)
            {
                throw new Exception("Valor <" + Convert.ToString(Valor) + "> inválido para o campo <" + Campo + ">.");
            }
        }

        private static GrupoBusca CriaGrupo(List<No> Condicoes, bool TodasAsCondicoes, object Template)
        {
            string[] lCampos = Condicoes.Select(c => NomeDoCampo(Template, c.Campo)).ToArray();
            ModoBusca[] lModos = Condicoes.Select(c => c.Modo).ToArray();
            TipoBusca[] lTipos = new TipoBusca[Condicoes.Count];
            object[] lValores = Condicoes.Select(c => c.Valor).ToArray();
            if (TodasAsCondicoes) return new GrupoBusca_E(lCampos, lModos, lTipos, lValores);
            return new GrupoBusca_OU(lCampos, lModos, lTipos, lValores);
        }
        #endregion

        #region Leitura do filtro da grade
        /// <summary>
        /// A condition (Campo, Modo, Valor) or, with Filhos, an And (E) or Or of other nodes.
        /// </summary>
        private sealed class No
        {
            public bool E;
            public List<No> Filhos;
            public string Campo;
            public ModoBusca Modo;
            public object Valor;

            public static No Junta(bool E, No Primeiro, No Segundo)
            {
                No lNo = new No { E = E, Filhos = new List<No>() };
                foreach (No lParte in new No[] { Primeiro, Segundo })
                    if (lParte.Filhos != null && lParte.E == E) lNo.Filhos.AddRange(lParte.Filhos);
                    else lNo.Filhos.Add(lParte);
                return lNo;
            }
        }

        /// <summary>
        /// Reads the DevExpress criteria forms a grid filter produces: [Campo] op valor with =, ==,
        /// &lt;&gt;, !=, &gt;, &gt;=, &lt;, &lt;=, Like, Is Null, the functions Contains, StartsWith
        /// and EndsWith, joined by And/Or with parentheses. Values are 'texto', numbers, #data#,
        /// True and False. Field names may also be written without brackets.
        /// </summary>
        private sealed class LeitorFiltro
        {
            // Token kinds: 'c' field or function name, 'v' value, 'p' keyword, 'o' operator.
            private readonly List<KeyValuePair<char, object>> aTokens = new List<KeyValuePair<char, object>>();
            private int aPosicao = 0;
            private static readonly string[] aPalavras = { "and", "or", "not", "like", "is", "null" };
            private static readonly string[] aOperadores = { "<>", "!=", ">=", "<=", "==", "&&", "||", "=", ">", "<", "(", ")", "," };

            public LeitorFiltro(string Filtro)
            {
                int i = 0;
                while (i < Filtro.Length)
                {
                    char c = Filtro[i];
                    if (char.IsWhiteSpace(c)) { i++; continue; }
                    if (c == '[')
                    {
                        int lFim = Filtro.IndexOf(']', i);
                        if (lFim < 0) throw Erro(Filtro);
                        aTokens.Add(new KeyValuePair<char, object>('c', Filtro.Substring(i + 1, lFim - i - 1)));
                        i = lFim + 1;
                    }
                    else if (c == '\'')
                    {
                        System.Text.StringBuilder lTexto = new System.Text.StringBuilder();
                        for (i++; ; i++)
                        {
                            if (i >= Filtro.Length) throw Erro(Filtro);
                            if (Filtro[i] == '\'' && i + 1 < Filtro.Length && Filtro[i + 1] == '\'') { lTexto.Append('\''); i++; }
                            else if (Filtro[i] == '\'') break;
                            else lTexto.Append(Filtro[i]);
                        }
                        i++;
                        // 'a'c is a char constant.
                        if (i < Filtro.Length && (Filtro[i] == 'c' || Filtro[i] == 'C') && (i + 1 == Filtro.Length || !char.IsLetterOrDigit(Filtro[i + 1]))) i++;
                        aTokens.Add(new KeyValuePair<char, object>('v', lTexto.ToString()));
                    }
                    else if (c == '#')
                    {
                        int lFim = Filtro.IndexOf('#', i + 1);
                        if (lFim < 0) throw Erro(Filtro);
                        aTokens.Add(new KeyValuePair<char, object>('v', DateTime.Parse(Filtro.Substring(i + 1, lFim - i - 1), CultureInfo.InvariantCulture)));
                        i = lFim + 1;
                    }
                    else if (char.IsDigit(c) || (c == '-' && i + 1 < Filtro.Length && char.IsDigit(Filtro[i + 1]) && (aTokens.Count == 0 || aTokens[aTokens.Count - 1].Key == 'o' || aTokens[aTokens.Count - 1].Key == 'p')))
                    {
                        int lInicio = i++;
                        while (i < Filtro.Length && (char.IsDigit(Filtro[i]) || Filtro[i] == '.')) i++;
                        string lNumero = Filtro.Substring(lInicio, i - lInicio);
                        // Type suffixes such as 1.5m or 10L are skipped.
                        while (i < Filtro.Length && char.IsLetter(Filtro[i])) i++;
                        long lInteiro;
                        if (!lNumero.Contains(".") && long.TryParse(lNumero, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out lInteiro))
                            aTokens.Add(new KeyValuePair<char, object>('v', lInteiro >= int.MinValue && lInteiro <= int.MaxValue ? (object)(int)lInteiro : lInteiro));
                        else
                            aTokens.Add(new KeyValuePair<char, object>('v', decimal.Parse(lNumero, NumberStyles.Number, CultureInfo.InvariantCulture)));
                    }
                    else if (char.IsLetter(c) || c == '_')
                    {
                        int lInicio = i;
                        while (i < Filtro.Length && (char.IsLetterOrDigit(Filtro[i]) || Filtro[i] == '_' || Filtro[i] == '.')) i++;
                        string lPalavra = Filtro.Substring(lInicio, i - lInicio);
                        string lMinuscula = lPalavra.ToLowerInvariant();
                        if (lMinuscula == "true" || lMinuscula == "false") aTokens.Add(new KeyValuePair<char, object>('v', lMinuscula == "true"));
                        else if (aPalavras.Contains(lMinuscula)) aTokens.Add(new KeyValuePair<char, object>('p', lMinuscula));
                        else aTokens.Add(new KeyValuePair<char, object>('c', lPalavra));
                    }
                    else
                    {
                        string lOperador = aOperadores.FirstOrDefault(o => string.CompareOrdinal(Filtro, i, o, 0, o.Length) == 0);
                        if (lOperador == null) throw Erro(Filtro);
                        if (lOperador == "&&") aTokens.Add(new KeyValuePair<char, object>('p', "and"));
                        else if (lOperador == "||") aTokens.Add(new KeyValuePair<char, object>('p', "or"));
                        else aTokens.Add(new KeyValuePair<char, object>('o', lOperador));
                        i += lOperador.Length;
                    }
                }
            }

            private static Exception Erro(string Filtro)
            {
                return new Exception("Filtro da grade não reconhecido: " + Filtro);
            }

            private bool Proximo(char Tipo, string Texto)
            {
                if (aPosicao >= aTokens.Count || aTokens[aPosicao].Key != Tipo) return false;
                if (Texto != null && !Texto.Equals(aTokens[aPosicao].Value)) return false;
                aPosicao++;
                return true;
            }

            private object Exige(char Tipo, string Texto)
            {
                if (aPosicao >= aTokens.Count || aTokens[aPosicao].Key != Tipo || (Texto != null && !Texto.Equals(aTokens[aPosicao].Value)))
                    throw new Exception("Filtro da grade não reconhecido perto do item " + (aPosicao + 1) + ".");
                return aTokens[aPosicao++].Value;
            }

            public void ExigeFim()
            {
                if (aPosicao < aTokens.Count) throw new Exception("Filtro da grade não reconhecido perto do item " + (aPosicao + 1) + ".");
            }

            public No LeOu()
            {
                No lNo = LeE();
                while (Proximo('p', "or")) lNo = No.Junta(false, lNo, LeE());
                return lNo;
            }

            private No LeE()
            {
                No lNo = LeCondicao();
                while (Proximo('p', "and")) lNo = No.Junta(true, lNo, LeCondicao());
                return lNo;
            }

            private No LeCondicao()
            {
                if (Proximo('o', "("))
                {
                    No lGrupo = LeOu();
                    Exige('o', ")");
                    return lGrupo;
                }

                No lNo = new No { Campo = (string)Exige('c', null) };
                if (Proximo('o', "("))
                {
                    // Contains([Campo], 'x'), StartsWith(...), EndsWith(...)
                    switch (lNo.Campo.ToLowerInvariant())
                    {
                        case "contains": lNo.Modo = ModoBusca.Contem; break;
                        case "startswith": lNo.Modo = ModoBusca.ComecaCom; break;
                        case "endswith": lNo.Modo = ModoBusca.TerminaCom; break;
                        default: throw new Exception("Função <" + lNo.Campo + "> do filtro da grade não suportada.");
                    }
                    lNo.Campo = (string)Exige('c', null);
                    Exige('o', ",");
                    lNo.Valor = Exige('v', null);
                    Exige('o', ")");
                }
                else if (Proximo('p', "like"))
                {
                    string lPadrao = Convert.ToString(Exige('v', null));
                    bool lInicio = lPadrao.StartsWith("%"), lFim = lPadrao.Length > 1 && lPadrao.EndsWith("%");
                    lNo.Modo = lInicio && lFim ? ModoBusca.Contem : lFim ? ModoBusca.ComecaCom : lInicio ? ModoBusca.TerminaCom : ModoBusca.Igual;
                    lNo.Valor = lPadrao.Substring(lInicio ? 1 : 0, lPadrao.Length - (lInicio ? 1 : 0) - (lFim ? 1 : 0));
                }
                else if (Proximo('p', "is"))
                {
                    Exige('p', "null");
                    lNo.Modo = ModoBusca.Zerado;
                }
                else
                {
                    string lOperador = (string)Exige('o', null);
                    switch (lOperador)
                    {
                        case "=": case "==": lNo.Modo = ModoBusca.Igual; break;
                        case "<>": case "!=": lNo.Modo = ModoBusca.Diferente; break;
                        case ">": lNo.Modo = ModoBusca.Maior; break;
                        case ">=": lNo.Modo = ModoBusca.MaiorIgual; break;
                        case "<": lNo.Modo = ModoBusca.Menor; break;
                        case "<=": lNo.Modo = ModoBusca.MenorIgual; break;
                        default: throw new Exception("Operador <" + lOperador + "> do filtro da grade não suportado.");
                    }
                    lNo.Valor = Exige('v', null);
                }
                return lNo;
            }
        }
        #endregion
    }
}
