// Stand-in for the items of MindFusion Diagramming (DiagramItem, DiagramNode, ShapeNode,
// DiagramLink, Shape, Shapes), with only what PMTool's ProcessControl uses. Units are millimetres;
// shapes are polygons, drawn alike by the view, the image and the exporters.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Brush = MindFusion.Drawing.Brush;

namespace MindFusion.Diagramming
{
    /// <summary>A node or a link of a diagram.</summary>
    public abstract class DiagramItem
    {
        internal Diagram diagram;
        string text = "";
        bool selected;

        public object Tag { get; set; }

        public string ToolTip { get; set; }

        public string Text
        {
            get { return text; }
            set { text = value ?? ""; Changed(); }
        }

        /// <summary>Selecting an item makes it the diagram's active item and raises its selection events.</summary>
        public bool Selected
        {
            get { return selected; }
            set
            {
                if (selected == value) return;
                selected = value;
                diagram?.OnSelectedChanged(this);
            }
        }

        public abstract RectangleF GetBounds();

        internal void Changed()
        {
            diagram?.Invalidate();
        }
    }

    /// <summary>A node that links connect.</summary>
    public abstract class DiagramNode : DiagramItem
    {
        internal RectangleF bounds;

        public object Id { get; set; }

        public void Resize(float width, float height)
        {
            bounds.Size = new SizeF(width, height);
            Changed();
        }

        public override RectangleF GetBounds()
        {
            return bounds;
        }

        internal abstract PointF[] Outline();
    }

    /// <summary>A node drawn as a shape filled with a brush, with its text in the middle.</summary>
    public class ShapeNode : DiagramNode
    {
        Shape shape;
        Brush brush, textBrush;

        internal ShapeNode(RectangleF bounds, Shape shape)
        {
            this.bounds = bounds;
            this.shape = shape;
        }

        public Shape Shape
        {
            get { return shape; }
            set { shape = value; Changed(); }
        }

        public Brush Brush
        {
            get { return brush; }
            set { brush = value; Changed(); }
        }

        public Brush TextBrush
        {
            get { return textBrush; }
            set { textBrush = value; Changed(); }
        }

        internal override PointF[] Outline()
        {
            return shape.Outline(bounds);
        }
    }

    /// <summary>A straight arrow from the edge of one node to the edge of another, with its text at the middle.</summary>
    public class DiagramLink : DiagramItem
    {
        DiagramNode origin, destination;

        internal DiagramLink(DiagramNode origin, DiagramNode destination)
        {
            this.origin = origin;
            this.destination = destination;
        }

        public DiagramNode Origin
        {
            get { return origin; }
            set { origin = value; Changed(); }
        }

        public DiagramNode Destination
        {
            get { return destination; }
            set { destination = value; Changed(); }
        }

        public float HeadShapeSize { get; set; }

        public override RectangleF GetBounds()
        {
            PointF[] e = Ends();
            return RectangleF.FromLTRB(Math.Min(e[0].X, e[2].X), Math.Min(e[0].Y, e[2].Y), Math.Max(e[0].X, e[2].X), Math.Max(e[0].Y, e[2].Y));
        }

        /// <summary>Start, base of the head, tip, and the two other corners of the head.</summary>
        internal PointF[] Ends()
        {
            PointF c1 = Center(origin.bounds), c2 = Center(destination.bounds);
            PointF a = Clip(origin.Outline(), c1, c2), tip = Clip(destination.Outline(), c2, c1);
            float dx = tip.X - a.X, dy = tip.Y - a.Y, len = (float)Math.Sqrt(dx * dx + dy * dy);
            if (len == 0) len = 1;
            float ux = dx / len * HeadShapeSize, uy = dy / len * HeadShapeSize;
            PointF b = new PointF(tip.X - ux, tip.Y - uy);
            return new[] { a, b, tip, new PointF(b.X - uy / 2, b.Y + ux / 2), new PointF(b.X + uy / 2, b.Y - ux / 2) };
        }

