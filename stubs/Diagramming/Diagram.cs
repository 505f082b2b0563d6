// Stand-in for MindFusion Diagramming's Diagram (with its Factory, collections, selection, theme,
// event arguments and settings enums), with only what PMTool's ProcessControl and its designer
// code use. Document units are millimetres.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using MindFusion.Drawing;
using Brush = MindFusion.Drawing.Brush;
using SolidBrush = MindFusion.Drawing.SolidBrush;

namespace MindFusion.Diagramming
{
    /// <summary>The nodes and links of one drawing, and the events of what the user does to them.</summary>
    public class Diagram : Component
    {
        RectangleF bounds = new RectangleF(0, 0, 210, 297);

        public Diagram()
        {
            Factory = new Factory(this);
            Nodes = new DiagramItemList<DiagramNode>(this);
            Links = new DiagramItemList<DiagramLink>(this);
        }

        public event EventHandler<NodeEventArgs> NodeSelected;
        public event EventHandler<LinkEventArgs> LinkSelected;
        public event EventHandler SelectionChanged;
        public event EventHandler<LinkEventArgs> LinkCreated;
        public event EventHandler<LinkEventArgs> LinkModified;
        public event EventHandler<EditNodeTextEventArgs> NodeTextEdited;
        public event EventHandler<EditLinkTextEventArgs> LinkTextEdited;
        public event EventHandler<NodeValidationEventArgs> NodeCreating;
        public event EventHandler<NodeEventArgs> NodeCreated;

        /// <summary>Raised on every change that needs the views repainted.</summary>
        internal event EventHandler Changed;

        public Factory Factory { get; }

        public DiagramItemList<DiagramNode> Nodes { get; }

        public DiagramItemList<DiagramLink> Links { get; }

        /// <summary>A new collection of all nodes, then all links.</summary>
        public DiagramItemCollection Items
        {
            get
            {
                DiagramItemCollection items = new DiagramItemCollection();
                foreach (DiagramNode node in Nodes) items.Add(node);
                foreach (DiagramLink link in Links) items.Add(link);
                return items;
            }
        }

        public Selection Selection { get; } = new Selection();

        /// <summary>The item last selected, while it stays selected.</summary>
        public DiagramItem ActiveItem { get; private set; }

        public Theme Theme { get; set; }

        /// <summary>The document's extent, in millimetres.</summary>
        public RectangleF Bounds
        {
            get { return bounds; }
            set { bounds = value; Invalidate(); }
        }

        public bool AllowSelfLoops { get; set; }

        public Brush BackBrush { get; set; } = new SolidBrush(Color.White);

        public ImageAlign BackgroundImageAlign { get; set; }

        public LinkCrossings LinkCrossings { get; set; }

        public Shape LinkHeadShape { get; set; }

        /// <summary>The head size given to new links.</summary>
        public float LinkHeadShapeSize { get; set; } = 3;

        public DiagramNode FindNodeById(object id)
        {
            foreach (DiagramNode node in Nodes)
                if (Equals(node.Id, id)) return node;
            return null;
        }

        /// <summary>The topmost node whose bounds hold the point, else a link passing within 1.5 mm of it.</summary>
        public DiagramItem GetItemAt(PointF point, bool selectableOnly)
        {
            for (int i = Nodes.Count - 1; i >= 0; i--)
                if (Nodes[i].bounds.Contains(point)) return Nodes[i];
            foreach (DiagramLink link in Links)
            {
                PointF[] e = link.Ends();
                if (Distance(point, e[0], e[2]) < 1.5f) return link;
            }
            return null;
        }

        public void ClearAll()
        {
            while (Nodes.Count > 0) Nodes.RemoveAt(Nodes.Count - 1);
        }

        /// <summary>Sets Bounds to the items' extent plus the margin.</summary>
        public void ResizeToFitItems(float margin, bool onlyEnlarge)
        {
            if (Nodes.Count == 0) return;
            RectangleF r = Nodes[0].bounds;
            foreach (DiagramItem item in Items) r = RectangleF.Union(r, item.GetBounds());
            r.Inflate(margin, margin);
            Bounds = r;
        }

