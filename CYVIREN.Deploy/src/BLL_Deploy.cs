/*
 * Business-layer wrapper that forwards selection requests to a DAL_Deploy object: installations,
 * installation-package links, packages and repositories. It also reads the property attribute
 * lists of the entity types. Each method clears pErro, makes its call, and turns any failure into
 * a message in pErro plus a null (or -1) return, so callers check pErro instead of catching
 * exceptions. pDAL_Deploy and pStringConexao must both be set before any data call. Paging state
 * lives in the DAL's pPaginacao.
 */
namespace CYVIREN.Deploy
{
   #region [Bibliotecas]
   using System;
   using System.Collections.Generic;
   using System.ComponentModel;
   using System.Data.SqlClient;
   using CYVIREN.Assistente.Cloud;
   using CYVIREN.FrameWork.Biblioteca.Atributos;
   using CYVIREN.FrameWork.Biblioteca.Dynamic;
   using CYVIREN.FrameWork.GridControl;
   #endregion
   
  public class BLL_Deploy
  {
     #region [Propriedades e Atributos]

     private DAL_Deploy aDAL_Deploy = null;

     /// <summary>
     /// The getter throws when no DAL was assigned. Each method reads it inside its try, so that
     /// exception ends up as the text of pErro rather than escaping to the caller.
     /// </summary>
     public virtual DAL_Deploy pDAL_Deploy
     {
        get
        {
           if (aDAL_Deploy == null)
              throw new Exception("Objeto DAL_Deploy não foi setado.");
           return aDAL_Deploy;
        }
        set
        {
           aDAL_Deploy = value;
        }
     }

     public virtual string pErro
     {
        get
        {
           return aErro;
        }
        set
        {
           aErro = value;
        }
     }

     /// <summary>
     /// An empty string means the last call succeeded. Every method resets it to "" on entry and
     /// compares the DAL's own error against "".
     /// </summary>
     private String aErro = "";
     
     private string aStringConexao = "";
     
      public virtual string pStringConexao
      {
         get
         {
            return aStringConexao;
         }
         set
         {
            aStringConexao = value;
         }
      }
     #endregion

     #region [Metodos]
     public virtual System.ComponentModel.IBindingList Instalacao_SelecionaDados (GrupoBusca[] aGruposBusca, ENT_Instalacao oInstalacao, System.Type TipodaLista)
     {
        #region [Codigo]
        try
        {
           aErro = "";
           // The connection string is copied onto the DAL on every call, so a change to
           // pStringConexao takes effect on the next selection.
           pDAL_Deploy.pStringConexao = pStringConexao;
           var lrec = pDAL_Deploy.Instalacao_Seleciona(aGruposBusca, oInstalacao, TipodaLista);
           // The DAL reports failure through its pErro instead of throwing. Rethrowing sends that
           // message through the same catch, so this layer's pErro receives it and null is
           // returned.
           if (!pDAL_Deploy.pErro.Equals(""))
              throw new Exception(pDAL_Deploy.pErro);
           return lrec;
        }
        catch (Exception E)
        {
           aErro = E.Message;
           return null;
        }
        #endregion
     }
     /// <summary>
     /// Takes an ENT_Pacote filter and passes it to the installation-package query. It follows the
     /// same reset, copy, check and rethrow sequence as the installation selection.
     /// </summary>
     public virtual System.ComponentModel.IBindingList Instalacao_Pacote_SelecionaDados(GrupoBusca[] aGruposBusca, ENT_Pacote oInstalacao, System.Type TipodaLista)
     {
       #region [Codigo]
        try
        {
           aErro = "";
           pDAL_Deploy.pStringConexao = pStringConexao;
           var lrec = pDAL_Deploy.Instalacao_Pacote_Seleciona(aGruposBusca, oInstalacao, TipodaLista);
           if (!pDAL_Deploy.pErro.Equals(""))
              throw new Exception(pDAL_Deploy.pErro);
           return lrec;
        }
        catch (Exception E)
        {
           aErro = E.Message;
           return null;
        }
       #endregion
     }
    
