using System;
using System.Linq;
using System.ComponentModel;

namespace CYVIREN.FrameWork.Biblioteca.Funcoes.Matematicas
{
    public class FuncoesMatematicas
    {
        #region variáveis locais
        /// <summary>
        /// Static and shared by all calls. Only DigitoModulo11 writes it, and only when it rejects
        /// the input.
        /// </summary>
        public static String pErro = "";
        #endregion

        #region funções
        public static int DigitoModulo11(string ChaveAcesso)
        {
            //SEQUÊNCIA DE PESO A SER MULTIPLICADO
            //SOMA
            //SE RESULTADO DA DIVISÃO DE 10 OU 11 SERÁ ZERO
            int[] Peso = new int[] { 2, 3, 4, 5, 6, 7, 8, 9, 2, 3, 4, 5, 6, 7, 8, 9, 2, 3, 4, 5, 6, 7, 8, 9, 2, 3, 4, 5, 6, 7, 8, 9, 2, 3, 4, 5, 6, 7, 8, 9, 2, 3, 4 };

            //VERIFICA O TAMANHO DA STRING
            try
            {
                if (ChaveAcesso.Length > 43)
                    throw new Exception("Número não suportado pela função!");
            }
            catch (Exception erro)
            {
                FuncoesMatematicas.pErro = erro.Message;
                // A returned 0 here looks the same as a real check digit of 0. Only pErro tells
                // the two apart.
                return 0;
            }

            int somatorio = 0;
            int p = 0;

            // Weights 2 to 9 are applied in a cycle, starting from the rightmost digit. Example:
            // "1234" gives 4*2 + 3*3 + 2*4 + 1*5 = 30, and (30*10) % 11 = 3. A character that is
            // not a digit makes Convert.ToInt32 throw.
            for (int i = ChaveAcesso.Length - 1; i >= 0; i--)
            {

                somatorio += Convert.ToInt32(ChaveAcesso[i].ToString()) * Peso[p];
                p++;

            }
            int intresto = (somatorio * 10) % 11;
            if (intresto >= 10)
                intresto = 0;

            return intresto;
        }

        public static int DigitoModulo10(string str)
        {
            int intDigito = 0;
            int intPeso = 2;
            // Weights 2 and 1 alternate from the right, and a two-digit product counts as the sum
            // of its digits. Example: "79" gives 9*2 = 18 -> 1+8 = 9, plus 7*1 = 7, so 16. Then 16
            // % 10 = 6, and 10 - 6 = 4.
            for (int i = str.Length - 1; i >= 0; i--)
            {

                int intAuxiliar = Convert.ToInt32(str[i].ToString()) * intPeso;
                int intProduto = 0;
                if (intAuxiliar.ToString().Length > 1)
                {
                    foreach (char c in intAuxiliar.ToString())
                    {
                        intProduto += Convert.ToInt32(c.ToString());

                    }
                }
                else
                {
                    intProduto = intAuxiliar;
                }
                intDigito += intProduto;
                intPeso = intPeso == 2 ? 1 : 2; // Alterna o Peso: 2 para 1 e 1 para 2

            }
            intDigito = intDigito % 10;
            intDigito = 10 - intDigito;
            // A remainder of 0 would give 10, which is turned into digit 0.
            if (intDigito == 10)
            {
                intDigito = 0;
            }
            return intDigito;
        }

