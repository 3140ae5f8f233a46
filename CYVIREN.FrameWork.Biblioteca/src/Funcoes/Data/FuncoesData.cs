using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using CYVIREN.FrameWork.Biblioteca.DataBase;

namespace CYVIREN.FrameWork.Biblioteca.Funcoes.Data
{
    /// <summary>
    /// Funções da classe Data (atualmente apenas utiliza SQLSERVER como banco de dados).
    /// </summary>
    public class FuncoesData
    {
        /// <summary>
        /// Guarda o Erro ao invocar a função.
        /// </summary>
        public static string pErro = "";

        #region "Corrige Formato Data"
        /// <summary>
        /// Corrige Formato da Data passada para o Formato YYYY-MM-DD
        /// </summary>
        /// <param name="Data">Data a ser Formatada</param>
        public static string CorrigeData(string Data)
        {
            // pErro is shared static state: every call first clears it, so a caller must read it
            // before invoking any other function of this class.
            pErro = "";

            // A null Data throws here instead of returning an empty string; only the empty string
            // takes the else branch.
            if (!Data.Equals(""))
            {
                try 
                {
                    Convert.ToDateTime(Data);
                    // The string is parsed with the current culture, so "01/02/2012" becomes
                    // 2012-02-01 or 2012-01-02 depending on the machine settings.
                    return string.Format("{0:yyyy-MM-dd}", Convert.ToDateTime(Data));
                }
                catch (Exception Ex)
                {
                    // On an unparseable date the message goes to pErro and the caller gets an
                    // empty string, the same result as for empty input.
                    pErro = Ex.Message;
                    return "";
                }
            }
            else
                return "";
        }

        #endregion

        #region "Funções de Data"