        /// <summary>Where the text is written: a band above the middle of the line.</summary>
        internal RectangleF TextRect()
        {
            PointF[] e = Ends();
            return new RectangleF((e[0].X + e[2].X) / 2 - 20, (e[0].Y + e[2].Y) / 2 - 5.5f, 40, 5);
        }

        static PointF Center(RectangleF r)
        {
            return new PointF(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        /// <summary>The point where the segment from a (inside the polygon) to b leaves the polygon.</summary>
        static PointF Clip(PointF[] poly, PointF a, PointF b)
        {
            float best = 0, dx = b.X - a.X, dy = b.Y - a.Y;
            for (int i = 0; i < poly.Length; i++)
            {
                PointF p = poly[i], q = poly[(i + 1) % poly.Length];
                float ex = q.X - p.X, ey = q.Y - p.Y, den = dx * ey - dy * ex;
                if (den == 0) continue;
                float t = ((p.X - a.X) * ey - (p.Y - a.Y) * ex) / den;
                float u = ((p.X - a.X) * dy - (p.Y - a.Y) * dx) / den;
                if (t >= 0 && t <= 1 && u >= 0 && u <= 1 && t > best) best = t;
            }
            return new PointF(a.X + dx * best, a.Y + dy * best);
        }
    }

    /// <summary>The outline of a node, as a polygon in its bounds.</summary>
    public class Shape
    {
        readonly Func<RectangleF, PointF[]> outline;

        internal Shape(string id, Func<RectangleF, PointF[]> outline)
        {
            Id = id;
            this.outline = outline;
        }

        public string Id { get; }

        /// <summary>The shape of that name ("RoundRect", "Decision", "Ellipse", "Triangle"), or null.</summary>
        public static Shape FromId(string id)
        {
            Shape shape;
            Shapes.All.TryGetValue(id, out shape);
            return shape;
        }

        internal PointF[] Outline(RectangleF bounds)
        {
            return outline(bounds);
        }
    }

    /// <summary>The predefined shapes.</summary>
    public static class Shapes
    {
        public static readonly Shape RoundRect = new Shape("RoundRect", r => Rounded(r, Math.Min(r.Width, r.Height) / 4, Math.Min(r.Width, r.Height) / 4));
        public static readonly Shape Decision = new Shape("Decision", r => new[]
        {
            new PointF(r.X + r.Width / 2, r.Y), new PointF(r.Right, r.Y + r.Height / 2),
            new PointF(r.X + r.Width / 2, r.Bottom), new PointF(r.X, r.Y + r.Height / 2)
        });
        public static readonly Shape Ellipse = new Shape("Ellipse", r => Rounded(r, r.Width / 2, r.Height / 2));
        static readonly Shape Triangle = new Shape("Triangle", r => new[]
        {
            new PointF(r.X + r.Width / 2, r.Y), new PointF(r.Right, r.Bottom), new PointF(r.X, r.Bottom)
        });
        internal static readonly Dictionary<string, Shape> All = new[] { RoundRect, Decision, Ellipse, Triangle }.ToDictionary(s => s.Id);

        /// <summary>A rectangle with elliptic corners of radii rx, ry.</summary>
        static PointF[] Rounded(RectangleF r, float rx, float ry)
        {
            List<PointF> points = new List<PointF>();
            for (int k = 0; k < 4; k++)
            {
                float cx = k == 0 || k == 3 ? r.Right - rx : r.X + rx;
                float cy = k < 2 ? r.Bottom - ry : r.Y + ry;
                for (int i = 0; i <= 8; i++)
                {
                    double angle = (k * 90 + i * 11.25) * Math.PI / 180;
                    points.Add(new PointF(cx + rx * (float)Math.Cos(angle), cy + ry * (float)Math.Sin(angle)));
                }
            }
            return points.ToArray();
        }
    }
}
