/*
 * Abstract business layer that forwards help-desk queries, ticket inserts and updates, paging
 * moves and date-bounded reports to the data-access object held in pDALChamado. That object must
 * be assigned before any call. Most data methods follow one path: clear aErro, copy pStringConexao
 * into the DAL, call the matching DAL method, then turn a non-empty DAL pErro into an exception.
 * Each method catches its own exceptions, stores the message in pErro and returns a sentinel:
 * null, false, -1 or 0. Callers must therefore check that sentinel or pErro after every call.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using CYVIREN.FrameWork.Biblioteca.Dynamic;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using CYVIREN.FrameWork.Biblioteca.Interfaces;

namespace CYVIREN.Assistente.Chamado
{
    /// <summary>
    /// Every public member is virtual. A concrete subclass such as BLL_Chamado can use them as they
    /// are or override any of them.
    /// </summary>
    public abstract class IBLL_Chamado 
    {
                
        /// <summary>
        /// Stays null until a caller assigns it; nothing here creates a DAL on demand.
        /// </summary>
        private IDAL_Chamado aDALChamado;
        public virtual IDAL_Chamado pDALChamado
        {
            get
            {
                // The getter is only reached inside each method's try block, so this message comes
                // back through pErro with that method's sentinel rather than escaping.
                if (aDALChamado == null)
                    throw new Exception("Objeto DALChamado não foi setado");

                return aDALChamado;
            }
            set { aDALChamado = value; }
        }

        #region Propriedades


        /// <summary>
        /// Copied into the DAL before each forwarded call, so changing it between calls affects the
        /// next query.
        /// </summary>
        private string aStringConexao;

        /// <summary>
        /// Armazena a erro ocorrido no método
        /// </summary>
        public virtual string pErro
        {
            get { return aErro; }
            set { aErro = value; }
        }
        
        /// <summary>
        /// Armazena a string de conexão
        /// </summary>
        public virtual string pStringConexao
        {
            get { return aStringConexao; }
            set { aStringConexao = value; }
        } 
        #endregion

        public virtual IBindingList SelecionaDados(GrupoBusca[] aGruposBusca, ENT_HelpDesk oHelpDesk, Type TipodaLista)
        {
            try
            {
                // Cleared first so that a message left by an earlier call is not mistaken for a
                // failure of this one.
                aErro = "";

                // The string is pushed on every call, not once, so the DAL always runs with the
                // current value of pStringConexao.
                pDALChamado.pStringConexao = pStringConexao;

                IBindingList Lista = pDALChamado.HelpDesk_Seleciona(aGruposBusca, oHelpDesk, TipodaLista);

                // The DAL reports failure through its pErro string rather than by throwing.
                // Rethrowing here sends that text into the catch below, so it ends up in pErro.
                if (!pDALChamado.pErro.Equals(""))
                    throw new Exception(pDALChamado.pErro);

                return Lista;
            }
            catch (Exception err)
            {
                aErro = err.Message;
                // Null marks failure; an empty list that comes back without a DAL error is a
                // successful result.
                return null;
            }
        }

        public virtual int SelecionaIDCliente()
        {
            try
            {
                aErro = "";
                
                // Unlike the other queries, this call does not copy pStringConexao, so the DAL
                // uses whatever connection string it already holds.
                int Pes_Codigo = pDALChamado.SelecionaIDCliente();

                if (!pDALChamado.pErro.Equals(""))
                    throw new Exception(pDALChamado.pErro);

                return Pes_Codigo;
            }
            catch (Exception err)
            {
                aErro = err.Message;
                // -1 is the failure sentinel, kept apart from a real client code.
                return -1;
            }
        }

        public virtual IBindingList SelecionaDados_Interacao(GrupoBusca[] aGruposBusca, ENT_Chamado oChamado, Type TipodaLista)
        {
            try
            {
                aErro = "";

                pDALChamado.pStringConexao = pStringConexao;

                IBindingList Lista = pDALChamado.Chamado_Seleciona(aGruposBusca, oChamado, TipodaLista);

                if (!pDALChamado.pErro.Equals(""))
                    throw new Exception(pDALChamado.pErro);

                return Lista;
            }
            catch (Exception err)
            {
                aErro = err.Message;
                return null;
            }
        }

        public virtual IBindingList SelecionaDados_Cliente(GrupoBusca[] aGruposBusca, ENT_Cliente oCliente, Type TipodaLista)
        {
            try
            {
                aErro = "";

                pDALChamado.pStringConexao = pStringConexao;

                IBindingList Lista = pDALChamado.Cliente_Seleciona(aGruposBusca, oCliente, TipodaLista);

                if (!pDALChamado.pErro.Equals(""))
                    throw new Exception(pDALChamado.pErro);

                return Lista;
            }
            catch (Exception err)
            {
                aErro = err.Message;
                return null;
            }
        }

        public virtual IBindingList SelecionaDados_Categoria(GrupoBusca[] aGruposBusca, ENT_Categoria oCategoria, Type TipodaLista)
        {
            try
            {
                aErro = "";

                pDALChamado.pStringConexao = pStringConexao;

                IBindingList Lista = pDALChamado.Categoria_Seleciona(aGruposBusca, oCategoria, TipodaLista);

                if (!pDALChamado.pErro.Equals(""))
                    throw new Exception(pDALChamado.pErro);

                return Lista;
            }
            catch (Exception err)
            {
                aErro = err.Message;
                return null;
            }
        }

        /// <summary>
        /// Fields are checked in this order: subject, category, contact, email, then each
        /// interaction. Only the first missing value is reported. For example, a ticket with
        /// neither subject nor contact returns false with the subject message alone.
        /// </summary>
        public virtual bool ValidaPropriedadesObrigatorias(ENT_HelpDesk oChamado)
        {
            try
            {
                aErro = "";

                if (String.IsNullOrEmpty(oChamado.pAssunto))
                    throw new Exception("Informe um Assunto válido.");

                if (String.IsNullOrEmpty(oChamado.pCategoria))
                    throw new Exception("Informe uma Categeoria válida.");

                if (String.IsNullOrEmpty(oChamado.pContato))
                    throw new Exception("Informe um contato válido.");

                if (String.IsNullOrEmpty(oChamado.pEmail))
                    throw new Exception("Informe ao menos 1 e-mail válido para receber as interações deste chamado.");

                // Every interaction in pListaChamados needs both an author and a comment. An empty
                // list passes this step.
                foreach (ENT_Chamado oEnt in oChamado.pListaChamados)
                {
                    if (String.IsNullOrEmpty(oEnt.pAutor))
                        throw new Exception("Informe um autor para interação.");

                    if (String.IsNullOrEmpty(oEnt.pComentario))
                        throw new Exception("Informe um comentário para interação.");
                }

                return true;
            }
            catch (Exception err)
            {
                aErro = err.Message;
                return false;
            }
        }

        public virtual bool Novo(ENT_HelpDesk oChamado)
        {
            try
            {
                // Validation leaves its message in aErro. Rethrowing it lets the catch store the
                // same text again. On success the validator has already reset aErro to "".
                if (!ValidaPropriedadesObrigatorias(oChamado))
                    throw new Exception(aErro);

                pDALChamado.pStringConexao = pStringConexao;

                // Success is judged only by the DAL's pErro after the insert.
                pDALChamado.Chamado_Incluir(oChamado);

                if (!pDALChamado.pErro.Equals(""))
                    throw new Exception(pDALChamado.pErro);

                return true;
            }
            catch (Exception err)
            {
                aErro = err.Message;
                return false;
            }
        }

        public virtual bool Alterar(ENT_HelpDesk oChamado)
        {
            try
            {
                if (!ValidaPropriedadesObrigatorias(oChamado))
                    throw new Exception(aErro);

                pDALChamado.pStringConexao = pStringConexao;

                // Same flow as Novo: validation, connection string, then the DAL update, judged by
                // its pErro.
                pDALChamado.Chamado_Alterar(oChamado);

                if (!pDALChamado.pErro.Equals(""))
                    throw new Exception(pDALChamado.pErro);

                return true;
            }
            catch (Exception err)
            {
                aErro = err.Message;
                return false;
            }

        }

        public virtual List<Atributos.AtributosdasPropriedades> SelecionaAtributos(ENT_HelpDesk oChamado)
        {
            try
            {
                aErro = "";

                // Builds the property attribute list for the given entity through the framework's
                // static helper, which reports failure through its own pErro.
                List<Atributos.AtributosdasPropriedades> Lista = CYVIREN.FrameWork.Biblioteca.Atributos.Atributos.SelecionaTodosOsAtributos(oChamado);

                if (!Atributos.pErro.Equals(""))
                    throw new Exception(Atributos.pErro);

                return Lista;
            }
            catch (Exception err)
            {
                aErro = err.Message;
                return null;
            }
        }
         
        public virtual int SetaPaginaAnterior()
        {
            try
            {
                // With paging disabled, the message lands in pErro and the method returns -1.
                if (!this.pDALChamado.pPaginacao.UsaPaginacao)
                    throw new Exception("Paginação desabilitada.");

                // The change is made to the DAL's pPaginacao object, so the new page number stays
                // on that DAL instance. For example, page 3 becomes 2 and 2 is returned.
                this.pDALChamado.pPaginacao.PaginaAtual -= 1;
                return this.pDALChamado.pPaginacao.PaginaAtual;
            }
            catch (Exception err)
            {
                this.aErro = err.Message;
                return -1;
            }
        }

        public virtual int SetaPaginaProxima()
        {
            try
            {
                if (!this.pDALChamado.pPaginacao.UsaPaginacao)
                    throw new Exception("Paginação desabilitada.");

                // Increments the page kept on the DAL's pPaginacao. For example, page 2 becomes 3
                // and 3 is returned.
                this.pDALChamado.pPaginacao.PaginaAtual += 1;
                return this.pDALChamado.pPaginacao.PaginaAtual;
            }
            catch (Exception err)
            {
                this.aErro = err.Message;
                return -1;
            }
        }

        public virtual int SetaPrimeiraPagina()
        {
            try
            {
                if (!this.pDALChamado.pPaginacao.UsaPaginacao)
                    throw new Exception("Paginação desabilitada.");

                this.pDALChamado.pPaginacao.PaginaAtual = 1;
                return this.pDALChamado.pPaginacao.PaginaAtual;
            }
            catch (Exception err)
            {
                this.aErro = err.Message;
                // The first-page and last-page moves return 0 on failure, while the previous and
                // next moves return -1.
                return 0;
            }
        }

        public virtual int SetaUltimaPagina()
        {
            try
            {
                if (!this.pDALChamado.pPaginacao.UsaPaginacao)
                    throw new Exception("Paginação desabilitada.");

                // Jumps to the page count held by the DAL's paging state. For example,
                // TotalPaginas 7 sets and returns page 7.
                this.pDALChamado.pPaginacao.PaginaAtual = this.pDALChamado.pPaginacao.TotalPaginas;
                return this.pDALChamado.pPaginacao.PaginaAtual;
            }
            catch (Exception err)
            {
                this.aErro = err.Message;
                return 0;
            }
        }

        public virtual IBindingList CatalogoServicos_Seleciona(GrupoBusca[] aGruposBusca, ENT_Problema_SubGrupo oProblema_SubGrupo, Type TipodaLista)
        {
            try
            {
                aErro = "";

                pDALChamado.pStringConexao = pStringConexao;

                IBindingList Lista = pDALChamado.CatalogoServicos_Seleciona(aGruposBusca, oProblema_SubGrupo, TipodaLista);

                if (!pDALChamado.pErro.Equals(""))
                    throw new Exception(pDALChamado.pErro);

                return Lista;
            }
            catch (Exception err)
            {
                aErro = err.Message;
                return null;
            }
        }

        public virtual IBindingList SelecionaDados_GrupoProblema(GrupoBusca[] aGruposBusca, ENT_Chamado_GrupoProblema oChamado_GrupoProblema, Type TipodaLista)
        {
            try
            {
                aErro = "";

                pDALChamado.pStringConexao = pStringConexao;

                IBindingList Lista = pDALChamado.Chamado_SelecionaGrupoProblema(aGruposBusca, oChamado_GrupoProblema, TipodaLista);

                if (!pDALChamado.pErro.Equals(""))
                    throw new Exception(pDALChamado.pErro);

                return Lista;
            }
            catch (Exception err)
            {
                aErro = err.Message;
                return null;
            }
        }

        public virtual IBindingList SelecionaDados_SubGrupoProblema(GrupoBusca[] aGruposBusca, ENT_Chamado_SubGrupoProblema oChamado_SubGrupoProblema, Type TipodaLista)
        {
            try
            {
                aErro = "";

                pDALChamado.pStringConexao = pStringConexao;

                IBindingList Lista = pDALChamado.Chamado_SelecionaSubGrupoProblema(aGruposBusca, oChamado_SubGrupoProblema, TipodaLista);

                if (!pDALChamado.pErro.Equals(""))
                    throw new Exception(pDALChamado.pErro);

                return Lista;
            }
            catch (Exception err)
            {
                aErro = err.Message;
                return null;
            }
        }

        public virtual IBindingList MonitoramentoResumo_Seleciona(ENT_Chamado_Resumo oChamado_Resumo, Type TipodaLista, DateTime? DataInicial, DateTime? DataFinal, int? Pes_CodigoCliente)
        {
            try
            {
                aErro = "";

                // Both dates are required. If DataInicial is set but DataFinal is null, the method
                // returns null with this message. Pes_CodigoCliente may be null and is passed
                // through unchanged.
                if (!DataInicial.HasValue || !DataFinal.HasValue)
                {
                    throw new Exception("Data Inicial e Final devem ser informadas.");
                }

                aErro = "";

                pDALChamado.pStringConexao = pStringConexao;

                IBindingList Lista = pDALChamado.MonitoramentoResumo_Seleciona(oChamado_Resumo, TipodaLista, DataInicial, DataFinal, Pes_CodigoCliente);

                if (!pDALChamado.pErro.Equals(""))
                    throw new Exception(pDALChamado.pErro);

                return Lista;
            }
            catch (Exception err)
            {
                aErro = err.Message;
                return null;
            }
        }

        /// <summary>
        /// Same date check and forwarding as MonitoramentoResumo_Seleciona, applied to the backup
        /// report.
        /// </summary>
        public virtual IBindingList Backups_Relatorios(ENT_RelatorioBackups oBackup, Type TipodaLista, DateTime? DataInicial, DateTime? DataFinal, int? Pes_CodigoCliente)
        {
            try
            {
                aErro = "";

                if (!DataInicial.HasValue || !DataFinal.HasValue)
                {
                    throw new Exception("Data Inicial e Final devem ser informadas.");
                }

                aErro = "";

                pDALChamado.pStringConexao = pStringConexao;

                IBindingList Lista = pDALChamado.Backups_Relatorios(oBackup, TipodaLista, DataInicial, DataFinal, Pes_CodigoCliente);

                if (!pDALChamado.pErro.Equals(""))
                    throw new Exception(pDALChamado.pErro);

                return Lista;
            }
            catch (Exception err)
            {
                aErro = err.Message;
                return null;
            }
        }

        /// <summary>
        /// Same date check and forwarding as the other reports, for the per-channel evolution.
        /// </summary>
        public virtual IBindingList Chamados_EvolucaoAtendimento_Canal(ENT_Chamado_EvolucaoAtendimento_Canal oChamado_Evolucao, Type TipodaLista, DateTime? DataInicial, DateTime? DataFinal, int? Pes_CodigoCliente)
        {
            try
            {
                aErro = "";

                if (!DataInicial.HasValue || !DataFinal.HasValue)
                {
                    throw new Exception("Data Inicial e Final devem ser informadas.");
                }

                aErro = "";

                pDALChamado.pStringConexao = pStringConexao;

                IBindingList Lista = pDALChamado.Chamados_EvolucaoAtendimento_Canal(oChamado_Evolucao, TipodaLista, DataInicial, DataFinal, Pes_CodigoCliente);

                if (!pDALChamado.pErro.Equals(""))
                    throw new Exception(pDALChamado.pErro);

                return Lista;
            }
            catch (Exception err)
            {
                aErro = err.Message;
                return null;
            }
        }

        /// <summary>
        /// Same date check and forwarding, with the per-category evolution entity passed to the
        /// DAL.
        /// </summary>
        public virtual IBindingList Chamados_EvolucaoAtendimento_Categoria(ENT_Chamado_EvolucaoAtendimento_Categoria oChamado_Evolucao, Type TipodaLista, DateTime? DataInicial, DateTime? DataFinal, int? Pes_CodigoCliente)
        {
            try
            {
                aErro = "";

                if (!DataInicial.HasValue || !DataFinal.HasValue)
                {
                    throw new Exception("Data Inicial e Final devem ser informadas.");
                }

                aErro = "";

                pDALChamado.pStringConexao = pStringConexao;

                IBindingList Lista = pDALChamado.Chamados_EvolucaoAtendimento_Categoria(oChamado_Evolucao, TipodaLista, DataInicial, DataFinal, Pes_CodigoCliente);

                if (!pDALChamado.pErro.Equals(""))
                    throw new Exception(pDALChamado.pErro);

                return Lista;
            }
            catch (Exception err)
            {
                aErro = err.Message;
                return null;
            }
        }

        /// <summary>
        /// Same date check and forwarding, for the per-department evolution.
        /// </summary>
        public virtual IBindingList Chamados_EvolucaoAtendimento_Departamento(ENT_Chamado_EvolucaoAtendimento_Departamentos oChamado_Evolucao, Type TipodaLista, DateTime? DataInicial, DateTime? DataFinal, int? Pes_CodigoCliente)
        {
            try
            {
                aErro = "";

                if (!DataInicial.HasValue || !DataFinal.HasValue)
                {
                    throw new Exception("Data Inicial e Final devem ser informadas.");
                }

                aErro = "";

                pDALChamado.pStringConexao = pStringConexao;

                IBindingList Lista = pDALChamado.Chamados_EvolucaoAtendimento_Departamento(oChamado_Evolucao, TipodaLista, DataInicial, DataFinal, Pes_CodigoCliente);

                if (!pDALChamado.pErro.Equals(""))
                    throw new Exception(pDALChamado.pErro);

                return Lista;
            }
            catch (Exception err)
            {
                aErro = err.Message;
                return null;
            }
        }

        #region Propriedades
        /// <summary>
        /// Starts as "" so pErro reads empty before any method has run.
        /// </summary>
        private string aErro = "";
        #endregion
    }
}
