// Stand-in for DevComponents AdvTree: a TreeView whose nodes carry cells. A node shows its cells'
// text side by side; column headers, styles and connectors are plain properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    public delegate void TreeNodeMouseEventHandler(object sender, TreeNodeMouseEventArgs e);

    public class TreeNodeMouseEventArgs : EventArgs
    {
        internal TreeNodeMouseEventArgs(Node p_objNode, MouseButtons p_eButton) { Node = p_objNode; Button = p_eButton; }
        public Node Node { get; private set; }
        public MouseButtons Button { get; private set; }
    }

    public class AdvTree : TreeView, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }

        public AdvTree()
        {
            Columns = new ColumnHeaderCollection();
            Styles = new ElementStyleCollection();
            BackgroundStyle = new ElementStyle();
            NodesConnector = new NodeConnector();
            HideSelection = false;
            // A TreeView shows a box on every node or on none, so every node gets one.
            CheckBoxes = true;
        }

        public event TreeNodeMouseEventHandler NodeClick;
        public event TreeNodeMouseEventHandler NodeDoubleClick;

        public ElementStyle BackgroundStyle { get; private set; }
        public string LicenseKey { get; set; }
        public ElementStyle NodeStyle { get; set; }
        public NodeConnector NodesConnector { get; set; }
        public ElementStyleCollection Styles { get; private set; }
        /// <summary>
        /// Columns are kept in this stub but no header is drawn and cells are not laid out under
        /// them, unlike AdvTree, which shows cells in its columns.
        /// </summary>
        public ColumnHeaderCollection Columns { get; private set; }
        public bool AllowDrop2 { get; set; }
        /// <summary>
        /// Cells cannot be edited in place in this stub, unlike AdvTree, which allows it when this
        /// is set.
        /// </summary>
        public bool CellEdit { get; set; }
        public bool ColumnsVisible { get; set; }
        public bool GridRowLines { get; set; }
        public bool GridColumnLines { get; set; }
        public Color GridLinesColor { get; set; }
        public bool DragDropEnabled { get; set; }
        /// <summary>
        /// Only one node can be selected at a time in this stub, whatever this is set to.
        /// </summary>
        public bool MultiSelect { get; set; }
        public eTreeSelectionBox SelectionBoxStyle { get; set; }
        public bool SelectionBox { get; set; }
        public bool ExpandButtonType { get; set; }

        /// <summary> The top-level nodes. </summary>
        public new NodeCollection Nodes { get { return new NodeCollection(base.Nodes); } }

        public new Node SelectedNode
        {
            get { return base.SelectedNode as Node; }
            set { base.SelectedNode = value; }
        }

        public void BeginUpdate2() { BeginUpdate(); }

        protected override void OnNodeMouseClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseClick(e);
            base.SelectedNode = e.Node;
            if (NodeClick != null && e.Node is Node)
                NodeClick(this, new TreeNodeMouseEventArgs((Node)e.Node, e.Button));
        }

        protected override void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e)
        {
            base.OnNodeMouseDoubleClick(e);
            if (NodeDoubleClick != null && e.Node is Node)
                NodeDoubleClick(this, new TreeNodeMouseEventArgs((Node)e.Node, e.Button));
        }
    }

    public enum eTreeSelectionBox { None, Default }

    public class ElementStyleCollection : List<ElementStyle>
    {
        public void AddRange(ElementStyle[] p_objStyles) { base.AddRange(p_objStyles); }
    }

    /// <summary> A node; its first cell is its own text. </summary>
    public class Node : TreeNode
    {
        public Node() { Cells = new CellCollection(this); Cells.Add(new Cell()); }
        public Node(string p_strText) : this() { Text = p_strText; }
        public Node(string p_strText, ElementStyle p_objStyle) : this(p_strText) { Style = p_objStyle; }

        public CellCollection Cells { get; private set; }
        public ElementStyle Style { get; set; }
        /// <summary>
        /// This is stored only: no icon is drawn beside the node in this stub, unlike AdvTree,
        /// which shows it.
        /// </summary>
        public Image Image { get; set; }
        /// <summary>
        /// This is stored only: every node shows a check box in this stub, unlike AdvTree, where
        /// only nodes with this set show one.
        /// </summary>
        public bool CheckBoxVisible { get; set; }
        /// <summary>
        /// This is stored only: a node set to false still shows in this stub, unlike AdvTree, which
        /// hides it.
        /// </summary>
        public bool Visible { get; set; } = true;
        public bool Expanded2 { get { return IsExpanded; } }
        public ColumnHeaderCollection NodesColumns { get; } = new ColumnHeaderCollection();
        public string Name2 { get; set; }

        public new string Text
        {
            get { return Cells[0].Text; }
            set { Cells[0].Text = value; }
        }

        public new Node Parent { get { return base.Parent as Node; } }

        public new NodeCollection Nodes { get { return new NodeCollection(base.Nodes); } }

        public void Expand2() { Expand(); }

        /// <summary> Shows the cells' text side by side. </summary>
        internal void Refresh()
        {
            // Cell text may carry the suite's markup, such as <font color="...">: a TreeView shows
            // plain text. Its tags are lower case; a value such as <Null> stays.
            List<string> l_objParts = new List<string>();
            foreach (Cell l_objCell in Cells)
                l_objParts.Add(System.Text.RegularExpressions.Regex.Replace(l_objCell.Text, "</?[a-z]+(\\s[^>]*)?/?>", string.Empty).Trim());
            base.Text = l_objParts.Count == 2 ? (l_objParts[0] + " " + l_objParts[1]).Trim() : string.Join(" | ", l_objParts);
        }
    }

    /// <summary> A node's child nodes, as Node. </summary>
    public class NodeCollection : IEnumerable
    {
        private readonly TreeNodeCollection m_objNodes;
        internal NodeCollection(TreeNodeCollection p_objNodes) { m_objNodes = p_objNodes; }

        public int Count { get { return m_objNodes.Count; } }
        public Node this[int p_iIndex] { get { return (Node)m_objNodes[p_iIndex]; } }
        public void Add(Node p_objNode) { m_objNodes.Add(p_objNode); }
        public void AddRange(Node[] p_objNodes) { m_objNodes.AddRange(p_objNodes); }
        public void Insert(int p_iIndex, Node p_objNode) { m_objNodes.Insert(p_iIndex, p_objNode); }
        public void Remove(Node p_objNode) { m_objNodes.Remove(p_objNode); }
        public void RemoveAt(int p_iIndex) { m_objNodes.RemoveAt(p_iIndex); }
        public void Clear() { m_objNodes.Clear(); }
        public bool Contains(Node p_objNode) { return m_objNodes.Contains(p_objNode); }
        public int IndexOf(Node p_objNode) { return m_objNodes.IndexOf(p_objNode); }
        public IEnumerator GetEnumerator() { return m_objNodes.GetEnumerator(); }
    }

    public class CellCollection : List<Cell>
    {
        private readonly Node m_objNode;
        internal CellCollection(Node p_objNode) { m_objNode = p_objNode; }

        public new void Add(Cell p_objCell)
        {
            p_objCell.m_objNode = m_objNode;
            base.Add(p_objCell);
            m_objNode.Refresh();
        }

        public void AddRange(Cell[] p_objCells)
        {
            foreach (Cell l_objCell in p_objCells)
                Add(l_objCell);
        }
    }

    public class Cell
    {
        internal Node m_objNode;
        private string m_strText = string.Empty;

        public Cell() { }
        public Cell(string p_strText) { m_strText = p_strText; }

        public string Text
        {
            get { return m_strText; }
            set { m_strText = value ?? string.Empty; if (m_objNode != null) m_objNode.Refresh(); }
        }

        public object Tag { get; set; }
        public Image Image { get; set; }
        public ElementStyle StyleNormal { get; set; }
    }

    public class ColumnHeader
    {
        public ColumnHeader() { Width = new ColumnWidth(); }
        public ColumnHeader(string p_strText) : this() { Text = p_strText; }
        public string Text { get; set; }
        public string Name { get; set; }
        public Color CellsBackColor { get; set; }
        public bool StretchToFill { get; set; }
        public ColumnWidth Width { get; private set; }
        public object Tag { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class ColumnWidth
    {
        public int Absolute { get; set; }
        public int Relative { get; set; }
    }

    public class ColumnHeaderCollection : List<ColumnHeader>
    {
    }

    public class NodeConnector
    {
        public Color LineColor { get; set; }
    }
}