        /// <summary>Links are always straight lines between node edges, so this only repaints.</summary>
        public void RouteAllLinks()
        {
            Invalidate();
        }

        /// <summary>A picture of the whole diagram at 96 dpi.</summary>
        public Bitmap CreateImage()
        {
            const float scale = 96 / 25.4f;
            Bitmap bitmap = new Bitmap((int)Math.Ceiling(bounds.Width * scale), (int)Math.Ceiling(bounds.Height * scale));
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                Paint(g, scale, Point.Empty);
            }
            return bitmap;
        }

        /// <summary>Paints the background and the items; leaves g in document units.</summary>
        internal void Paint(Graphics g, float scale, Point offset)
        {
            g.Clear(Brush.ColorOf(BackBrush, Color.White));
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TranslateTransform(offset.X, offset.Y);
            g.ScaleTransform(scale, scale);
            g.TranslateTransform(-bounds.X, -bounds.Y);
            Draw(new GdiPainter(g));
        }

        /// <summary>Draws links, then nodes with their texts, then link texts.</summary>
        internal void Draw(IPainter painter)
        {
            foreach (DiagramLink link in Links)
            {
                PointF[] e = link.Ends();
                painter.Line(e[0], e[1]);
                painter.Polygon(new[] { e[2], e[3], e[4] }, Color.Black);
            }
            foreach (ShapeNode node in Nodes)
            {
                painter.Polygon(node.Outline(), Brush.ColorOf(node.Brush, Color.White));
                painter.Text(node.Text, node.bounds, Brush.ColorOf(node.TextBrush, Color.Black));
            }
            foreach (DiagramLink link in Links)
                if (link.Text != "") painter.Text(link.Text, link.TextRect(), Color.Black);
        }

