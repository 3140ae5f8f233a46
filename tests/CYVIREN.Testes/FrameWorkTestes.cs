/*
 * Checks helpers of the framework library in memory. These are a dynamic predicate builder over
 * IQueryable with search groups, paging and grid filter strings; date and holiday functions; Clone
 * on an IObjeto; proportional apportionment; and encryption with reading of app config keys. Only
 * the waiting-form test needs the UI, so the class joins the "Tela" collection and runs that test
 * through tela.Executa.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CYVIREN.FrameWork.Biblioteca.Criptografia;
using CYVIREN.FrameWork.Biblioteca.DataBase;
using CYVIREN.FrameWork.Biblioteca.Dynamic;
using CYVIREN.FrameWork.Biblioteca.Forms;
using CYVIREN.FrameWork.Biblioteca.Funcoes.Data;
using CYVIREN.FrameWork.Biblioteca.Funcoes.Matematicas;
using CYVIREN.FrameWork.Biblioteca.Interfaces;
using Xunit;

namespace CYVIREN.Testes
{
    /// <summary>The framework library (CYVIREN.FrameWork.Biblioteca): dates, object copies, apportionment, cryptography, waiting form.</summary>
    [Collection("Tela")]
    public class FrameWorkTestes
    {
        private readonly TelaPrincipal tela;

        public FrameWorkTestes(TelaPrincipal tela)
        {
            this.tela = tela;
        }

        public class Endereco
        {
            public int End_Codigo { get; set; }
        }

        public class Conta
        {
            public int Codigo { get; set; }
            public string Nome { get; set; }
            public Endereco Endereco { get; set; }
        }

        /// <summary>
        /// Seven accounts: even codes are named "Backup", odd codes "Nuvem". End_Codigo is i % 3,
        /// giving 1, 2, 0, 1, 2, 0, 1 for codes 1 to 7. The array is shared by the tests and never
        /// changed.
        /// </summary>
        private static readonly Conta[] Contas = Enumerable.Range(1, 7).Select(i => new Conta
        {
            Codigo = i,
            Nome = (i % 2 == 0 ? "Backup " : "Nuvem ") + i,
            Endereco = new Endereco { End_Codigo = i % 3 }
        }).ToArray();

        [Fact]
        public void PredicadoComVariosGruposEPaginacao()
        {
            // The null group between the two is skipped without error. The empty value for Codigo
            // does not narrow the result, since Backup 4 and 6 both come back.
            GrupoBusca[] grupos =
            {
                new GrupoBusca_E(new[] { "Nome", "Codigo" }, new[] { PredicadoDinamico.ModoBusca.Contem, PredicadoDinamico.ModoBusca.Igual },
                    new[] { PredicadoDinamico.TipoBusca.Texto, PredicadoDinamico.TipoBusca.Inteiro }, new object[] { "Backup", "" }),
                null,
                new GrupoBusca_E(new[] { "Endereco.End_Codigo" }, new[] { PredicadoDinamico.ModoBusca.Diferente },
                    new[] { PredicadoDinamico.TipoBusca.Inteiro }, new object[] { "2" })
            };
            // TotalRegistrosRetornados counts matches before paging, so it reads 2 while the page
            // holds one row.
            Paginacao paginacao = new Paginacao { UsaPaginacao = true, TotalRegistrosPorPagina = 1, PaginaAtual = 2 };

            // Backup 2, 4 and 6 match the text; 2 % 3 == 2 is left out; page 2 of one row is Backup 6.
            Assert.Equal(new[] { 6 }, PredicadoDinamico.MontaPredicado(null, Contas.AsQueryable(), grupos, paginacao).Select(c => c.Codigo));
            Assert.Equal(2, paginacao.TotalRegistrosRetornados);
            // Without paging, both matches are returned: codes 4 and 6.
            Assert.Equal(new[] { 4, 6 }, PredicadoDinamico.MontaPredicado(null, Contas.AsQueryable(), grupos, null).Select(c => c.Codigo));
            // OrderBy taking a property name as a string comes from the Dynamic namespace.
            Assert.Equal(new[] { 7, 6, 5 }, Contas.AsQueryable().OrderBy("Codigo").Reverse().Take(3).Select(c => c.Codigo));

            // Converts the grid's filter string into search groups. "Nuvem" matches codes 1, 3, 5,
            // 7, and "> 3" keeps 5 and 7.
            DevExpress.XtraGrid.Views.Grid.GridView grade = new DevExpress.XtraGrid.Views.Grid.GridView { ActiveFilterString = "Contains([Nome], 'Nuvem') And [Codigo] > 3" };
            GrupoBusca[] doFiltro = PredicadoDinamico.DevolveGrupoBuscaFiltrosGridDevExpress(grade, null).ToArray();
            Assert.Equal(new[] { 5, 7 }, PredicadoDinamico.MontaPredicado(null, Contas.AsQueryable(), doFiltro, null).Select(c => c.Codigo));
        }

        [Fact]
        public void DatasFeriadosTrimestresSemanasEMeses()
        {
            Assert.Equal(new DateTime(2024, 3, 31), FuncoesData.ObterDomingoDePascoa(2024));
            // Carnival Sunday falls 49 days before Easter Sunday, as the two expectations agree.
            Assert.Equal(new DateTime(2024, 2, 11), FuncoesData.ObterDomingoDeCarnaval(2024));
            // In these expectations, the start is the third Sunday of October.
            Assert.Equal(new DateTime(2026, 10, 18), FuncoesData.ObterInicioHorarioVerao(2026));
            // The third Sunday of February 2026 is Carnival Sunday, so the end moves a week on.
            Assert.Equal(new DateTime(2026, 2, 22), FuncoesData.ObterFimHorarioVerao(2025));
            // ObterFimHorarioVerao(ano) gives the end of the season that starts in ano, so the
            // result falls in the following year.
            Assert.Equal(new DateTime(2027, 2, 21), FuncoesData.ObterFimHorarioVerao(2026));

            Assert.Equal(Trimestre.Terceiro, FuncoesData.RetornaTrimestre(Mes.Agosto));
            Assert.Equal(new DateTime(2026, 4, 1), FuncoesData.RetornaPrimeiroDiaTrimestre(2026, Trimestre.Segundo));
            Assert.Equal(new DateTime(2026, 9, 30, 23, 59, 59, 999), FuncoesData.RetornaUltimoDiaTrimestre(2026, Trimestre.Terceiro));
            // Weeks start on Sunday: a Wednesday maps to the Sunday three days before, and a
            // Sunday maps to itself.
            Assert.Equal("13 Dezembro 2026", FuncoesData.RetornaPrimeiroDiaSemanaComMesAno(new DateTime(2026, 12, 16)));
            Assert.Equal("13 Dezembro 2026", FuncoesData.RetornaPrimeiroDiaSemanaComMesAno(new DateTime(2026, 12, 13)));
            // The time of day is dropped from the returned Sunday.
            Assert.Equal(new DateTime(2026, 12, 13), FuncoesData.RetornaPrimeiroDiaSemana(new DateTime(2026, 12, 16, 14, 30, 0)));
            Assert.Equal(new DateTime(2026, 12, 13), FuncoesData.RetornaPrimeiroDiaSemana(new DateTime(2026, 12, 13, 9, 0, 0)));
            Assert.Equal("Fevereiro/2024", FuncoesData.RetornaMeseAno(new DateTime(2024, 2, 10)));
            Assert.Equal(29, FuncoesData.RetornaUltimoDiaMes(2, 2024).Day);

            // An end earlier in the hour but on the same day passes, so only the dates are
            // compared.
            Assert.True(FuncoesData.ValidaPeriodo(new DateTime(2026, 1, 1, 10, 0, 0), new DateTime(2026, 1, 1, 8, 0, 0)));
            Assert.False(FuncoesData.ValidaPeriodo(new DateTime(2026, 1, 2), new DateTime(2026, 1, 1)));
            // pErro is static and holds the message of the last failed validation.
            Assert.Equal("Data final é menor que a data inicial.", FuncoesData.pErro);
        }

        /// <summary>An object with lists its constructor fills or leaves null.</summary>
        public class Cadastro : IObjeto
        {
            /// <summary>
            /// Only pCodigos is created by the constructor; the array and the BindingList stay null
            /// unless set.
            /// </summary>
            public List<int> pCodigos { get; set; } = new List<int>();
            public string[] pTelefones { get; set; }
            public BindingList<Endereco> pEnderecos { get; set; }
        }

        [Fact]
        public void CloneCopiaListasDeValoresVetoresEListasQueOConstrutorNaoCria()
        {
            Endereco endereco = new Endereco { End_Codigo = 10 };
            Cadastro original = new Cadastro { pCodigos = { 3, 5 }, pTelefones = new[] { "3333-0000", "9999-0000" }, pEnderecos = new BindingList<Endereco> { endereco } };

            // Clone gives the array and the BindingList new instances, but holds the same Endereco
            // object, compared here by reference.
            Cadastro copia = (Cadastro)original.Clone();

            Assert.Equal(new[] { 3, 5 }, copia.pCodigos);
            Assert.Equal(new[] { "3333-0000", "9999-0000" }, copia.pTelefones);
            Assert.NotSame(original.pTelefones, copia.pTelefones);
            Assert.Equal(new[] { endereco }, copia.pEnderecos);
            Assert.NotSame(original.pEnderecos, copia.pEnderecos);
        }

        [Fact]
        public void RateioFechaOValorEPoeADiferencaNoPrimeiro()
        {
            BindingList<ItensRatear> itens = new BindingList<ItensRatear>
            {
                new ItensRatear(new[] { "A" }, 1m), new ItensRatear(new[] { "B" }, 1m), new ItensRatear(new[] { "C" }, 1m)
            };
            BindingList<ItensRatear> rateado = FuncoesMatematicas.DevolveValorRateado(itens, 10m);

            // Ten split over three equal weights gives 3.33 each, totalling 9.99. The missing 0.01
            // goes to the first item, giving 3.34. Weights 30 and 70 split 10 exactly into 3 and
            // 7.
            Assert.Equal(new[] { 3.34m, 3.33m, 3.33m }, rateado.Select(i => i.pValorRateio));
            Assert.Equal(new[] { 3m, 7m }, FuncoesMatematicas.DevolveValorRateado(new BindingList<ItensRatear>
            {
                new ItensRatear(new[] { "A" }, 30m), new ItensRatear(new[] { "B" }, 70m)
            }, 10m).Select(i => i.pValorRateio));
            // A zero total returns null instead of a list.
            Assert.Null(FuncoesMatematicas.DevolveValorRateado(itens, 0m));
        }

        [Fact]
        public void CriptografiaIdaEVoltaELeituraDoAppConfig()
        {
            // Every provider in CriptProvider must round-trip the same text and produce something
            // different from it.
            foreach (CriptProvider provedor in Enum.GetValues(typeof(CriptProvider)))
            {
                Criptografia criptografia = new Criptografia(provedor);
                string cifrado = criptografia.Encriptar("Data Source=127.0.0.1;Initial Catalog=NetworkSolution");
                Assert.NotEqual("Data Source=127.0.0.1;Initial Catalog=NetworkSolution", cifrado);
                Assert.Equal("Data Source=127.0.0.1;Initial Catalog=NetworkSolution", criptografia.Decriptar(cifrado));
            }

            Criptografia leitor = new Criptografia();
            // CriaAppConfig returns the file path that PegaChaveApp reads from.
            leitor.pCaminhoAppConfig = Apoio.CriaAppConfig("<add key=\"ConnectionString\" value=\"Data Source=127.0.0.1\"/>" +
                "<add key=\"Identificacao\" value=\"" + leitor.Encriptar("CLIENTE-42") + "\"/>");
            Assert.Equal("Data Source=127.0.0.1", leitor.PegaChaveApp("ConnectionString"));
            // The second argument 1 decrypts the stored value. A missing key gives "" and puts the
            // key's name in pErro.
            Assert.Equal("CLIENTE-42", leitor.PegaChaveApp("Identificacao", 1));
            Assert.Equal("", leitor.PegaChaveApp("Inexistente"));
            Assert.Contains("Inexistente", leitor.pErro);
        }

        [Fact]
        public void MensagemAguardeAbreEFecha()
        {
            tela.Executa(principal =>
                {
                    // 100 is accepted, while the assignment of 99 at the end throws.
                    FRM_MensagemAguarde aguarde = new FRM_MensagemAguarde { pTempoTimer = 100 };
                    bool exibida = false;
                    aguarde.Shown += (s, e) =>
                    {
                        exibida = aguarde.Visible;
                        // BeginInvoke defers FinalizaTela until the Shown handler has returned;
                        // exibida records whether the form was visible when shown.
                        aguarde.BeginInvoke(new Action(aguarde.FinalizaTela));
                    };
                    aguarde.MostraTela();

                    Assert.True(Apoio.Aguarda(() => exibida && !aguarde.Visible));
                    Assert.Throws<Exception>(() => aguarde.pTempoTimer = 99);
                });
        }
    }
}
