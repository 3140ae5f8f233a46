// STAND-IN for the DevExpress WinForms grid (not served by any registry): the card and layout
// views and the layout items a layout view's card is made of. Only the members the project calls.
// The grid draws these views like a grid view (a table of their visible columns); the card
// template keeps its groups and fields in order, as plain objects.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem
    {
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";

        /// <summary>The group holding this item.</summary>
        internal LayoutControlGroup Parent { get; set; }

        /// <summary>Moves this item next to the controller's base item, in that item's group.</summary>
        public void Move(LayoutItemDragController controller)
        {
            BaseLayoutItem alvo = controller.BaseItem;
            if (alvo == null || alvo == this || alvo.Parent == null)
                return;
            Parent?.Itens.Remove(this);
            int posicao = alvo.Parent.Itens.IndexOf(alvo);
            alvo.Parent.Itens.Insert(controller.InsertLocation == InsertLocation.After ? posicao + 1 : posicao, this);
            Parent = alvo.Parent;
        }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Size MinSize { get; set; }
    }

    public class LayoutControlGroup : BaseLayoutItem
    {
        internal List<BaseLayoutItem> Itens { get; } = new List<BaseLayoutItem>();

        public LayoutControlGroup AddGroup(string text)
        {
            LayoutControlGroup grupo = new LayoutControlGroup { Text = text };
            AddItem(grupo);
            return grupo;
        }

        public void AddItem(BaseLayoutItem item)
        {
            item.Parent?.Itens.Remove(item);
            Itens.Add(item);
            item.Parent = this;
        }

        /// <summary>This group's items and, under each group, its own, in order.</summary>
        internal IEnumerable<BaseLayoutItem> Todos()
        {
            foreach (BaseLayoutItem item in Itens)
            {
                yield return item;
                LayoutControlGroup grupo = item as LayoutControlGroup;
                if (grupo != null)
                    foreach (BaseLayoutItem filho in grupo.Todos())
                        yield return filho;
            }
        }
    }

    public class ReadOnlyItemCollection : ReadOnlyCollection<BaseLayoutItem>
    {
        internal ReadOnlyItemCollection(IList<BaseLayoutItem> itens) : base(itens)
        {
        }

        public BaseLayoutItem FindByName(string name)
        {
            return this.FirstOrDefault(i => i.Name == name);
        }
    }
}

namespace DevExpress.XtraLayout.Customization
{
    /// <summary>Where a moved item goes: next to the base item, before or after it (the layout type is not kept).</summary>
    public class LayoutItemDragController
    {
        public LayoutItemDragController(BaseLayoutItem dragItem, BaseLayoutItem baseItem, InsertLocation insertLocation, LayoutType layoutType)
        {
            BaseItem = baseItem;
            InsertLocation = insertLocation;
        }

        internal BaseLayoutItem BaseItem { get; }
        internal InsertLocation InsertLocation { get; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A layout view's column, shown on the card through its field.</summary>
    public class LayoutViewColumn : GridColumn
    {
        public LayoutViewField LayoutViewField { get; } = new LayoutViewField();
    }

    /// <summary>A layout view's columns: a column's field joins the card template while the column is in the view.</summary>
    public class LayoutViewColumnCollection : GridColumnCollection
    {
        private readonly LayoutView aView;

        public LayoutViewColumnCollection(LayoutView view) : base(view)
        {
            aView = view;
        }

        public new LayoutViewColumn this[string fieldName]
        {
            get { return base[fieldName] as LayoutViewColumn; }
        }

        public new LayoutViewColumn AddField(string fieldName)
        {
            return (LayoutViewColumn)base.AddField(fieldName);
        }

        protected override GridColumn CriaColuna()
        {
            return new LayoutViewColumn();
        }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            LayoutViewColumn coluna = item as LayoutViewColumn;
            if (coluna != null && coluna.LayoutViewField.Parent == null)
                aView.TemplateCard.AddItem(coluna.LayoutViewField);
        }

        protected override void ColunaSaiu(GridColumn coluna)
        {
            LayoutViewField campo = (coluna as LayoutViewColumn)?.LayoutViewField;
            campo?.Parent?.Itens.Remove(campo);
            if (campo != null)
                campo.Parent = null;
        }
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    public class LayoutViewField : LayoutControlItem
    {
    }

    public class LayoutViewCard : LayoutControlGroup
    {
    }

    public class LayoutView : ColumnView
    {
        public LayoutView()
        {
        }

        public LayoutView(GridControl ownerGrid)
        {
            GridControl = ownerGrid;
        }

        /// <summary>The card every record is shown on: the columns' fields and the groups added to it.</summary>
        public LayoutViewCard TemplateCard { get; } = new LayoutViewCard();

        /// <summary>Every item of the card template, groups and fields.</summary>
        public ReadOnlyItemCollection Items
        {
            get { return new ReadOnlyItemCollection(TemplateCard.Todos().ToList()); }
        }

        public new LayoutViewColumnCollection Columns
        {
            get { return (LayoutViewColumnCollection)base.Columns; }
        }

        protected override GridColumnCollection CriaColunas()
        {
            return new LayoutViewColumnCollection(this);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Card
{
    public class CardView : ColumnView
    {
        public CardView()
        {
        }

        public CardView(GridControl ownerGrid)
        {
            GridControl = ownerGrid;
        }
    }
}
