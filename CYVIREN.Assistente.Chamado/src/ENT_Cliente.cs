/*
 * Holds a customer record with a code, name, phone and sponsor e-mail, all visible and ordered 0
 * to 3 by their attributes. Only the parameterless constructor exists, so every value starts null
 * and is filled through the setters.
 */
using System;
using CYVIREN.FrameWork.Biblioteca.Interfaces;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using static CYVIREN.FrameWork.Biblioteca.Atributos.Atributos;
using CYVIREN.FrameWork.Biblioteca.Templates;

namespace CYVIREN.Assistente.Chamado
{
    public class ENT_Cliente : IObjeto
    {        
        private int? aId;
        private string aNomeRazao;
        private string aTelefone1;                
        private String aEmail_Sponsor;

        public ENT_Cliente()
        {
        }

        /// <summary>
        /// pId is a nullable int, so a new instance reports null rather than 0 until a code is
        /// assigned.
        /// </summary>
        [AtributosdasPropriedades(NomePropriedade = "pId", Campo = "Id", Tamanho = 30, Titulo = "Código", Visivel = true, OrdemVisualizacao = 0, TipoCampo = TiposdeCampos.Inteiro)]
        public virtual int? pId
        {
            get { return aId; }
            set { aId = value; }
        }

        [AtributosdasPropriedades(NomePropriedade = "pNomeRazao", Campo = "NomeRazao", Tamanho = 150, Titulo = "Nome/Razão", Visivel = true, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.String_Maisculo)]
        public virtual String pNomeRazao
        {
            get { return aNomeRazao; }
            set { aNomeRazao = value; }
        }

        [AtributosdasPropriedades(NomePropriedade = "pTelefone1", Campo = "Telefone1", Tamanho = 150, Titulo = "Telefone", Visivel = true, OrdemVisualizacao = 2, TipoCampo = TiposdeCampos.String_Maisculo)]
        public virtual String pTelefone1
        {
            get { return aTelefone1; }
            set { aTelefone1 = value; }
        }

        /// <summary>
        /// The Campo name ClA_EmailSponsor differs from the property name, unlike the other three
        /// properties, whose Campo only drops the p prefix.
        /// </summary>
        [AtributosdasPropriedades(NomePropriedade = "pEmail_Sponsor", Campo = "ClA_EmailSponsor", Tamanho = 150, Titulo = "Email Responsável", Visivel = true, OrdemVisualizacao = 3, TipoCampo = TiposdeCampos.String_Maisculo)]
        public virtual String pEmail_Sponsor
        {
            get { return aEmail_Sponsor; }
            set { aEmail_Sponsor = value; }
        }
    }
}