        internal static float Distance(PointF p, PointF a, PointF b)
        {
            float dx = b.X - a.X, dy = b.Y - a.Y, len = dx * dx + dy * dy;
            float t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len));
            float x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
            return (float)Math.Sqrt(x * x + y * y);
        }

        internal void Invalidate()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }

        internal void OnSelectedChanged(DiagramItem item)
        {
            if (item.Selected)
            {
                Selection.Items.Add(item);
                ActiveItem = item;
                if (item is DiagramNode) NodeSelected?.Invoke(this, new NodeEventArgs((DiagramNode)item));
                else LinkSelected?.Invoke(this, new LinkEventArgs((DiagramLink)item));
            }
            else
            {
                Selection.Items.Remove(item);
                if (ActiveItem == item) ActiveItem = null;
            }
            SelectionChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        internal void OnRemoved(DiagramItem item)
        {
            for (int i = Links.Count - 1; i >= 0; i--)
                if (Links[i].Origin == item || Links[i].Destination == item) Links.RemoveAt(i);
            item.diagram = null;
            Invalidate();
        }

        internal DiagramLink UserLink(DiagramNode origin, DiagramNode destination)
        {
            DiagramLink link = Factory.CreateDiagramLink(origin, destination);
            LinkCreated?.Invoke(this, new LinkEventArgs(link));
            return link;
        }

        internal void UserReattach(DiagramLink link, bool originEnd, DiagramNode node)
        {
            if (originEnd) link.Origin = node;
            else link.Destination = node;
            LinkModified?.Invoke(this, new LinkEventArgs(link));
        }

        internal void UserEditText(DiagramItem item, string text)
        {
            item.Text = text;
            if (item is DiagramNode) NodeTextEdited?.Invoke(this, new EditNodeTextEventArgs((DiagramNode)item, text));
            else LinkTextEdited?.Invoke(this, new EditLinkTextEventArgs((DiagramLink)item, text));
        }

        internal ShapeNode UserNode(RectangleF bounds)
        {
            ShapeNode node = new ShapeNode(bounds, Shapes.RoundRect);
            NodeValidationEventArgs e = new NodeValidationEventArgs(node);
            NodeCreating?.Invoke(this, e);
            if (e.Cancel) return null;
            Nodes.Add(node);
            NodeCreated?.Invoke(this, new NodeEventArgs(node));
            return node;
        }
    }

    /// <summary>Makes items in code; these raise no "created" event.</summary>
    public class Factory
    {
        readonly Diagram diagram;

        internal Factory(Diagram diagram)
        {
            this.diagram = diagram;
        }

        public ShapeNode CreateShapeNode(RectangleF bounds, Shape shape)
        {
            ShapeNode node = new ShapeNode(bounds, shape);
            diagram.Nodes.Add(node);
            return node;
        }

        public DiagramLink CreateDiagramLink(DiagramNode origin, DiagramNode destination)
        {
            DiagramLink link = new DiagramLink(origin, destination) { HeadShapeSize = diagram.LinkHeadShapeSize };
            diagram.Links.Add(link);
            return link;
        }
    }

    /// <summary>The nodes or links: removing a node also removes its links.</summary>
    public class DiagramItemList<T> : Collection<T> where T : DiagramItem
    {
        readonly Diagram diagram;

        internal DiagramItemList(Diagram diagram)
        {
            this.diagram = diagram;
        }

        protected override void InsertItem(int index, T item)
        {
            item.diagram = diagram;
            base.InsertItem(index, item);
            diagram.Invalidate();
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            item.Selected = false;
            base.RemoveItem(index);
            diagram.OnRemoved(item);
        }
    }

    /// <summary>A plain list of items.</summary>
    public class DiagramItemCollection : Collection<DiagramItem>
    {
    }

    public class Selection
    {
        public DiagramItemCollection Items { get; } = new DiagramItemCollection();
    }

    /// <summary>A diagram's styling (stored only).</summary>
    public class Theme
    {
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(DiagramNode node)
        {
            Node = node;
        }

        public DiagramNode Node { get; }
    }

    /// <summary>Asks whether a node the user draws may be created.</summary>
    public class NodeValidationEventArgs : NodeEventArgs
    {
        public NodeValidationEventArgs(DiagramNode node) : base(node)
        {
        }

        public bool Cancel { get; set; }
    }

    public class LinkEventArgs : EventArgs
    {
        public LinkEventArgs(DiagramLink link)
        {
            Link = link;
        }

        public DiagramLink Link { get; }
    }

    /// <summary>Raised after a node's text was edited in place.</summary>
    public class EditNodeTextEventArgs : NodeEventArgs
    {
        public EditNodeTextEventArgs(DiagramNode node, string newText) : base(node)
        {
            NewText = newText;
        }

        public string NewText { get; }
    }

    /// <summary>Raised after a link's text was edited in place.</summary>
    public class EditLinkTextEventArgs : LinkEventArgs
    {
        public EditLinkTextEventArgs(DiagramLink link, string newText) : base(link)
        {
            NewText = newText;
        }

        public string NewText { get; }
    }

    /// <summary>How crossing links are drawn (stored only).</summary>
    public enum LinkCrossings
    {
        Arcs
    }

    /// <summary>What the Del key does in a view (stored only).</summary>
    public enum DelKeyAction
    {
        DeleteSelectedItems
    }

    /// <summary>What a mouse button does in a view (stored only).</summary>
    public enum MouseButtonActions
    {
        None
    }

    /// <summary>Draws the diagram's parts on a surface, in document units.</summary>
    internal interface IPainter
    {
        /// <summary>Fills the polygon and outlines it in black.</summary>
        void Polygon(PointF[] points, Color fill);

        void Line(PointF a, PointF b);

        /// <summary>Writes the text centred in the rectangle.</summary>
        void Text(string text, RectangleF rect, Color color);
    }

    internal class GdiPainter : IPainter
    {
        readonly Graphics g;
        readonly Pen pen = new Pen(Color.Black, 0.25f);
        readonly Font font = new Font(FontFamily.GenericSansSerif, 3, GraphicsUnit.Pixel);
        readonly StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

        public GdiPainter(Graphics g)
        {
            this.g = g;
        }

        public void Polygon(PointF[] points, Color fill)
        {
            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(fill))
                g.FillPolygon(brush, points);
            g.DrawPolygon(pen, points);
        }

        public void Line(PointF a, PointF b)
        {
            g.DrawLine(pen, a, b);
        }

        public void Text(string text, RectangleF rect, Color color)
        {
            using (System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(color))
                g.DrawString(text, font, brush, rect, format);
        }
    }
}