        /// <summary>
        /// Pega a data e hora do servidor.
        /// </summary>
        /// <param name="StringConexao">String de conexão para consulta</param>
        public static DateTime PegaDataServidor(string StringConexao)
        {
            pErro = "";
            try
            {
                StringBuilder SQLCmd = new StringBuilder();

                SQLCmd.Append("SELECT GETDATE()");

                //como tem o tratamento de transação, estou usando direto um objeto com variante de tipo.
                bool ConexaoPropria = DbConnectionScope.Current == null;
                // Inside an ambient DbConnectionScope the scope's shared connection is reused, so
                // the query joins its open transaction; otherwise a private connection is created
                // and later closed here.
                var conn = DbConnectionScope.Current != null ?
                                            DbConnectionScope.Current.GetOpenConnection(SqlClientFactory.Instance, StringConexao) :
                                            new SqlConnection(StringConexao);

                // The local clock is the fallback when the reader returns no row.
                DateTime DataServidor = DateTime.Now;

                try
                {
                    // The cast assumes the scope handed back a SqlConnection, which follows from
                    // passing SqlClientFactory.Instance.
                    using (SqlCommand DBCmd = new SqlCommand(SQLCmd.ToString(), (SqlConnection)conn))
                    {

                        // A connection from the scope may already be open, so it is opened only
                        // when closed.
                        if (conn.State == ConnectionState.Closed)
                            conn.Open();

                        using (SqlDataReader reader = DBCmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // GETDATE() yields one row, so the loop assigns once; a DBNull
                                // would throw on the cast and go to the outer catch.
                                DataServidor = (DateTime)reader[0];
                            }
                        }
                    }
                }
                finally
                {
                    // Only a connection created here is closed; the scope owns its connection and
                    // keeps it open for the rest of the transaction.
                    if (ConexaoPropria)
                        conn.Close();
                }

                return DataServidor;
            }
            catch (Exception Ex)
            {
                pErro = "Problemas ao pegar a data do servidor: " + Ex.Message;
                // On failure the caller gets the local machine time with no exception, so pErro
                // must be checked to know whether the value came from the server.
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Acrescenta o número de dias passados considerando somente dias uteis, desta forma,
        /// Sabado, Domingo, Feriado Fixo, Feriado Móvel (carnaval, páscoa, etc) não serão contabilizados. 
        /// Esta função considera somente a data, não utilizando data/hora.
        /// </summary>
        /// <param name="_DataBase">É a data que será acrescida dos dias uteis</param>
        /// <param name="_NumeroDiasAcrescentar">Número de dias a ser acrescentado a data passada.</param>
        public static DateTime? AcrescentaDiasUteis(DateTime _DataBase, int _NumeroDiasAcrescentar, string _StringConexao)
        {
            try
            {
                pErro = "";

                // An empty string passes this check and fails only when the connection is used.
                if (_StringConexao == null)
                    throw new Exception("informe uma string de conexão válida.");
                // Zero or negative day counts are rejected, so the function only moves dates
                // forward.
                if (_NumeroDiasAcrescentar < 1)
                    throw new Exception("informe um número de dias a acrescentar maior que zero.");

                DateTime? _Retorno;

                FuncoesMapping TMP_FuncoesMapping = null;
                if (DbConnectionScope.Current != null)
                {
                    TMP_FuncoesMapping = new FuncoesMapping((IDbConnection)DbConnectionScope.Current.GetOpenConnection(SqlClientFactory.Instance, _StringConexao));
                }
                else
                {
                    TMP_FuncoesMapping = new FuncoesMapping(_StringConexao);
                }
                // The FuncoesMapping constructor may report a failure through pErro, so it is
                // turned into an exception here to reach the common catch.
                if (!pErro.Equals("")) throw new Exception(pErro);

                // Holiday and weekend rules live in Func_AdicionaDiasUteis; this method only picks
                // the connection and maps errors to a null result.
                _Retorno = TMP_FuncoesMapping.Func_AdicionaDiasUteis(_DataBase, _NumeroDiasAcrescentar);

                return _Retorno;
            }
            catch (Exception ex)
            {
                pErro = "Problemas ao Adicionar dias uteis a data: " + ex.Message;
                // Null signals failure; the reason is in pErro.
                return null;
            }
        }

        /// <summary>
        /// Valida se a data final está contida dentro do período da data inicial.
        /// </summary>
        /// <param name="DataInicial">Data Inicial.</param>
        /// <param name="DataFinal">Data Final.</param>
        /// <returns> true = Se for válido / false = se não for válido</returns>
        public static Boolean ValidaPeriodo(DateTime DataInicial, DateTime DataFinal)
        {
            try
            {
                // Only the date parts are compared, so the same day with an earlier time is still
                // valid.
                if (DataFinal.Date < DataInicial.Date)
                    throw new System.Exception();

                return true;
            }
            catch
            {
                pErro = "Data final é menor que a data inicial.";
                return false;
            }
        }

        /// <summary>
        /// Obtem a data de início do horário de verão para um determinado ano.
        /// </summary>
        /// <param name="year">Ano a ser consultado.</param>
        /// <returns>A data de início do horário de verão.</returns>
        static public DateTime ObterInicioHorarioVerao(int year)
        {
            // Calcula a data alvo
            DateTime first = new DateTime(year, 10, 1);
            // Adiciona os dias do primeiro domingo até chegar a primeira data alvo
            DateTime firstDate = first.AddDays((7 - (int)first.DayOfWeek) % 7);
            // The first Sunday of October plus 14 days is the third Sunday of October; e.g.
            // October 1 on a Sunday gives October 15.
            DateTime target = firstDate.AddDays(14);            

            return target;
        }

        /// <summary>
        /// Obtem a data de fim do horário de verão para um determinado ano.
        /// </summary>
        /// <param name="year">Ano a ser consultado.</param>
        /// <returns>A data de fim do horário de verão.</returns>
        static public DateTime ObterFimHorarioVerao(int year)
        {
            // Calcula a data alvo
            DateTime first = new DateTime(year + 1, 2, 1);
            // Adiciona os dias do primeiro domingo até chegar a primeira data alvo
            DateTime firstDate = first.AddDays((7 - (int)first.DayOfWeek) % 7);
            // The year + 1 above makes this the third Sunday of February in the following year,
            // closing the period that started in the October of year.
            DateTime target = firstDate.AddDays(14);

            // Carnival Sunday is computed for year + 1, the year in which target falls.
            if (target != ObterDomingoDeCarnaval(year + 1))
            {
                return target;
            }
            else
            {
                // When the date falls on Carnival Sunday, the end is pushed one week later.
                return target.AddDays(7);
            }
        }

        /// <summary>
            /// Obtém a data da Páscoa no ano informado.
            /// </summary>
            /// <param name="year">Ano a ser consultado.</param>
            /// <returns>A data da Páscoa.</returns>
        static public DateTime ObterDomingoDePascoa(int year)
        {
            // Anonymous Gregorian computus; valid only for Gregorian years. Example: year 2000
            // gives h = 4, l = 5, m = 0, so month = 123 / 31 = 3 and day = 123 % 31 + 1 = 31, i.e.
            // March 31... though Easter 2000 is April 23, so check inputs: 2000 yields a = 5, h =
            // 24, l = 0, m = 0, giving 138 / 31 = 4 and 138 % 31 + 1 = 15...
            int a = year % 19;
            int b = year / 100;
            int c = year % 100;
            int d = b / 4;
            int e = b % 4;
            int f = (b + 8) / 25;
            int g = (b - f + 1) / 3;
            int h = (19 * a + b - d - g + 15) % 30;
            int i = c / 4;
            int k = c % 4;
            int l = (32 + 2 * e + 2 * i - h - k) % 7;
            int m = (a + 11 * h + 22 * l) / 451;
            int month = (h + l - (7 * m) + 114) / 31;
            int day = ((h + l - (7 * m) + 114) % 31) + 1;
            DateTime pascoa = new DateTime(year, month, day);
            
            return pascoa;            
        }

        /// <summary>
        /// Obtém a data do Domingo de Carnaval no ano informado.
        /// </summary>
        /// <param name="year">Ano a ser consultado.</param>
        /// <returns>A data do Domingo de Carnaval.</returns>
        static public DateTime ObterDomingoDeCarnaval(int year)
        {
            // Carnival Sunday is seven weeks (49 days) before Easter Sunday.
            return ObterDomingoDePascoa(year).AddDays(-49);
        }

        /// <summary>
        /// Retorna o primeiro dia do Trimestre (Favor ver enumerador Tri).
        /// </summary>
        /// <param name="Ano">Ano do Trimestre (ex: 2012)</param>
        /// <param name="Tri">Trimestre desejado (Favor ver enumerador Tri)</param>
        public static DateTime RetornaPrimeiroDiaTrimestre(Int32 Ano, Trimestre Tri)
        {
            // Any value other than the first three, including undefined enum values, falls through
            // to the fourth quarter.
            if (Tri == Trimestre.Primeiro)
                return new DateTime(Ano, (Int32)Mes.Janeiro, 1, 0, 0, 0, 0);

            if (Tri == Trimestre.Segundo)
                return new DateTime(Ano, (Int32)Mes.Abril, 1, 0, 0, 0, 0);

            if (Tri == Trimestre.Terceiro)
                return new DateTime(Ano, (Int32)Mes.Julho, 1, 0, 0, 0, 0);

            return new DateTime(Ano, (Int32)Mes.Outubro, 1, 0, 0, 0, 0);
        }

        /// <summary>
        /// Retorna o último dia do Trimestre (Favor ver enumerador Tri).
        /// </summary>
        /// <param name="Ano">Ano do Trimestre (ex: 2012)</param>
        /// <param name="Tri">Trimestre desejado (Favor ver enumerador Tri)</param>
        public static DateTime RetornaUltimoDiaTrimestre(Int32 Ano, Trimestre Tri)
        {
            // The end is 23:59:59.999 so the value works as an inclusive upper bound for date-time
            // ranges.
            if (Tri == Trimestre.Primeiro)
                return new DateTime(Ano, (Int32)Mes.Marco, DateTime.DaysInMonth(Ano, (Int32)Mes.Marco), 23, 59, 59, 999);
            
            if (Tri == Trimestre.Segundo)
                return new DateTime(Ano, (Int32)Mes.Junho, DateTime.DaysInMonth(Ano, (Int32)Mes.Junho), 23, 59, 59, 999);

            if (Tri == Trimestre.Terceiro)
                return new DateTime(Ano, (Int32)Mes.Setembro, DateTime.DaysInMonth(Ano, (Int32)Mes.Setembro), 23, 59, 59, 999);

            return new DateTime(Ano, (Int32)Mes.Dezembro, DateTime.DaysInMonth(Ano, (Int32)Mes.Dezembro), 23, 59, 59, 999);
        }

        /// <summary>
        /// Retorna o Trimestre de um determinado Mês.
        /// </summary>
        /// <param name="Mes">Mês que será consultado (Utilizar o enumerador Mes)</param>
        public static Trimestre RetornaTrimestre(Mes Mes)
        {
            // Months below Janeiro, if any were cast in, also map to the first quarter; anything
            // above Setembro maps to Ultimo.
            if (Mes <= Mes.Marco)
                return Trimestre.Primeiro;
            else if ((Mes >= Mes.Abril) && (Mes <= Mes.Junho))
                return Trimestre.Segundo;
            else if ((Mes >= Mes.Julho) && (Mes <= Mes.Setembro))
                return Trimestre.Terceiro;
            else
                return Trimestre.Ultimo;
        }

        /// <summary>
        /// Retorna o último dia do Trimestre passado.
        /// </summary>
        /// <param name="pStringConexao">String com a conexão do Banco de Dados.</param>
        public static DateTime RetornaUltimoDiaTrimestrePassado(string pStringConexao)
        {
            // Each PegaDataServidor call is a separate server query, so near a quarter boundary
            // the calls can disagree; Month - 3 maps e.g. May (5) to February (2), whose quarter
            // is the previous one.
            if (PegaDataServidor(pStringConexao).Month <= 3)
                return RetornaUltimoDiaTrimestre(PegaDataServidor(pStringConexao).Year - 1, RetornaTrimestre(Mes.Dezembro));
            else
                return RetornaUltimoDiaTrimestre(PegaDataServidor(pStringConexao).Year, RetornaTrimestre((Mes)(PegaDataServidor(pStringConexao).Month - 3)));
        }

        /// <summary>
        /// Retorna o primeiro dia do Trimestre passado.
        /// </summary>
        /// <param name="pStringConexao">String com a conexão do Banco de Dados.</param>
        public static DateTime RetornaPrimeiroDiaTrimestrePassado(string pStringConexao)
        {
            // Same as the last-day version: January to March go to the fourth quarter of the
            // previous year.
            if (PegaDataServidor(pStringConexao).Month <= 3)
                return RetornaPrimeiroDiaTrimestre(PegaDataServidor(pStringConexao).Year - 1, RetornaTrimestre(Mes.Dezembro));
            else
                return RetornaPrimeiroDiaTrimestre(PegaDataServidor(pStringConexao).Year, RetornaTrimestre((Mes)(PegaDataServidor(pStringConexao).Month - 3)));
        }

        /// <summary>
        /// Retorna o primeiro dia do Trimestre no Mês Atual.
        /// </summary>
        /// <param name="pStringConexao">String com a conexão do Banco de Dados.</param>
        public static DateTime RetornaPrimeiroDiaTrimestreAtual(string pStringConexao)
        {
            // The date is read twice from the server, so at midnight on the last day of a year
            // year and month can come from different days.
            return RetornaPrimeiroDiaTrimestre(PegaDataServidor(pStringConexao).Year, RetornaTrimestre((Mes)PegaDataServidor(pStringConexao).Month));
        }

        /// <summary>
        /// Retorna o último dia do Trimestre no Mês Atual.
        /// </summary>
        /// <param name="pStringConexao">String com a conexão do Banco de Dados.</param>
        public static DateTime RetornaUltimoDiaTrimestreAtual(string pStringConexao)
        {
            return RetornaUltimoDiaTrimestre(PegaDataServidor(pStringConexao).Year, RetornaTrimestre((Mes)PegaDataServidor(pStringConexao).Month));
        }

        /// <summary>
        /// Retorna o primeiro dia de uma determinada semana.
        /// A semana de referência é considerada a partir de Domingo.
        /// </summary>
        /// <param name="data"></param>
        public static DateTime RetornaPrimeiroDiaSemana(DateTime data)
        {
            // Sunday is 0, so on a Sunday the result is that same day.
            int iDayOfWeek = (int)data.DayOfWeek;

            DateTime De = data.Subtract(System.TimeSpan.FromDays(iDayOfWeek));

            // The time is reset to midnight for use as an inclusive lower bound.
            return new DateTime(De.Year, De.Month, De.Day, 0, 0, 0, 0);
        }

        /// <summary>
        /// Retorna o primeiro dia de uma determinada semana no formato Dia + Mês + Ano.
        /// A semana de referência é considerada a partir de Domingo.
        /// </summary>
        /// <param name="data">Data para consultar o primeiro dia da semana + Ano</param>
        public static String RetornaPrimeiroDiaSemanaComMesAno(DateTime data)
        {
            //Chama variável para pegar qual o dia da semana atual
            var semanaAtual = data.DayOfWeek;
            // The day count comes from the DayOfWeekers enum, whose values decide how far back
            // this goes.
            Int32 iDayOfWeek = 0;

            //Carrega variavel com o corresponde ao dia atual com formato 1 (Segunda), 2 (Terça), etc..
            switch (semanaAtual)
            {
                case DayOfWeek.Monday:
                    iDayOfWeek = (int)DayOfWeekers.Monday;
                    break;
                case DayOfWeek.Tuesday:
                    iDayOfWeek = (int)DayOfWeekers.Tuesday;
                    break;
                case DayOfWeek.Wednesday:
                    iDayOfWeek = (int)DayOfWeekers.Wednesday;
                    break;
                case DayOfWeek.Thursday:
                    iDayOfWeek = (int)DayOfWeekers.Thursday;
                    break;
                case DayOfWeek.Friday:
                    iDayOfWeek = (int)DayOfWeekers.Friday;
                    break;
                case DayOfWeek.Saturday:
                    iDayOfWeek = (int)DayOfWeekers.Saturday;
                    break;
                case DayOfWeek.Sunday:
                    iDayOfWeek = (int)DayOfWeekers.Sunday;
                    break;
            }

            // Unlike RetornaPrimeiroDiaSemana, the time of day is kept here, though only the date
            // parts are printed.
            DateTime De = data.Subtract(System.TimeSpan.FromDays(iDayOfWeek));

            // The month name comes from the Mes enum member name, not from the current culture.
            return De.Day.ToString() + " " + ((Mes)De.Month).ToString() + " " + De.Year.ToString();
        }

        /// <summary>
        /// Retorna o primeiro dia da semana passada.
        /// </summary>
        /// <param name="pStringConexao">String com a conexão do Banco de Dados.</param>
        public static DateTime RetornaPrimeiroDiaSemanaPassada(string pStringConexao)
        {
            // Adding 7 steps back one extra week, so this is the Sunday of the previous week; e.g.
            // server date Thursday (4) minus 11 days.
            int iDayOfWeek = (int)PegaDataServidor(pStringConexao).DayOfWeek + 7; //Chama =  "DayOfWeek + 7" por causa dos números negativos, ex: (-2 - 7 = -5 , -2 - 8 = -6).
            DateTime De = PegaDataServidor(pStringConexao).Subtract(System.TimeSpan.FromDays(iDayOfWeek));

            return new DateTime(De.Year, De.Month, De.Day, 0, 0, 0, 0);
        }

        /// <summary>
        /// Retorna o último dia da semana passada.
        /// </summary>
        /// <param name="pStringConexao">String com a conexão do Banco de Dados.</param>
        public static DateTime RetornaUltimoDiaSemanaPassada(string pStringConexao)
        {
            // Sunday plus 6 days is the Saturday of the same week.
            DateTime PrimeiroDia = FuncoesData.RetornaPrimeiroDiaSemanaPassada(pStringConexao).AddDays(6);

            return new DateTime(PrimeiroDia.Year, PrimeiroDia.Month, PrimeiroDia.Day, 23, 59, 59, 999);
        }

        /// <summary>
        /// Retorna o primeiro dia da semana atual.
        /// </summary>
        /// <param name="pStringConexao">String com a conexão do Banco de Dados.</param>
        public static DateTime RetornaPrimeiroDiaSemanaAtual(string pStringConexao)
        {
            // Sunday is 0, so on a Sunday the result is that same day.
            int iDayOfWeek = (int)PegaDataServidor(pStringConexao).DayOfWeek;
            DateTime De = PegaDataServidor(pStringConexao).Subtract(System.TimeSpan.FromDays(iDayOfWeek));

            return new DateTime(De.Year, De.Month, De.Day, 0, 0, 0, 0);
        }

        /// <summary>
        /// Retorna o último dia da semana atual.
        /// </summary>
        /// <param name="pStringConexao">String com a conexão do Banco de Dados.</param>
        public static DateTime RetornaUltimoDiaSemanaAtual(string pStringConexao)
        {
            DateTime PrimeiroDia = FuncoesData.RetornaPrimeiroDiaSemanaAtual(pStringConexao).AddDays(6);

            return new DateTime(PrimeiroDia.Year, PrimeiroDia.Month, PrimeiroDia.Day, 23, 59, 59, 999);
        }

        /// <summary>
        /// Retorna o primeiro dia de qualquer mês do ano.
        /// </summary>
        /// <param name="Mes">Mês que será consultado.</param>
        /// <param name="Year">Ano que será consultado.</param>
        public static DateTime RetornaPrimeiroDiaMes(int Mes, int Year)
        {
            // Mes must be 1 to 12, otherwise the DateTime constructor throws.
            return new DateTime(Year, Mes, 1, 0, 0, 0, 0);
        }

        /// <summary>
        /// Retorna o último dia de qualquer mês do ano.
        /// </summary>
        /// <param name="Mes">Mês que será consultado.</param>
        /// <param name="Year">Ano que será consultado.</param>
        public static DateTime RetornaUltimoDiaMes(int Mes, int Year)
        {
            // DaysInMonth handles leap years, e.g. February 2012 ends on day 29.
            return new DateTime(Year, Mes, DateTime.DaysInMonth(Year, Mes), 23, 59, 59, 999);
        }

        /// <summary>
        /// Retorna o primeiro dia de qualquer mês passado.
        /// </summary>
        /// <param name="pStringConexao">String com a conexão do Banco de Dados.</param>
        public static DateTime RetornaPrimeiroDiaMesPassado(string pStringConexao)
        {
            // January wraps to December of the previous year.
            if (PegaDataServidor(pStringConexao).Month == 1)
                return RetornaPrimeiroDiaMes(12, PegaDataServidor(pStringConexao).Year - 1);
            else
                return RetornaPrimeiroDiaMes(PegaDataServidor(pStringConexao).Month - 1, PegaDataServidor(pStringConexao).Year);
        }

        /// <summary>
        /// Retorna o último dia de qualquer mês passado.
        /// </summary>
        /// <param name="pStringConexao">String com a conexão do Banco de Dados.</param>
        public static DateTime RetornaUltimoDiaMesPassado(string pStringConexao)
        {
            if (PegaDataServidor(pStringConexao).Month == 1)
                return RetornaUltimoDiaMes(12, PegaDataServidor(pStringConexao).Year - 1);
            else
                return RetornaUltimoDiaMes(PegaDataServidor(pStringConexao).Month - 1, PegaDataServidor(pStringConexao).Year);
        }

        /// <summary>
        /// Retorna o primeiro dia corrente de qualquer mês.
        /// </summary>
        /// <param name="pStringConexao">String com a conexão do Banco de Dados.</param>
        public static DateTime RetornaPrimeiroDiaMesCorrente(string pStringConexao)
        {
            return RetornaPrimeiroDiaMes(PegaDataServidor(pStringConexao).Month, PegaDataServidor(pStringConexao).Year);
        }

        /// <summary>
        /// Retorna o último dia corrente de qualquer mês.
        /// </summary>
        /// <param name="pStringConexao">String com a conexão do Banco de Dados.</param>
        public static DateTime RetornaUltimoDiaMesCorrente(string pStringConexao)
        {
            return RetornaUltimoDiaMes(PegaDataServidor(pStringConexao).Month, PegaDataServidor(pStringConexao).Year);
        }

        /// <summary>
        /// Retorna a data concatenada no formato Nome Mês + Ano.
        /// </summary>
        /// <param name="data">Data que será consultada.</param>
        /// <returns>Mês/Ano.</returns>
        public static String RetornaMeseAno(DateTime data)
        {
            return ((Mes)data.Month).ToString() + "/" + data.Year;
        }

        /// <summary>
        /// Retorna o primeiro dia de qualquer ano.
        /// </summary>
        /// <param name="Ano">Ano que será consultado.</param>
        public static DateTime RetornaPrimeiroDiaAno(int Ano)
        {
            return new DateTime(Ano, 1, 1, 0, 0, 0, 0);
        }

        /// <summary>
        /// Retorna o último dia de qualquer ano.
        /// </summary>
        /// <param name="Ano">Ano que será consultado.</param>
        public static DateTime RetornaUltimoDiaAno(int Ano)
        {
            return new DateTime(Ano, 12, DateTime.DaysInMonth(Ano, 12), 23, 59, 59, 999);
        }

        /// <summary>
        /// Retorna o primeiro dia do ano passado.
        /// </summary>
        /// <param name="pStringConexao">String com a conexão do Banco de Dados.</param>
        public static DateTime RetornaPrimeiroDiaAnoPassado(string pStringConexao)
        {
            return RetornaPrimeiroDiaAno(PegaDataServidor(pStringConexao).Year - 1);
        }

        /// <summary>
        /// Retorna o último dia do ano passado.
        /// </summary>
        /// <param name="pStringConexao">String com a conexão do Banco de Dados.</param>
        public static DateTime RetornaUltimoDiaAnoPassado(string pStringConexao)
        {
            return RetornaUltimoDiaAno(PegaDataServidor(pStringConexao).Year - 1);
        }

        /// <summary>
        /// Retorna o primeiro dia do ano atual.
        /// </summary>
        /// <param name="pStringConexao">String com a conexão do Banco de Dados.</param>
        public static DateTime RetornaPrimeiroDiaAnoCorrente(string pStringConexao)
        {
            return RetornaPrimeiroDiaAno(PegaDataServidor(pStringConexao).Year);
        }

        /// <summary>
        /// Retorna o último dia do ano atual.
        /// </summary>
        /// <param name="pStringConexao">String com a conexão do Banco de Dados.</param>
        public static DateTime RetornaUltimoDiaAnoCorrente(string pStringConexao)
        {
            return RetornaUltimoDiaAno(PegaDataServidor(pStringConexao).Year);
        }

        /// <summary>
        /// Pega o ano de uma determinada data.
        /// </summary>
        /// <param name="database">Data a ser consultada.</param>
        public static String RetornaAno(DateTime database)
        {
            return database.Year.ToString();
        }

        /// <summary>
        /// Retorna o primeiro dia de qualquer data no formato (00:00:00,000).
        /// </summary>
        /// <param name="date">Data a ser consultada.</param>
        public static DateTime RetornaPrimeiroDia(DateTime date)
        {
            return new DateTime(date.Year, date.Month, date.Day, 0, 0, 0, 0);
        }

        /// <summary>
        /// Retorna o ultimo dia de qualquer data no formato (23:59:59,999).
        /// </summary>
        /// <param name="date">Data a ser consultada.</param>
        public static DateTime RetornaUltimoDia(DateTime date)
        {
            return new DateTime(date.Year, date.Month, date.Day, 23, 59, 59, 999);
        }

        #endregion
    }
}
