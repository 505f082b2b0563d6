// Stand-in for DevComponents.AdvTree (AdvTree, Node, NodeCollection, NodeConnector and the
// tree's event types): a WinForms TreeView whose TreeNodes are wrapped by Node.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    /// <summary>Handles an event about one node.</summary>
    public delegate void AdvTreeNodeEventHandler(object sender, AdvTreeNodeEventArgs e);

    /// <summary>Handles BeforeNodeDrop and AfterNodeDrop.</summary>
    public delegate void TreeDragDropEventHandler(object sender, TreeDragDropEventArgs e);

    /// <summary>Names the node an event is about.</summary>
    public class AdvTreeNodeEventArgs : EventArgs
    {
        /// <summary>The node.</summary>
        public Node Node { get; }

        internal AdvTreeNodeEventArgs(Node node)
        {
            Node = node;
        }
    }

    /// <summary>A node moved by drag and drop from OldParentNode to NewParentNode.</summary>
    public class TreeDragDropEventArgs : AdvTreeNodeEventArgs
    {
        /// <summary>The parent before the drop, null at the top level.</summary>
        public Node OldParentNode { get; }
        /// <summary>The node dropped on.</summary>
        public Node NewParentNode { get; }
        /// <summary>Set in BeforeNodeDrop to keep the node where it is.</summary>
        public bool Cancel { get; set; }

        internal TreeDragDropEventArgs(Node node, Node oldParent, Node newParent) : base(node)
        {
            OldParentNode = oldParent;
            NewParentNode = newParent;
        }
    }

    /// <summary>Line settings of the tree (kept only).</summary>
    public class NodeConnector
    {
        /// <summary>Line colour.</summary>
        public Color LineColor { get; set; }
    }

    /// <summary>The child nodes of a tree or node.</summary>
    public class NodeCollection : IEnumerable<Node>
    {
        private readonly TreeNodeCollection nodes;

        internal NodeCollection(TreeNodeCollection nodes)
        {
            this.nodes = nodes;
        }

        /// <summary>Number of nodes.</summary>
        public int Count => nodes.Count;

        /// <summary>The node at index.</summary>
        public Node this[int index] => (Node)nodes[index].Tag;

        /// <summary>Adds a node at the end.</summary>
        public void Add(Node node)
        {
            nodes.Add(node.TreeNode);
            node.ShowExpanded();
        }

        /// <summary>Adds nodes at the end.</summary>
        public void AddRange(Node[] range)
        {
            foreach (Node node in range)
                Add(node);
        }

        /// <summary>Removes all nodes.</summary>
        public void Clear()
        {
            nodes.Clear();
        }

        /// <summary>Enumerates the nodes.</summary>
        public IEnumerator<Node> GetEnumerator()
        {
            foreach (TreeNode node in nodes)
                yield return (Node)node.Tag;
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>A tree node; the shown TreeNode carries this Node in its Tag.</summary>
    public class Node
    {
        private static readonly ConditionalWeakTable<Image, string> keys = new ConditionalWeakTable<Image, string>();
        private Image image, imageExpanded;
        internal bool expanded;

        /// <summary>All node images, shared by all trees; key "" is a blank image.</summary>
        internal static readonly ImageList Images = new ImageList
        {
            ColorDepth = ColorDepth.Depth32Bit,
            Images = { { "", new Bitmap(16, 16) } }
        };

        internal readonly TreeNode TreeNode = new TreeNode();

        /// <summary>Creates an empty node.</summary>
        public Node()
        {
            TreeNode.Tag = this;
            ShowImage();
        }

        /// <summary>Creates a node with a text.</summary>
        public Node(string text) : this()
        {
            Text = text;
        }

        /// <summary>Name of the node.</summary>
        public string Name { get => TreeNode.Name; set => TreeNode.Name = value; }
        /// <summary>Shown text.</summary>
        public string Text { get => TreeNode.Text; set => TreeNode.Text = value; }
        /// <summary>Tooltip shown over the node.</summary>
        public string Tooltip { get => TreeNode.ToolTipText; set => TreeNode.ToolTipText = value; }
        /// <summary>User data.</summary>
        public object Tag { get; set; }
        /// <summary>A control hosted in the node (kept only).</summary>
        public Control HostedControl { get; set; }
        /// <summary>Child nodes.</summary>
        public NodeCollection Nodes => new NodeCollection(TreeNode.Nodes);
        /// <summary>Parent node, null at the top level.</summary>
        public Node Parent => TreeNode.Parent?.Tag as Node;
        /// <summary>Shown image.</summary>
        public Image Image { get => image; set { image = value; ShowImage(); } }
        /// <summary>Image shown while expanded.</summary>
        public Image ImageExpanded { get => imageExpanded; set { imageExpanded = value; ShowImage(); } }

        /// <summary>Whether the children are shown.</summary>
        public bool Expanded
        {
            get => TreeNode.TreeView == null ? expanded : TreeNode.IsExpanded;
            set
            {
                expanded = value;
                if (TreeNode.TreeView == null)
                    return;
                if (value)
                    TreeNode.Expand();
                else
                    TreeNode.Collapse();
            }
        }

        /// <summary>Removes the node from its parent or tree.</summary>
        public void Remove()
        {
            TreeNode.Remove();
        }

        /// <summary>In a tree, expands this node and its children if they were set Expanded.</summary>
        internal void ShowExpanded()
        {
            if (TreeNode.TreeView == null)
                return;
            if (expanded && !TreeNode.IsExpanded)
                TreeNode.Expand();
            foreach (Node child in Nodes)
                child.ShowExpanded();
        }

        /// <summary>Shows Image or, while expanded, ImageExpanded.</summary>
        internal void ShowImage()
        {
            Image shown = TreeNode.IsExpanded && imageExpanded != null ? imageExpanded : image;
            string key = shown == null ? "" : keys.GetValue(shown, i =>
            {
                string k = "i" + Images.Images.Count;
                Images.Images.Add(k, i);
                return k;
            });
            TreeNode.ImageKey = TreeNode.SelectedImageKey = key;
        }
    }

    /// <summary>The tree: a TreeView showing Nodes, with node drag and drop onto other nodes.</summary>
    public class AdvTree : TreeView, ISupportInitialize
    {
        /// <summary>Creates the tree; AllowDrop = false turns off dragging nodes.</summary>
        public AdvTree()
        {
            Nodes = new NodeCollection(base.Nodes);
            ImageList = Node.Images;
            ShowNodeToolTips = true;
            AllowDrop = true;
        }

        /// <summary>Raised after a node was expanded; the handler may replace its children.</summary>
        public new event AdvTreeNodeEventHandler AfterExpand;
        /// <summary>Raised after a node was selected.</summary>
        public event AdvTreeNodeEventHandler AfterNodeSelect;
        /// <summary>Raised before a dropped node moves; the handler may cancel.</summary>
        public event TreeDragDropEventHandler BeforeNodeDrop;
        /// <summary>Raised after a dropped node moved.</summary>
        public event TreeDragDropEventHandler AfterNodeDrop;

        /// <summary>Top-level nodes.</summary>
        public new NodeCollection Nodes { get; }
        /// <summary>Selected node.</summary>
        public new Node SelectedNode { get => base.SelectedNode?.Tag as Node; set => base.SelectedNode = value?.TreeNode; }
        /// <summary>Stored only.</summary>
        public string LicenseKey { get; set; }
        /// <summary>Stored only.</summary>
        public bool AllowExternalDrop { get; set; }
        /// <summary>Stored only.</summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        /// <summary>Stored only.</summary>
        public NodeConnector NodesConnector { get; set; }
        /// <summary>Stored only.</summary>
        public ElementStyle NodeStyle { get; set; }
        /// <summary>Stored only.</summary>
        public List<ElementStyle> Styles { get; } = new List<ElementStyle>();

        /// <summary>Expands every node, including children added by AfterExpand handlers.</summary>
        public new void ExpandAll()
        {
            ExpandAll(Nodes);
        }

        private static void ExpandAll(NodeCollection nodes)
        {
            foreach (Node node in new List<Node>(nodes))
            {
                node.Expanded = true;
                ExpandAll(node.Nodes);
            }
        }

        /// <summary>
        /// Moves node under newParent as a drop does: raises BeforeNodeDrop and, unless cancelled,
        /// moves it and raises AfterNodeDrop. Returns false when nothing moved.
        /// </summary>
        public bool DropNode(Node node, Node newParent)
        {
            for (Node n = newParent; n != null; n = n.Parent)
                if (n == node)
                    return false;
            TreeDragDropEventArgs e = new TreeDragDropEventArgs(node, node.Parent, newParent);
            BeforeNodeDrop?.Invoke(this, e);
            if (e.Cancel)
                return false;
            node.Remove();
            newParent.Nodes.Add(node);
            AfterNodeDrop?.Invoke(this, e);
            return true;
        }

        /// <summary>Does nothing.</summary>
        public void BeginInit()
        {
        }

        /// <summary>Does nothing.</summary>
        public void EndInit()
        {
        }

        protected override void OnAfterExpand(TreeViewEventArgs e)
        {
            base.OnAfterExpand(e);
            Node node = (Node)e.Node.Tag;
            node.expanded = true;
            AfterExpand?.Invoke(this, new AdvTreeNodeEventArgs(node));
            node.ShowImage();
        }

        protected override void OnAfterCollapse(TreeViewEventArgs e)
        {
            base.OnAfterCollapse(e);
            Node node = (Node)e.Node.Tag;
            node.expanded = false;
            node.ShowImage();
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            AfterNodeSelect?.Invoke(this, new AdvTreeNodeEventArgs(e.Node?.Tag as Node));
        }

        /// <summary>A right click selects the node under the mouse first.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            TreeNode hit = GetNodeAt(e.Location);
            if (e.Button == MouseButtons.Right && hit != null)
                base.SelectedNode = hit;
            base.OnMouseDown(e);
        }

        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            base.OnItemDrag(e);
            if (e.Button == MouseButtons.Left && AllowDrop)
                DoDragDrop(e.Item, DragDropEffects.Move);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            e.Effect = DropTarget(e) != null ? DragDropEffects.Move : DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            Node target = DropTarget(e);
            if (target != null)
                DropNode((Node)((TreeNode)e.Data.GetData(typeof(TreeNode))).Tag, target);
        }

        /// <summary>The node under the mouse if a node of this tree is dragged onto another.</summary>
        private Node DropTarget(DragEventArgs e)
        {
            TreeNode dragged = e.Data.GetData(typeof(TreeNode)) as TreeNode;
            TreeNode target = GetNodeAt(PointToClient(new Point(e.X, e.Y)));
            return dragged?.TreeView == this && target != null && target != dragged ? (Node)target.Tag : null;
        }
    }
}
