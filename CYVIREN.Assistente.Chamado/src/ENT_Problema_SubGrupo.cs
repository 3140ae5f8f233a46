/*
 * Describes a problem subgroup with its group, customer and activity flag, and rates it on three
 * GUT scales from which a priority number is derived. The three enums hold the allowed notes and
 * the nullable note properties store them. pPrS_NotaGUT recomputes the priority from whichever
 * notes are set, on every read. pPrS_Ativo keeps a single letter, S or N, internally but shows SIM
 * or NÃO, and its setter accepts either form because it only looks at the first letter.
 * TMP_Problema_SubGrupo derives from this class and forwards several overrides back here.
 */
using System;
using CYVIREN.FrameWork.Biblioteca.Interfaces;
using CYVIREN.FrameWork.Biblioteca.Atributos;
using static CYVIREN.FrameWork.Biblioteca.Atributos.Atributos;
using CYVIREN.FrameWork.Biblioteca.Templates;
using static CYVIREN.FrameWork.Biblioteca.Templates.Templates;

namespace CYVIREN.Assistente.Chamado
{
    /// <summary>
    /// Gravidade runs from 4 to 8 while Urgência and Tendência run from 1 to 5, so with all three
    /// set the sum ranges from 6 to 18. pPrS_NotaGUT adds these underlying values, not the names.
    /// </summary>
    public enum GUT_Gravidade : int { Gravidade_1 = 4, Gravidade_2 = 5, Gravidade_3 = 6, Gravidade_4 = 7, Gravidade_5 = 8 };
    public enum GUT_Urgencia : int { Urgencia_1 = 1, Urgencia_2 = 2, Urgencia_3 = 3, Urgencia_4 = 4, Urgencia_5 = 5 };
    public enum GUT_Tendencia : int { Tendencia_1 = 1, Tendencia_2 = 2, Tendencia_3 = 3, Tendencia_4 = 4, Tendencia_5 = 5 };
    public class ENT_Problema_SubGrupo : IObjeto
    {                 
        private int? aPrS_Codigo;
        private int? aPrG_Codigo;
        private string aPrG_Descricao; 
        private int? aPes_CodigoCliente;
        private string aPes_Fantasia;
        private string aPrS_Descricao;
        /// <summary>
        /// Stores the single letter S or N; the getter reads a null field as S.
        /// </summary>
        private string aPrS_Ativo;
        private string aPrS_Questionamentos;
        private GUT_Gravidade? aPrS_NotaGravidade;
        private GUT_Urgencia? aPrS_NotaUrgencia;  
        private GUT_Tendencia? aPrS_NotaTendencia;

        public ENT_Problema_SubGrupo()
        {
        }

        /// <summary>
        /// Assigns through the properties, so pPrS_Ativo's setter checks the flag here too. Passing
        /// "" throws the S/N exception, passing null fails at value.Equals, and passing "SIM"
        /// stores S.
        /// </summary>
        public ENT_Problema_SubGrupo(int? aPrS_Codigo, int? aPrG_Codigo, string aPrS_Descricao, string aPrS_Ativo, string aPrS_Questionamentos)
        {
            pPrS_Codigo = aPrS_Codigo;                     
            pPrG_Codigo = aPrG_Codigo;
            pPrS_Descricao = aPrS_Descricao; 
            pPrS_Ativo = aPrS_Ativo;
            pPrS_Questionamentos = aPrS_Questionamentos;
        }

        [AtributosdasPropriedades(NomePropriedade = "pPrS_Codigo", Campo = "PrS_Codigo", Tamanho = 30, Titulo = "Código", Visivel = true, OrdemVisualizacao = 0, TipoCampo = TiposdeCampos.Inteiro)]
        public virtual int? pPrS_Codigo
        {
            get { return aPrS_Codigo; }
            set { aPrS_Codigo = value; }
        }

        [AtributosdasPropriedades(NomePropriedade = "pPrS_Descricao", Campo = "PrS_Descricao", Tamanho = 30, Titulo = "Descrição", Visivel = true, OrdemVisualizacao = 1, TipoCampo = TiposdeCampos.String_Maisculo)]
        public virtual String pPrS_Descricao
        {
            get { return aPrS_Descricao; }
            set { aPrS_Descricao = value; }
        }

        [AtributosdasPropriedades(NomePropriedade = "pPrG_Codigo", Campo = "PrG_Codigo", Tamanho = 30, Titulo = "Cód. Grupo", Visivel = false, OrdemVisualizacao = 2, TipoCampo = TiposdeCampos.Inteiro)]
        public virtual int? pPrG_Codigo
        {
            get { return aPrG_Codigo; }
            set { aPrG_Codigo = value; }
        }
        
        [AtributosdasPropriedades(NomePropriedade = "pPrG_Descricao", Campo = "PrG_Descricao", Tamanho = 30, Titulo = "Categoria", Visivel = true, OrdemVisualizacao = 3, TipoCampo = TiposdeCampos.String_Maisculo)]
        public virtual String pPrG_Descricao
        {
            get { return aPrG_Descricao; }
            set { aPrG_Descricao = value; }
        }
                
