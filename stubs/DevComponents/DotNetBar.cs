// Stand-in for DevComponents DotNetBar's tabs, buttons, panels and styles, each on the nearest
// WinForms control: SuperTabControl on a TabControl (a SuperTabControlPanel is a tab page, a
// SuperTabItem the tab that shows it), ButtonX on Button, ExpandablePanel on Panel. Style and
// colour members are plain properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eBorderType { None, SingleLine, Etched, Raised, Sunken, DoubleLine, RaisedInner, Dash }
    public enum eButtonColor { Orange, OrangeWithBackground, Office2007WithBackground, BlueWithBackground, Blue, MagentaWithBackground }
    public enum eCheckBoxPosition { Left, Right, Top, Bottom }
    public enum eColorSchemePart { None, BarBackground, BarBackground2, PanelBackground, PanelBackground2, PanelBorder, PanelText, ItemText, BarDockedBorder, BarDockedText }
    public enum eCornerType { Inherit, Square, Rounded, Diagonal }
    public enum eDotNetBarStyle { OfficeXP, Office2003, VS2005, Office2007, StyleManagerControlled, Metro, Office2010, Windows7 }
    public enum eTabStripAlignment { Top, Bottom, Left, Right }
    public enum eStyleTextAlignment { Near, Center, Far }
    public enum eStyleBackgroundImage { Default, Stretch, Center, Tile }

    /// <summary> Base of the items a tab strip holds. </summary>
    public class BaseItem : System.ComponentModel.Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public object Tag { get; set; }
        public bool GlobalItem { get; set; }
        public virtual bool Visible { get; set; }
        public SubItemsCollection SubItems { get; } = new SubItemsCollection();
    }

    public class SubItemsCollection : List<BaseItem>
    {
        public void AddRange(BaseItem[] p_objItems) { base.AddRange(p_objItems); }
    }

    /// <summary> A tab: its text and visibility are those of the page it shows. </summary>
    public class SuperTabItem : BaseItem
    {
        private SuperTabControlPanel m_objPanel;

        public SuperTabItem()
        {
            TabColor = new Rendering.SuperTabItemColorTable();
        }

        public event EventHandler Click;

        /// <summary> The page this tab shows. </summary>
        public Control AttachedControl
        {
            get { return m_objPanel; }
            set
            {
                m_objPanel = (SuperTabControlPanel)value;
                if (m_objPanel != null)
                {
                    m_objPanel.TabItem = this;
                    if (base.Text != null) m_objPanel.Text = base.Text;
                }
            }
        }

        public new string Text
        {
            get { return m_objPanel != null ? m_objPanel.Text : base.Text; }
            set { base.Text = value; if (m_objPanel != null) m_objPanel.Text = value; }
        }

        public override bool Visible
        {
            get { return m_objPanel == null || m_objPanel.Parent != null; }
            set { if (m_objPanel != null && m_objPanel.Owner != null) m_objPanel.Owner.SetTabVisible(this, value); }
        }

        public Rendering.SuperTabItemColorTable TabColor { get; set; }
        /// <summary>
        /// This is stored only: no image is drawn on the tab in this stub, unlike SuperTabItem,
        /// which shows it beside the text.
        /// </summary>
        public Image Image { get; set; }
        public Color PredefinedColor { get; set; }

        public void RaiseClick()
        {
            if (Click != null) Click(this, EventArgs.Empty);
        }
    }

    /// <summary> The page of a tab. </summary>
    public class SuperTabControlPanel : TabPage
    {
        internal SuperTabControl Owner;
        public SuperTabItem TabItem { get; set; }
    }

    public class SuperTabStripSelectedTabChangedEventArgs : EventArgs
    {
        internal SuperTabStripSelectedTabChangedEventArgs(BaseItem p_objOld, BaseItem p_objNew) { OldValue = p_objOld; NewValue = p_objNew; }
        public BaseItem OldValue { get; private set; }
        public BaseItem NewValue { get; private set; }
    }

    public class SuperTabControlBox
    {
        public BaseItem CloseBox { get; } = new BaseItem();
        public BaseItem MenuBox { get; } = new BaseItem();
        public string Name { get; set; }
        public SubItemsCollection SubItems { get; } = new SubItemsCollection();
    }

    /// <summary> Tabs on a TabControl; a tab's Click is raised when the user selects it. </summary>
    public class SuperTabControl : TabControl, System.ComponentModel.ISupportInitialize
    {
        private readonly List<SuperTabItem> m_objOrder = new List<SuperTabItem>();
        private SuperTabItem m_objLastSelected;

        public SuperTabControl()
        {
            Tabs = new SuperTabItemCollection(this);
            ControlBox = new SuperTabControlBox();
        }

        public event EventHandler<SuperTabStripSelectedTabChangedEventArgs> SelectedTabChanged;

        public SuperTabItemCollection Tabs { get; private set; }
        public SuperTabControlBox ControlBox { get; private set; }
        /// <summary>
        /// Tabs cannot be dragged to a new place in this stub, unlike SuperTabControl, which lets
        /// the user reorder them when this is set.
        /// </summary>
        public bool ReorderTabsEnabled { get; set; }
        public Font SelectedTabFont { get; set; }
        public Font TabFont { get; set; }
        /// <summary>
        /// This is stored only and TabControl's own Alignment is not set, so tabs stay on top in
        /// this stub, unlike SuperTabControl, which moves the strip to the side named.
        /// </summary>
        public eTabStripAlignment TabAlignment { get; set; }
        public eDotNetBarStyle TabStyle { get; set; }
        /// <summary>
        /// No close button is drawn on tabs in this stub, unlike SuperTabControl, which shows one
        /// on each tab when this is set.
        /// </summary>
        public bool CloseButtonOnTabsVisible { get; set; }
        public bool TabStripColor { get; set; }

        public SuperTabItem SelectedTab
        {
            get { return SelectedTab2; }
            set { if (value != null && value.AttachedControl != null) base.SelectedTab = (TabPage)value.AttachedControl; }
        }

        private SuperTabItem SelectedTab2
        {
            get { return base.SelectedTab is SuperTabControlPanel ? ((SuperTabControlPanel)base.SelectedTab).TabItem : null; }
        }

        public int SelectedTabIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        /// <summary> Adds a new tab with an empty page and returns it. </summary>
        public SuperTabItem CreateTab(string p_strText)
        {
            SuperTabControlPanel l_objPanel = new SuperTabControlPanel();
            SuperTabItem l_objItem = new SuperTabItem { AttachedControl = l_objPanel, Text = p_strText };
            Tabs.Add(l_objItem);
            return l_objItem;
        }

        public void CloseTab(SuperTabItem p_objItem)
        {
            Tabs.Remove(p_objItem);
        }

        public void BeginInit() { }
        public void EndInit() { }

        internal void Attach(SuperTabItem p_objItem)
        {
            m_objOrder.Add(p_objItem);
            SuperTabControlPanel l_objPanel = (SuperTabControlPanel)p_objItem.AttachedControl;
            l_objPanel.Owner = this;
            if (l_objPanel.Parent != this)
                TabPages.Add(l_objPanel);
        }

        internal void Detach(SuperTabItem p_objItem)
        {
            m_objOrder.Remove(p_objItem);
            if (p_objItem.AttachedControl != null)
                TabPages.Remove((TabPage)p_objItem.AttachedControl);
        }

        /// <summary> A hidden tab's page leaves the strip; shown again, it returns to its place. </summary>
        internal void SetTabVisible(SuperTabItem p_objItem, bool p_blVisible)
        {
            TabPage l_objPage = (TabPage)p_objItem.AttachedControl;
            if (!p_blVisible)
            {
                TabPages.Remove(l_objPage);
                return;
            }
            if (TabPages.Contains(l_objPage))
                return;
            int l_iIndex = 0;
            foreach (SuperTabItem l_objOther in m_objOrder)
            {
                if (l_objOther == p_objItem)
                    break;
                if (TabPages.Contains((TabPage)l_objOther.AttachedControl))
                    l_iIndex++;
            }
            TabPages.Insert(l_iIndex, l_objPage);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            SuperTabControlPanel l_objPanel = e.Control as SuperTabControlPanel;
            if (l_objPanel != null)
                l_objPanel.Owner = this;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SuperTabItem l_objNew = SelectedTab2;
            SuperTabItem l_objOld = m_objLastSelected;
            m_objLastSelected = l_objNew;
            if (SelectedTabChanged != null)
                SelectedTabChanged(this, new SuperTabStripSelectedTabChangedEventArgs(l_objOld, l_objNew));
        }

        /// <summary> A click on a tab's header is that tab's Click. </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            for (int l_iIndex = 0; l_iIndex < TabCount; l_iIndex++)
            {
                SuperTabControlPanel l_objPanel = TabPages[l_iIndex] as SuperTabControlPanel;
                if (l_objPanel != null && l_objPanel.TabItem != null && GetTabRect(l_iIndex).Contains(e.Location))
                    l_objPanel.TabItem.RaiseClick();
            }
        }
    }

    public class SuperTabItemCollection : IEnumerable
    {
        private readonly SuperTabControl m_objOwner;
        private readonly List<BaseItem> m_objItems = new List<BaseItem>();

        internal SuperTabItemCollection(SuperTabControl p_objOwner) { m_objOwner = p_objOwner; }

        public int Count { get { return m_objItems.Count; } }
        public BaseItem this[int p_iIndex] { get { return m_objItems[p_iIndex]; } }

        public void Add(BaseItem p_objItem)
        {
            m_objItems.Add(p_objItem);
            SuperTabItem l_objTab = p_objItem as SuperTabItem;
            if (l_objTab != null && l_objTab.AttachedControl != null)
                m_objOwner.Attach(l_objTab);
        }

        public void AddRange(BaseItem[] p_objItems)
        {
            foreach (BaseItem l_objItem in p_objItems)
                Add(l_objItem);
        }

        public void Remove(BaseItem p_objItem)
        {
            m_objItems.Remove(p_objItem);
            SuperTabItem l_objTab = p_objItem as SuperTabItem;
            if (l_objTab != null)
                m_objOwner.Detach(l_objTab);
        }

        public bool Contains(BaseItem p_objItem) { return m_objItems.Contains(p_objItem); }
        public IEnumerator GetEnumerator() { return m_objItems.GetEnumerator(); }
    }

    /// <summary> A button with the suite's image and colour members. </summary>
    public class ButtonX : Button
    {
        /// <summary>
        /// This is stored only: the button keeps its normal look while pressed in this stub, unlike
        /// ButtonX, which shows this image.
        /// </summary>
        public Image PressedImage { get; set; }
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool Shape { get; set; }
    }

    /// <summary> A panel with a title bar. </summary>
    public class ExpandablePanel : Panel
    {
        private readonly Label m_objTitle = new Label { Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft, BackColor = Color.FromArgb(221, 231, 238) };

        public ExpandablePanel()
        {
            Controls.Add(m_objTitle);
            Style = new ElementStyle();
            TitleStyle = new ElementStyle();
        }

        /// <summary> The title docks before the panel's own controls, so a filled one sits below it. </summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            m_objTitle.SendToBack();
        }

        public string TitleText { get { return m_objTitle.Text; } set { m_objTitle.Text = value; } }
        public int TitleHeight { get { return m_objTitle.Height; } set { m_objTitle.Height = value; } }
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public bool HideControlsWhenCollapsed { get; set; }
        /// <summary>
        /// This is stored only: the panel stays open when it is false in this stub, unlike
        /// ExpandablePanel, which collapses to its title bar.
        /// </summary>
        public bool Expanded { get; set; }
        /// <summary>
        /// No expand button is drawn on the title in this stub, unlike ExpandablePanel, which shows
        /// one when this is set.
        /// </summary>
        public bool ExpandButtonVisible { get; set; }
        public ElementStyle Style { get; private set; }
        public ElementStyle TitleStyle { get; private set; }
    }

    /// <summary> A style: plain properties. </summary>
    public class ElementStyle : System.ComponentModel.Component
    {
        public ElementStyle() { }
        public ElementStyle(string p_strName) { Name = p_strName; }
        public string Name { get; set; }
        public string Class { get; set; }
        public Color BackColor { get; set; }
        public ColorEx BackColor1 { get; } = new ColorEx();
        public ColorEx BackColor2 { get; } = new ColorEx();
        public ColorEx BorderColor { get; } = new ColorEx();
        public ColorEx ForeColor { get; } = new ColorEx();
        public eBorderType Border { get; set; }
        public int GradientAngle { get; set; }
        public eCornerType CornerType { get; set; }
        public eCornerType CornerTypeTopLeft { get; set; }
        public eCornerType CornerTypeTopRight { get; set; }
        public eCornerType CornerTypeBottomLeft { get; set; }
        public eCornerType CornerTypeBottomRight { get; set; }
        public int CornerDiameter { get; set; }
        public Font Font { get; set; }
        public Color TextColor { get; set; }
        public StringAlignment Alignment { get; set; }
    }

    /// <summary> A colour, or the part of the colour scheme it is taken from. </summary>
    public class ColorEx
    {
        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    /// <summary> A check box with the suite's style members. </summary>
    public class CheckBoxX : CheckBox
    {
        public CheckBoxX() { BackgroundStyle = new ElementStyle(); }
        /// <summary>
        /// These images are stored only: the box is drawn by CheckBox as usual, unlike CheckBoxX,
        /// which draws them in place of its box.
        /// </summary>
        public Image CheckBoxImageChecked { get; set; }
        public Image CheckBoxImageUnChecked { get; set; }
        /// <summary>
        /// This is stored only: the box stays where CheckBox puts it in this stub, unlike
        /// CheckBoxX, which places it on the side named.
        /// </summary>
        public eCheckBoxPosition CheckBoxPosition { get; set; }
        public bool FocusCuesEnabled { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public Color TextColor { get { return ForeColor; } set { ForeColor = value; } }
        public ElementStyle BackgroundStyle { get; private set; }
    }

    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }
        public bool DisabledBackColor { get; set; }
    }

    public class DataGridViewX : DataGridView
    {
        public bool HighlightSelectedColumnHeaders { get; set; }
        public bool SelectAllSignVisible { get; set; }
    }

    public class DataGridViewCheckBoxXColumn : DataGridViewCheckBoxColumn
    {
        public Image CheckBoxImageChecked { get; set; }
        public Image CheckBoxImageUnChecked { get; set; }
    }
}

