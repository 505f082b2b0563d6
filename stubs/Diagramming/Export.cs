// Stand-in for MindFusion Diagramming's SvgExporter and PdfExporter, with only what PMTool's
// ProcessControl uses: the nodes, links and texts of the whole diagram, in millimetres.
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using StandIn.PdfFonts;

namespace MindFusion.Diagramming.Export
{
    /// <summary>Writes a diagram as an SVG file.</summary>
    public class SvgExporter
    {
        public void Export(Diagram diagram, string path)
        {
            RectangleF b = diagram.Bounds;
            SvgPainter svg = new SvgPainter();
            svg.Add("<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{2}mm\" height=\"{3}mm\" viewBox=\"{0} {1} {2} {3}\">", b.X, b.Y, b.Width, b.Height);
            diagram.Draw(svg);
            svg.Add("</svg>");
            File.WriteAllText(path, svg.Output.ToString(), new UTF8Encoding(false));
        }
    }

    internal class SvgPainter : IPainter
    {
        internal readonly StringBuilder Output = new StringBuilder();

        static string Hex(Color c)
        {
            return string.Format("#{0:X2}{1:X2}{2:X2}", c.R, c.G, c.B);
        }

        internal void Add(string format, params object[] args)
        {
            Output.AppendLine(string.Format(CultureInfo.InvariantCulture, format, args));
        }

        public void Polygon(PointF[] points, Color fill)
        {
            Add("<polygon points=\"{0}\" fill=\"{1}\" stroke=\"black\" stroke-width=\"0.25\"/>",
                string.Join(" ", points.Select(p => string.Format(CultureInfo.InvariantCulture, "{0:0.##},{1:0.##}", p.X, p.Y))), Hex(fill));
        }

        public void Line(PointF a, PointF b)
        {
            Add("<line x1=\"{0:0.##}\" y1=\"{1:0.##}\" x2=\"{2:0.##}\" y2=\"{3:0.##}\" stroke=\"black\" stroke-width=\"0.25\"/>", a.X, a.Y, b.X, b.Y);
        }

        public void Text(string text, RectangleF rect, Color color)
        {
            Add("<text x=\"{0:0.##}\" y=\"{1:0.##}\" font-family=\"DejaVu Sans, sans-serif\" font-size=\"3\" text-anchor=\"middle\" dominant-baseline=\"central\" fill=\"{2}\">{3}</text>",
                rect.X + rect.Width / 2, rect.Y + rect.Height / 2, Hex(color), SecurityElement.Escape(text));
        }
    }

    /// <summary>Writes a diagram as a one-page PDF file (with PDFsharp).</summary>
    public class PdfExporter
    {
        public void Export(Diagram diagram, string path)
        {
            DejaVuFontResolver.Install();
            RectangleF b = diagram.Bounds;
            using (PdfDocument document = new PdfDocument())
            {
                PdfPage page = document.AddPage();
                page.Width = XUnit.FromMillimeter(b.Width);
                page.Height = XUnit.FromMillimeter(b.Height);
                using (XGraphics g = XGraphics.FromPdfPage(page, XGraphicsUnit.Millimeter))
                {
                    g.TranslateTransform(-b.X, -b.Y);
                    diagram.Draw(new PdfPainter(g));
                }
                document.Save(path);
            }
        }
    }

    internal class PdfPainter : IPainter
    {
        readonly XGraphics g;
        readonly XPen pen = new XPen(XColors.Black, 0.25);
        readonly XFont font = new XFont("DejaVu Sans", 3);

        public PdfPainter(XGraphics g)
        {
            this.g = g;
        }

        public void Polygon(PointF[] points, Color fill)
        {
            g.DrawPolygon(pen, new XSolidBrush(XColor.FromArgb(fill.ToArgb())), points.Select(p => new XPoint(p.X, p.Y)).ToArray(), XFillMode.Winding);
        }

        public void Line(PointF a, PointF b)
        {
            g.DrawLine(pen, a.X, a.Y, b.X, b.Y);
        }

        public void Text(string text, RectangleF rect, Color color)
        {
            if (text.Length > 0)
                g.DrawString(text, font, new XSolidBrush(XColor.FromArgb(color.ToArgb())), new XRect(rect.X, rect.Y, rect.Width, rect.Height), XStringFormats.Center);
        }
    }
}
