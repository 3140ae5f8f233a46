    namespace CYVIREN.FrameWork.Biblioteca.Templates
    {
        /// <summary>
        /// Each member names the DevExpress editor used for the field; no values are explicit, so
        /// the order sets each number and new members belong at the end.
        /// </summary>
        public enum TiposTemplate
        {
            /// <summary>
            /// Nenhum
            /// </summary>
            Nenhum,
            /// <summary>
            /// GridLookUpEdit
            /// </summary>
            GridLookUpEdit,
            /// <summary>
            /// TextEdit
            /// </summary>
            TextEdit,
            /// <summary>
            /// CheckEdit
            /// </summary>
            CheckEdit,
            /// <summary>
            /// DateEdit
            /// </summary>
            DateEdit,
            /// <summary>
            /// TimeEdit
            /// </summary>
            TimeEdit,
            /// <summary>
            /// PopupContainerEdit
            /// </summary>
            PopupContainerEdit,
            /// <summary>
            /// ButtonEdit
            /// </summary>
            ButtonEdit,
            /// <summary>
            /// SpinEdit
            /// </summary>
            SpinEdit,
            /// <summary>
            /// ComboBoxEdit
            /// </summary>
            ComboBoxEdit,
            /// <summary>
            /// Members from here on have no summary and follow the same naming: the editor is
            /// spelled as in its type name.
            /// </summary>
            ImageComboBoxEdit,
            MRUEdit,
            PictureEdit,
            MemoEdit,
            RadioGroup,
            HyperLinkEdit,
            ImageEdit,
            MemoExEdit,
            ProgressBarControl,
            /// <summary>
            /// Spelled as it stands; renaming changes the member name that references and any
            /// stored text depend on.
            /// </summary>
            MarqeeProgressBarControl,
            CalcEdit,
            ColorEdit,
            /// <summary>
            /// Spelled as it stands; renaming breaks code that references the member by this name.
            /// </summary>
            LookpUpEdit,
            TrackBarControl,
            RangeTrackBarControl,
            FontEdit,
            ZoomTrackBarControl,
            CheckedComboBoxEdit,
            RichTextEdit
        }
    }