     public virtual List<FrameWork.Biblioteca.Atributos.Atributos.AtributosdasPropriedades> SelecionaAtributos(ENT_Instalacao oInstalacao)
     {
       #region [Codigo]
        try
        {
           aErro = "";
           // Attribute lookups use the static Atributos helper and its static pErro. No DAL or
           // connection string is involved, so these overloads work even when pDAL_Deploy is
           // unset.
           var Atributos = FrameWork.Biblioteca.Atributos.Atributos.SelecionaTodosOsAtributos(oInstalacao);
           if (!FrameWork.Biblioteca.Atributos.Atributos.pErro.Equals(""))
              throw new Exception(FrameWork.Biblioteca.Atributos.Atributos.pErro);
           return Atributos;
        }
        catch (Exception E)
        {
           aErro = E.Message;
           return null;
        }
       #endregion
     }
     /// <summary>
     /// Same sequence as the other selections, with the package query and an ENT_Pacote filter.
     /// </summary>
     public virtual System.ComponentModel.IBindingList Pacote_SelecionaDados(GrupoBusca[] aGruposBusca, ENT_Pacote oPacote, System.Type TipodaLista)
     {
       #region [Codigo]
        try
        {
           aErro = "";
           pDAL_Deploy.pStringConexao = pStringConexao;
           var lrec = pDAL_Deploy.Pacote_Seleciona(aGruposBusca, oPacote, TipodaLista);
           if (!pDAL_Deploy.pErro.Equals(""))
              throw new Exception(pDAL_Deploy.pErro);
           return lrec;
        }
        catch (Exception E)
        {
           aErro = E.Message;
           return null;
        }
       #endregion
     }
     public virtual List<FrameWork.Biblioteca.Atributos.Atributos.AtributosdasPropriedades> SelecionaAtributos(ENT_Pacote oPacote)
     {
       #region [Codigo]
        try
        {
           aErro = "";
           var Atributos = FrameWork.Biblioteca.Atributos.Atributos.SelecionaTodosOsAtributos(oPacote);
           if (!FrameWork.Biblioteca.Atributos.Atributos.pErro.Equals(""))
              throw new Exception(FrameWork.Biblioteca.Atributos.Atributos.pErro);
           return Atributos;
        }
        catch (Exception E)
        {
           aErro = E.Message;
           return null;
        }
       #endregion
     }
     /// <summary>
     /// Same sequence as the other selections, with the repository query and an ENT_Repositorio
     /// filter.
     /// </summary>
     public virtual System.ComponentModel.IBindingList Repositorio_SelecionaDados(GrupoBusca[] aGruposBusca, ENT_Repositorio oRepositorio, System.Type TipodaLista)
     {
       #region [Codigo]
        try
        {
           aErro = "";
           pDAL_Deploy.pStringConexao = pStringConexao;
           var lrec = pDAL_Deploy.Repositorio_Seleciona(aGruposBusca, oRepositorio, TipodaLista);
           if (!pDAL_Deploy.pErro.Equals(""))
              throw new Exception(pDAL_Deploy.pErro);
           return lrec;
        }
        catch (Exception E)
        {
           aErro = E.Message;
           return null;
        }
       #endregion
     }
     public virtual List<FrameWork.Biblioteca.Atributos.Atributos.AtributosdasPropriedades> SelecionaAtributos(ENT_Repositorio oRepositorio)
     {
       #region [Codigo]
        try
        {
           aErro = "";
           var Atributos = FrameWork.Biblioteca.Atributos.Atributos.SelecionaTodosOsAtributos(oRepositorio);
           if (!FrameWork.Biblioteca.Atributos.Atributos.pErro.Equals(""))
              throw new Exception(FrameWork.Biblioteca.Atributos.Atributos.pErro);
           return Atributos;
        }
        catch (Exception E)
        {
           aErro = E.Message;
           return null;
        }
       #endregion
     }
     /// <summary>
     /// Moves the DAL's paging back one page and returns the new page number; for example,
     /// PaginaAtual 3 becomes 2 and 2 is returned. When paging is off, or the DAL is unset, it
     /// returns -1 and pErro holds the message.
     /// </summary>
     public virtual int SetaPaginaAnterior()
     {
        #region [Codigo]
        try
        {
           aErro = "";
           if (pDAL_Deploy.pPaginacao.UsaPaginacao == false)
              throw new Exception("Paginação desabilitada.");
           pDAL_Deploy.pPaginacao.PaginaAtual = pDAL_Deploy.pPaginacao.PaginaAtual - 1;
           return pDAL_Deploy.pPaginacao.PaginaAtual;
        }
        catch (Exception E)
        {
           aErro = E.Message;
           return -1;
        }
        #endregion
     }
     #endregion
  }
}