       [AtributosdasPropriedades(NomePropriedade = "pPrS_Ativo", Campo = "PrS_Ativo", Tamanho = 30, Titulo = "Ativo", Visivel = true, OrdemVisualizacao = 4, TipoCampo = TiposdeCampos.String_Maisculo)]
        public virtual String pPrS_Ativo
        {
            get
            {
                // A null flag is replaced with S in the field itself. Reading the property of a
                // new instance therefore both returns SIM and changes the instance's state.
                if (aPrS_Ativo == null)
                    aPrS_Ativo = "S";

                // Only an exact N reads as NÃO; any other stored letter reads as SIM.
                return (aPrS_Ativo.Equals("N") ? "NÃO" : "SIM");
            }
            set
            {

                // An empty string is rejected here. A null value throws a NullReferenceException
                // from this call before the check can run.
                if (value.Equals(""))
                    throw new Exception("Informe <S>im ou <N>ão.");

                // Keeping only the first character lets the getter's own output round-trip: SIM
                // becomes S and NÃO becomes N.
                String lValor = value.Substring(0, 1);

                // The comparison is case-sensitive, so s or n is rejected. A value such as Sx
                // passes because only its first letter is checked.
                if (!lValor.Equals("S") && !lValor.Equals("N"))
                    throw new Exception("Informe <S>im ou <N>ão.");

                aPrS_Ativo = lValor;
            }
        }

        [AtributosdasPropriedades(NomePropriedade = "pPrS_Questionamentos", Campo = "PrS_Questionamentos", Tamanho = 30, Titulo = "Questões", Visivel = false, OrdemVisualizacao = 5, TipoCampo = TiposdeCampos.String_Maisculo)]
        public virtual String pPrS_Questionamentos
        {
            get { return aPrS_Questionamentos; }
            set { aPrS_Questionamentos = value; }
        }

        public virtual int? pPes_CodigoCliente
        {
            get { return aPes_CodigoCliente; }
            set { aPes_CodigoCliente = value; }
        }

        [TemplatesdasPropriedades(TipoTemplate=TiposTemplate.CYVIREN_CampoRelacionado,ReadOnly=true)]        
        [AtributosdasPropriedades(NomePropriedade = "pPes_Fantasia", Campo = "Pes_Fantasia", Tamanho = 100, Titulo = "Cliente", Visivel = true, OrdemVisualizacao = 6, TipoCampo = TiposdeCampos.String_Maisculo)]
        public virtual String pPes_Fantasia
        {
            get { return aPes_Fantasia; }
            set { aPes_Fantasia = value; }
        }

        // Campos para a "matriz gut"
        [AtributosdasPropriedades(NomePropriedade = "pPrS_NotaGravidade", Campo = "PrS_NotaGravidade", Tamanho = 50,
       Titulo = "Gravidade", Visivel = false, OrdemVisualizacao = 17, TipoCampo = TiposdeCampos.Enum,
       NAOPermitePesquisaeOrdenacao = true)]
        public virtual GUT_Gravidade? pPrS_NotaGravidade
        {
            get { return aPrS_NotaGravidade; }
            set { aPrS_NotaGravidade = value; }
        }

        [AtributosdasPropriedades(NomePropriedade = "pPrS_NotaUrgencia", Campo = "PrS_NotaUrgencia", Tamanho = 50,
                Titulo = "Urgência", Visivel = false, OrdemVisualizacao = 18, TipoCampo = TiposdeCampos.Enum,
                NAOPermitePesquisaeOrdenacao = true)]
        public virtual GUT_Urgencia? pPrS_NotaUrgencia
        {
            get { return aPrS_NotaUrgencia; }
            set { aPrS_NotaUrgencia = value; }
        }

        [AtributosdasPropriedades(NomePropriedade = "pPrS_NotaTendencia", Campo = "PrS_NotaTendencia", Tamanho = 50,
                Titulo = "Tendência", Visivel = false, OrdemVisualizacao = 19, TipoCampo = TiposdeCampos.Enum,
                NAOPermitePesquisaeOrdenacao = true)]
        public virtual GUT_Tendencia? pPrS_NotaTendencia
        {
            get { return aPrS_NotaTendencia; }
            set { aPrS_NotaTendencia = value; }
        }

        /// <summary>
        /// Nota GUT calculada a partir de
        /// pPrS_NotaGravidade
        /// pPrS_NotaUrgencia
        /// pPrS_NotaTendencia
        /// 
        /// A prioridade é inversamente proporcional à soma das notas: 16 - soma.
        /// Sem nenhuma nota informada, não há prioridade.
        /// </summary>
        [AtributosdasPropriedades(NomePropriedade = "pPrS_NotaGUT", Campo = "PrS_NotaGUT", Tamanho = 50,
            Titulo = "Prioridade", Visivel = true, OrdemVisualizacao = 20, TipoCampo = TiposdeCampos.Inteiro,
            NAOPermitePesquisaeOrdenacao = true)]
        public virtual Int32? pPrS_NotaGUT
        {
            // Adds the underlying values of the notes that are set and subtracts the sum from 16;
            // missing notes contribute nothing. Example: Gravidade_1 (4), Urgencia_2 (2) and
            // Tendencia_3 (3) give 9, so the result is 7. With all three set the result runs from
            // 10 down to -2, and with only Urgencia_1 set it is 15.
            get
            {
                // The flag, not the sum, decides between a number and null, so a subgroup with no
                // notes reports null instead of 16.
                bool PrioridadeTemValor = false;

                Int32 SomaNotas = 0;

                if (this.pPrS_NotaGravidade != null)
                {
                    SomaNotas += Convert.ToInt32(this.pPrS_NotaGravidade); 
                    PrioridadeTemValor = true;
                }

                if (this.pPrS_NotaUrgencia != null)
                {
                    SomaNotas += Convert.ToInt32(this.pPrS_NotaUrgencia);
                    PrioridadeTemValor = true;
                }

                if (this.pPrS_NotaTendencia != null)
                {
                    SomaNotas += Convert.ToInt32(this.pPrS_NotaTendencia);
                    PrioridadeTemValor = true;
                }

                if (PrioridadeTemValor)
                {
                    return 16 - SomaNotas;
                }
                else return null;
            }
        }

              
    }
}
