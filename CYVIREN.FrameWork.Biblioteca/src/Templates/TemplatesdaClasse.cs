#region Namespaces

using System;

#endregion

namespace CYVIREN.FrameWork.Biblioteca.Templates
{
    public static partial class Templates
    {
        #region Class TemplatesdaClasse

        /// <summary>
        /// Settings for a whole entity: its large and small icons and whether column titles are
        /// standardised.
        /// </summary>
        [AttributeUsage(AttributeTargets.Class)]
        [Serializable()]
        public sealed class TemplatesdaClasse : System.Attribute
        {
            #region Variáveis Privadas

            private string aImageLarge;
            private string aImageSmall;
            private bool atbl_PadronizarTituloColunas;

            #endregion

            #region Construtores

            /// <summary>
            /// Icons stay null and titles are not standardised unless named arguments set them.
            /// </summary>
            public TemplatesdaClasse()
            {
            }

            #endregion

            #region Propriedades

            /// <summary>
            /// Name of the embedded resource of the large icon.
            /// </summary>
            public string ImageLarge
            {
                get { return aImageLarge; }
                set { aImageLarge = value; }
            }

            /// <summary>
            /// Name of the embedded resource of the small icon.
            /// </summary>
            public string ImageSmall
            {
                get { return aImageSmall; }
                set { aImageSmall = value; }
            }

            public bool tbl_PadronizarTituloColunas
            {
                get { return atbl_PadronizarTituloColunas; }
                set { atbl_PadronizarTituloColunas = value; }
            }

            #endregion
        }

        #endregion
    }
}
