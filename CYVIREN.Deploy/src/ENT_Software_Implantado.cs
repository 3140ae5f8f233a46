/*
 * Holds one entry of installed-software data: name, manufacturer, version and uninstall command,
 * each a plain string with no checks on set. The attribute on each property gives its title, a
 * length of 100 and a display order from 0 to 3, and marks all four as visible.
 */
using System;
using CYVIREN.FrameWork.Biblioteca.Atributos;

namespace CYVIREN.Deploy
{
    public class ENT_Software_Implantado
    {
        private String aNome;
        private String aFabricante;
        private String aVersao;
        private String aComandoDesinstalacao;

        [Atributos.AtributosdasPropriedades(NomePropriedade = "Nome", Campo = "Nome", Tamanho = 100, Titulo = "Nome", Visivel = true, OrdemVisualizacao = 0, TipoCampo = TiposdeCampos.Caracter)]
        public String Nome
        {
            get { return aNome; }
            set { aNome = value; }
        }

        [Atributos.AtributosdasPropriedades(NomePropriedade = "Fabricante", Campo = "Fabricante", Tamanho = 100, Titulo = "Fabricante", Visivel = true, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.Caracter)]
        public String Fabricante
        {
            get { return aFabricante; }
            set { aFabricante = value; }
        }

        [Atributos.AtributosdasPropriedades(NomePropriedade = "Versao", Campo = "Versao", Tamanho = 100, Titulo = "Versão", Visivel = true, OrdemVisualizacao = 2, TipoCampo = TiposdeCampos.Caracter)]
        public String Versao
        {
            get { return aVersao; }
            set { aVersao = value; }
        }

        /// <summary>
        /// Kept only as text; nothing in this class runs or parses the command.
        /// </summary>
        [Atributos.AtributosdasPropriedades(NomePropriedade = "ComandoDesinstalacao", Campo = "ComandoDesinstalacao", Tamanho = 100, Titulo = "Desinstalação", Visivel = true, OrdemVisualizacao = 3, TipoCampo = TiposdeCampos.Caracter)]
        public String ComandoDesinstalacao
        {
            get { return aComandoDesinstalacao; }
            set { aComandoDesinstalacao = value; }
        }

        /// <summary>
        /// Leaves all four fields null until each property is assigned.
        /// </summary>
        public ENT_Software_Implantado() { }
    }
}
