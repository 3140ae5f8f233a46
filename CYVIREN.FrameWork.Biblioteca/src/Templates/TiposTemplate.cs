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
            RichTextEdit,
            /// <summary>
            /// Text editor with an edit mask.
            /// </summary>
            MaskedEdit,
            /// <summary>
            /// Text editor that hides what is typed.
            /// </summary>
            TextEditPassWord,

            /// <summary>
            /// From here on, other names the modules use for the same editors; each equals its
            /// member. Text and TextEditFaceTime share a case with a TextEdit name in the grid
            /// switches, so they name Nenhum, the default that also gets a text editor there.
            /// </summary>
            Text = Nenhum,
            TextEditFaceTime = Nenhum,
            Texto = TextEdit,
            paisTexto = TextEdit,
            cSTRING = TextEdit,
            Leitura = TextEdit,
            SomenteLeitura = TextEdit,
            CYVIREN_Somente_Leitura = TextEdit,
            PERSONALIZADO = TextEdit,
            ApenasGrid = TextEdit,
            GridMoeda = TextEdit,
            CYVIREN_CampoRelacionado = TextEdit,
            paisCpf = MaskedEdit,
            GridPesquisa = GridLookUpEdit,
            Lookup = GridLookUpEdit,
            paisDetalhe = GridLookUpEdit,
            Botao = ButtonEdit,
            Button = ButtonEdit,
            paisEditButton = ButtonEdit,
            Calculadora = CalcEdit,
            Calc = CalcEdit,
            paisCalculadora = CalcEdit,
            CheckedComboBox = CheckedComboBoxEdit,
            CheckComboBox = CheckedComboBoxEdit,
            paisCbxCheck = CheckedComboBoxEdit,
            paisCheckbox = CheckEdit,
            cBOOL = CheckEdit,
            CYVIREN_Grid_Checkbox = CheckEdit,
            Cor = ColorEdit,
            paisCorrente = ColorEdit,
            ComboBox = ComboBoxEdit,
            paisCbx = ComboBoxEdit,
            Data = DateEdit,
            Date = DateEdit,
            DataEdit = DateEdit,
            paisData = DateEdit,
            cDATETIME = DateEdit,
            Hora = TimeEdit,
            Time = TimeEdit,
            DataHoraEdit = TimeEdit,
            paisHora = TimeEdit,
            Tempo = TimeEdit,
            PopupContainer = PopupContainerEdit,
            DropdDown = PopupContainerEdit,
            paisPainelEdit = PopupContainerEdit,
            paisSpin = SpinEdit,
            ImageComboBox = ImageComboBoxEdit,
            paisImagemCombo = ImageComboBoxEdit,
            ImageMRUEdit = MRUEdit,
            paisImagemMru = MRUEdit,
            paisImagemPicture = PictureEdit,
            Memo = MemoEdit,
            paisMemo = MemoEdit,
            paisRadiogroup = RadioGroup,
            paisHyperlink = HyperLinkEdit,
            paisImagem = ImageEdit,
            paisMemoEx = MemoExEdit,
            paisBarra = ProgressBarControl,
            MarqueeProgressBarControl = MarqeeProgressBarControl,
            paisMarqee = MarqeeProgressBarControl,
            LookUpEdit = LookpUpEdit,
            LockupEdit = LookpUpEdit,
            paisLookup = LookpUpEdit,
            paisTrackBar = TrackBarControl,
            paisTrackBarRange = RangeTrackBarControl,
            paisFonteTexto = FontEdit,
            ZoomTrackBar = ZoomTrackBarControl,
            paisZoomTrackBar = ZoomTrackBarControl,
            paisRich = RichTextEdit
        }
    }