        public static decimal DevolveValorPercentualSobreBase(decimal Base,decimal Percentual)
        {
            try
            {
                if (Percentual <= 0)
                    throw new Exception("O valor percentual não pode ser menor ou igual a 0!");

                // Adds the percentage on top of the base. Example: base 100 with 15 gives 115.
                return Base * (1 + (Percentual/100));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static decimal DevolveMargem(decimal Valor1, decimal Valor2)
        {
            try
            {
                if (Valor2 == 0)
                    return 0;
                // Example: 150 over 100 gives 50 (percent). Returns 0 when Valor2 is 0, so there
                // is no division by zero.
                return ((Valor1 / Valor2)-1) * 100;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static decimal DevolveIndicePrecoOuQtde(decimal aValorItem, decimal aValorCheio)
        {
            try
            {
                // Example: item 4 and full value 10 give 2.5. Returns 0 when the item value is
                // zero or negative.
                if(aValorItem > 0)
                    return aValorCheio / aValorItem;
                return 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public static decimal DevolvePrecoSobreIndice(decimal aValorItem, decimal aValorCheio)
        {
            try
            {
                // Reverses DevolveIndicePrecoOuQtde. Example: 4 * 2.5 = 10.
                return aValorCheio * aValorItem;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Splits aValorRatear across the items in proportion to pValorUnitario, rounded to cents.
        /// Returns null when the amount is zero or negative, and throws when the list is empty.
        /// With one item, that same list is changed and returned. Otherwise a new list of new items
        /// is returned, holding only items with a share of at least one cent.
        /// </summary>
        public static BindingList<ItensRatear> DevolveValorRateado(BindingList<ItensRatear> Lista, decimal aValorRatear)
        {

            try
            {
                //verifica se o valor a ratear é maior que zero
                if (aValorRatear <= 0)
                {
                    return null;
                }

                //verifica se existe pelo menos um item na lista
                if (Lista.Count == 0)
                    throw new Exception("Informe itens a ratear para fazer o rateio!");

                //pegar valor total de todos os itens da lista
                decimal aValorTotalItens = Lista.Sum(c => c.pValorUnitario);
                //verificar se quantidade de itens da lista é apenas um

                if (Lista.Count == 1)
                {
                    //pega unico item da lista
                    Lista[0].pValorRateioInternal = Math.Round(aValorRatear / aValorTotalItens * Lista[0].pValorUnitario, 2);
                    return Lista;
                }

                //se a lista tiver mais de um item
                //percorre todos os itens da lista
                foreach (var item in Lista)
                {

                    //atribui na variavel do rateio o calculo
                    decimal aValorRateado = aValorRatear / aValorTotalItens * item.pValorUnitario;
                    // Tested on the unrounded share, so an item whose share is below one cent is
                    // left out of the second pass and of the returned list.
                    item.pMenor001Centavo = (aValorRateado < 0.01m) ? true : false;
                    item.pValorRateioInternal = aValorRateado;
                }

                //temos que separar os valores que não ficaram com 0 (zero) depois do calculo
                var listaZero = Lista.Where(c => c.pMenor001Centavo == false).ToList();

                var novalista = new BindingList<ItensRatear>();

                if (listaZero.Count > 0)
                {
                    //se os valores não for 0 começa o rateio
                    foreach (var item in listaZero)
                    {
                        //pegar os itens diferentes de zero e joga em uma nova lista
                        //nessa lista será calculo o re-rateio
                        novalista.Add(new ItensRatear(item.pIdentificacao,item.pValorUnitario));
                    }

                    //rateio sem os itens que deram 0 anteriormente
                    //pegar valor total de todos os itens da lista
                    aValorTotalItens = Lista.Where(c => c.pMenor001Centavo == false).Sum(c => c.pValorUnitario);

                    //percorre todos os itens da lista
                    foreach (var item in novalista)
                    {
                        //atribui na variavel do rateio o calculo
                        decimal aValorRateado = aValorRatear / aValorTotalItens * item.pValorUnitario;
                        item.pMenor001Centavo = (aValorRateado < 0.01m) ? true : false;
                        item.pValorRateioInternal = Math.Round(aValorRateado, 2);
                    }

                    //pegar os valores rateado na nova lista
                    decimal aValorRateadoTotal = novalista.Sum(c => c.pValorRateio);
                    if (aValorRatear != aValorRateadoTotal)
                    {
                        //pegar diferensa de valores desuma a média
                        decimal aDiferenca = aValorRatear - aValorRateadoTotal;

                        foreach (var item in novalista)
                        {
                            //coloca a diferença no item que mais vai dar para termos exatamente o valor que desejamos
                            if (item.pValorUnitario + item.pValorRateio > aDiferenca)
                            {
                                item.pValorRateioInternal += aDiferenca;
                                break;
                            }
                        }
                    }

                    return novalista;
                }

                // Reached only when every item's share is under one cent. An item whose unit value
                // is above the amount receives the whole amount.
                foreach (var item in Lista)
                {
                    if (item.pValorUnitario > aValorRatear)
                    {
                        item.pValorRateioInternal = aValorRatear;

                        var listaUnico = Lista.Where(c => c.pValorRateio >= 0.01m);

                        foreach (var itensUnico in listaUnico)
                        {
                            var novoitemUnicio = new ItensRatear(itensUnico.pIdentificacao, itensUnico.pValorUnitario);
                            novoitemUnicio.pValorRateioInternal = itensUnico.pValorRateio;
                            novalista.Add(novoitemUnicio);
                        }
                        return novalista;
                    }

                }

                //pegar os itens e colocar em ordem decrescente pelo valor
                var listaOrdenada = Lista.OrderByDescending(c => c.pValorUnitario);
                decimal aValorAux = 0;
                foreach (var item in listaOrdenada)
                {
                    if (aValorAux > aValorRatear)
                    {
                        var listaValorDiferente0 = listaOrdenada.Where(c => c.pMenor001Centavo == false).ToList();

                        foreach (var item2 in listaValorDiferente0)
                        {
                            novalista.Add(new ItensRatear(item2.pIdentificacao,item2.pValorUnitario));
                        }

                        //pegar valor total de todos os itens da lista que estejam diferentes de 0
                        aValorTotalItens = listaOrdenada.Where(c => c.pMenor001Centavo == false).Sum(c => c.pValorUnitario);

                        //percorre todos os itens da lista
                        foreach (var item3 in novalista)
                        {
                            //atribui na variavel do rateio o calculo
                            decimal aValorRateado = aValorRatear / aValorTotalItens * item3.pValorUnitario;
                            item3.pValorRateioInternal = Math.Round(aValorRateado, 2);
                        }

                        //pegar os valores rateado na nova lista
                        decimal aValorRateadoTotal = novalista.Sum(c => c.pValorRateio);
                        if (aValorRatear != aValorRateadoTotal)
                        {
                            //pegar diferensa de valores desuma a média
                            decimal aDiferenca = aValorRatear - aValorRateadoTotal;

                            foreach (var item4 in novalista)
                            {
                                //coloca a diferença no item que mais vai dar para termos exatamente o valor que desejamos
                                if (item4.pValorUnitario + item4.pValorRateio > aDiferenca)
                                {
                                    item4.pValorRateioInternal += aDiferenca;
                                    break;
                                }
                            }
                        }

                        return novalista;
                    }
                    else
                    {
                        aValorAux += item.pValorUnitario;
                        item.pMenor001Centavo = false;
                    }
                }
            }
            catch (Exception erro)
            {
                throw erro;
            }
            // Reached when the running sum never passes the amount.
            return null;

        }
        #endregion
    }

    public class ItensRatear
    {

        public ItensRatear(string[] aIdentificacao, decimal aValorUnitario)
        {
            // The array reference is stored as it is, so items copied in DevolveValorRateado share
            // the same array with the original items.
            pIdentificacao = aIdentificacao;
            pValorUnitario = aValorUnitario;
        }

        private string[] aIdentificacao;
        public string[] pIdentificacao
        {
            get { return aIdentificacao; }
            set { aIdentificacao = value; }
        }

        private decimal aValorUnitario;
        public decimal pValorUnitario
        {
            get { return aValorUnitario; }
            set { aValorUnitario = value; }
        }

        private decimal aValorRateio;
        /// <summary>
        /// Read-only outside the assembly. Only DevolveValorRateado sets it, through
        /// pValorRateioInternal.
        /// </summary>
        public decimal pValorRateio
        {
            get { return aValorRateio; }
        }
        internal decimal pValorRateioInternal
        {
            get { return aValorRateio; }
            set { aValorRateio = value; }
        }

        private bool aMenor001Centavo;
        internal bool pMenor001Centavo
        {
            get { return aMenor001Centavo; }
            set { aMenor001Centavo = value; }
        }

    }

}