namespace DevComponents.DotNetBar.Metro
{
    /// <summary> The suite's window: a Form. </summary>
    public class MetroForm : Form
    {
    }
}

namespace DevComponents.DotNetBar.Rendering
{
    /// <summary> A tab's colours in each state: plain properties. </summary>
    public class SuperTabItemColorTable
    {
        public SuperTabColorStates Default { get; set; } = new SuperTabColorStates();
    }

    public class SuperTabColorStates
    {
        public SuperTabItemStateColorTable Disabled { get; set; } = new SuperTabItemStateColorTable();
        public SuperTabItemStateColorTable MouseOver { get; set; } = new SuperTabItemStateColorTable();
        public SuperTabItemStateColorTable Normal { get; set; } = new SuperTabItemStateColorTable();
        public SuperTabItemStateColorTable Selected { get; set; } = new SuperTabItemStateColorTable();
        public SuperTabItemStateColorTable SelectedMouseOver { get; set; } = new SuperTabItemStateColorTable();
    }

    public class SuperTabItemStateColorTable
    {
        public SuperTabLinearGradientColorTable Background { get; set; } = new SuperTabLinearGradientColorTable();
        public Color InnerBorder { get; set; }
        public Color OuterBorder { get; set; }
        public Color CloseMarker { get; set; }
        public Color Text { get; set; }
    }

    public class SuperTabLinearGradientColorTable
    {
        public SuperTabLinearGradientColorTable() { }
        public SuperTabLinearGradientColorTable(Color p_objColor) { Colors = new[] { p_objColor }; }
        public Color[] Colors { get; set; }
        public bool AdaptiveGradient { get; set; }
        public float[] Positions { get; set; }
        public int GradientAngle { get; set; }
    }
}
