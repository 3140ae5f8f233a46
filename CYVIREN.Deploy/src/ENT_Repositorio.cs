/*
 * Describes a package repository: an optional ID, a description, a numeric code and two directory
 * paths, one for MSI packages and one for their error logs. Both directory setters normalise their
 * input so that a non-empty path is stored ending in a backslash. Reads return the stored value
 * unchanged.
 */
using System;
using CYVIREN.FrameWork.Biblioteca.Atributos;

namespace CYVIREN.Deploy
{
    public class ENT_Repositorio
    {
        /// <summary>
        /// Nullable, so an instance can exist without an ID; it stays null until assigned.
        /// </summary>
        private Nullable<int> aRep_ID;
        private String aRep_Descricao;
        /// <summary>
        /// Plain int with no display attribute; it is 0 until set.
        /// </summary>
        private int aEnd_Codigo;
        private String aDiretorioPacotesMSI;
        private String aDiretorioLogErrosPacotesMSI;

        public ENT_Repositorio() { }


        [Atributos.AtributosdasPropriedades(NomePropriedade = "pRep_ID", Campo = "Rep_ID", Tamanho = 30, Titulo = "ID", Visivel = false, OrdemVisualizacao = 0, TipoCampo = TiposdeCampos.Inteiro)]
        public Nullable<int> pRep_ID
        {
            get { return aRep_ID; }
            set { aRep_ID = value; }
        }

        [Atributos.AtributosdasPropriedades(NomePropriedade = "pRep_Descricao", Campo = "Rep_Descricao", Tamanho = 100, Titulo = "Descrição", Visivel = true, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.Caracter)]
        public String pRep_Descricao
        {
            get { return aRep_Descricao; }
            set { aRep_Descricao = value; }
        }


        public int pEnd_Codigo
        {
            get { return aEnd_Codigo; }
            set { aEnd_Codigo = value; }
        }

        [Atributos.AtributosdasPropriedades(NomePropriedade = "pDiretorioPacotesMSI", Campo = "DiretorioPacotesMSI", Tamanho = 100, Titulo = "Caminho MSI", Visivel = true, OrdemVisualizacao = 2, TipoCampo = TiposdeCampos.Caracter)]
        public String pDiretorioPacotesMSI
        {
            get { return aDiretorioPacotesMSI; }
            set 
            {
                // Null and empty values are stored as given, which also keeps Substring from being
                // called on a zero-length string. Otherwise the last character is checked:
                // "C:\Pacotes" becomes "C:\Pacotes\", while "C:\Pacotes\" is kept, so a trailing
                // backslash is never doubled.
                if (!String.IsNullOrEmpty(value)) 
                {
                    if (value.Substring(value.Length - 1, 1) != (@"\"))
                        value = value + @"\";
                }
                
                aDiretorioPacotesMSI = value; 
            }
        }

        [Atributos.AtributosdasPropriedades(NomePropriedade = "pDiretorioLogErrosPacotesMSI", Campo = "DiretorioLogErrosPacotesMSI", Tamanho = 100, Titulo = "Caminho Log", Visivel = true, OrdemVisualizacao = 3, TipoCampo = TiposdeCampos.Caracter)]
        public String pDiretorioLogErrosPacotesMSI
        {
            get { return aDiretorioLogErrosPacotesMSI; }
            set 
            {
                // Same rule as pDiretorioPacotesMSI: a non-empty path gains a backslash only if it
                // lacks one. A trailing forward slash does not count, so "C:/Logs/" becomes
                // "C:/Logs/\".
                if (!String.IsNullOrEmpty(value)) 
                {
                    if (value.Substring(value.Length - 1, 1) != (@"\"))
                        value = value + @"\";
                }

                aDiretorioLogErrosPacotesMSI = value; 
            }
        }
    }
}
