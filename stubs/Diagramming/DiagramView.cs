// Stand-in for MindFusion Diagramming's WinForms DiagramView, with only what PMTool's
// ProcessControl and its designer code use: it paints a Diagram, zooms, scrolls, and turns left
// mouse clicks and drags into selection, new links, reattached link ends, new nodes and in-place
// text edits. Each of these user actions goes through one public method (CreateLinkByUser,
// ReattachByUser, DrawNodeByUser, EditTextByUser) that tests can call in place of the mouse.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MindFusion.Diagramming.WinForms
{
    /// <summary>Shows a diagram and lets the user work on it with the mouse.</summary>
    public class DiagramView : ScrollableControl
    {
        Diagram diagram;
        float zoom = 100;
        bool dragging, movingOrigin;
        PointF dragStart, dragNow;
        DiagramNode linkFrom;
        DiagramLink moving;
        TextBox editor;
        DiagramItem edited;

        public DiagramView()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            AutoScroll = true;
        }

        public Diagram Diagram
        {
            get { return diagram; }
            set
            {
                if (diagram != null) diagram.Changed -= OnDiagramChanged;
                diagram = value;
                if (diagram != null) diagram.Changed += OnDiagramChanged;
                OnDiagramChanged(this, EventArgs.Empty);
            }
        }

        public bool AllowInplaceEdit { get; set; }

        public bool InplaceEditAcceptOnEnter { get; set; }

        public DelKeyAction DelKeyAction { get; set; }

        public MouseButtonActions RightButtonActions { get; set; }

        /// <summary>The zoom in percent; at 100 a millimetre of the document is 96/25.4 pixels.</summary>
        public float ZoomFactor
        {
            get { return zoom; }
            set { zoom = Math.Max(1, value); OnDiagramChanged(this, EventArgs.Empty); }
        }

        float PixelsPerMm
        {
            get { return zoom / 100 * 96 / 25.4f; }
        }

        public void ZoomIn()
        {
            ZoomFactor *= 1.25f;
        }

        public void ZoomOut()
        {
            ZoomFactor /= 1.25f;
        }

        /// <summary>Zooms so that the whole diagram fits the view.</summary>
        public void ZoomToFit()
        {
            RectangleF b = diagram.Bounds;
            ZoomFactor = zoom * Math.Min(ClientSize.Width / (b.Width * PixelsPerMm), ClientSize.Height / (b.Height * PixelsPerMm));
        }

        public PointF ClientToDoc(Point point)
        {
            float s = PixelsPerMm;
            return new PointF((point.X - AutoScrollPosition.X) / s + diagram.Bounds.X, (point.Y - AutoScrollPosition.Y) / s + diagram.Bounds.Y);
        }

        /// <summary>What a drag from one node onto another does: creates a link and raises LinkCreated.</summary>
        public DiagramLink CreateLinkByUser(DiagramNode origin, DiagramNode destination)
        {
            return diagram.UserLink(origin, destination);
        }

        /// <summary>What dragging an end of a selected link onto a node does: moves the end and raises LinkModified.</summary>
        public void ReattachByUser(DiagramLink link, bool originEnd, DiagramNode node)
        {
            diagram.UserReattach(link, originEnd, node);
        }

        /// <summary>What a drag on empty space does: asks NodeCreating, then creates the node and raises NodeCreated.</summary>
        public ShapeNode DrawNodeByUser(RectangleF bounds)
        {
            return diagram.UserNode(bounds);
        }

        /// <summary>What accepting an in-place edit does: sets the text and raises NodeTextEdited or LinkTextEdited.</summary>
        public void EditTextByUser(DiagramItem item, string text)
        {
            diagram.UserEditText(item, text);
        }

        void OnDiagramChanged(object sender, EventArgs e)
        {
            if (diagram == null) return;
            Size size = Size.Truncate(new SizeF(diagram.Bounds.Width * PixelsPerMm, diagram.Bounds.Height * PixelsPerMm));
            if (AutoScrollMinSize != size) AutoScrollMinSize = size;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (diagram == null) return;
            Graphics g = e.Graphics;
            diagram.Paint(g, PixelsPerMm, AutoScrollPosition);
            using (Pen pen = new Pen(Color.Blue, 0) { DashStyle = DashStyle.Dash })
            {
                foreach (DiagramItem item in diagram.Selection.Items)
                {
                    RectangleF r = item.GetBounds();
                    if (item is DiagramNode) g.DrawRectangle(pen, r.X - 1, r.Y - 1, r.Width + 2, r.Height + 2);
                    else foreach (int i in new[] { 0, 2 })
                    {
                        PointF end = ((DiagramLink)item).Ends()[i];
                        g.DrawRectangle(pen, end.X - 1, end.Y - 1, 2, 2);
                    }
                }
                if (dragging && (linkFrom != null || moving != null)) g.DrawLine(pen, dragStart, dragNow);
                else if (dragging) g.DrawRectangle(pen, Math.Min(dragStart.X, dragNow.X), Math.Min(dragStart.Y, dragNow.Y), Math.Abs(dragNow.X - dragStart.X), Math.Abs(dragNow.Y - dragStart.Y));
            }
        }

        /// <summary>A press focuses the view (for the menu's shortcut keys). A left press on a selected link's end starts reattaching it, elsewhere selects the item under it and starts a drag.</summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (editor != null) EndEdit(true);
            Focus();
            if (e.Button == MouseButtons.Left && diagram != null)
            {
                PointF p = ClientToDoc(e.Location);
                dragging = true;
                dragStart = dragNow = p;
                moving = null;
                foreach (DiagramItem item in diagram.Selection.Items)
                {
                    DiagramLink link = item as DiagramLink;
                    if (link == null) continue;
                    PointF[] ends = link.Ends();
                    for (int i = 0; i <= 2; i += 2)
                        if (Diagram.Distance(p, ends[i], ends[i]) < 6 / PixelsPerMm)
                        {
                            moving = link;
                            movingOrigin = i == 0;
                            dragStart = ends[2 - i];
                        }
                }
                linkFrom = null;
                if (moving == null)
                {
                    DiagramItem hit = diagram.GetItemAt(p, true);
                    foreach (DiagramItem item in diagram.Items)
                        if (item != hit) item.Selected = false;
                    if (hit != null) hit.Selected = true;
                    linkFrom = hit as DiagramNode;
                }
                Invalidate();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragging)
            {
                dragNow = ClientToDoc(e.Location);
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (dragging && e.Button == MouseButtons.Left)
            {
                dragging = false;
                PointF p = ClientToDoc(e.Location);
                DiagramNode target = diagram.GetItemAt(p, true) as DiagramNode;
                if (moving != null)
                {
                    if (target != null) ReattachByUser(moving, movingOrigin, target);
                }
                else if (linkFrom != null)
                {
                    if (target != null && target != linkFrom) CreateLinkByUser(linkFrom, target);
                }
                else if (Math.Abs(p.X - dragStart.X) > 2 && Math.Abs(p.Y - dragStart.Y) > 2)
                {
                    DrawNodeByUser(RectangleF.FromLTRB(Math.Min(p.X, dragStart.X), Math.Min(p.Y, dragStart.Y), Math.Max(p.X, dragStart.X), Math.Max(p.Y, dragStart.Y)));
                }
                Invalidate();
            }
            base.OnMouseUp(e);
        }

        /// <summary>With AllowInplaceEdit, opens a text box over the item under the mouse.</summary>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            DiagramItem item = diagram?.GetItemAt(ClientToDoc(e.Location), true);
            if (!AllowInplaceEdit || item == null) return;
            RectangleF r = item is DiagramLink ? ((DiagramLink)item).TextRect() : item.GetBounds();
            float s = PixelsPerMm;
            edited = item;
            editor = new TextBox { Text = item.Text, Width = (int)(r.Width * s) };
            editor.Location = new Point((int)((r.X - diagram.Bounds.X) * s) + AutoScrollPosition.X,
                (int)((r.Y + r.Height / 2 - diagram.Bounds.Y) * s) + AutoScrollPosition.Y - editor.Height / 2);
            editor.KeyDown += OnEditorKeyDown;
            Controls.Add(editor);
            editor.Focus();
            editor.SelectAll();
        }

        void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Enter && InplaceEditAcceptOnEnter)
            {
                e.SuppressKeyPress = true;
                EndEdit(e.KeyCode == Keys.Enter);
            }
        }

        void EndEdit(bool accept)
        {
            TextBox box = editor;
            editor = null;
            Controls.Remove(box);
            BeginInvoke((Action)box.Dispose);
            Focus();
            if (accept) EditTextByUser(edited, box.Text);
        }
    }
}
