// Stand-in for the ibex4 XSL-FO to PDF formatter (ibex4.FODocument, ibex4.licensing.Generator):
// it writes the text of the FO document's fo:block elements, in order and wrapped, on as many A4
// pages as it takes, with PDFsharp.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using StandIn.PdfFonts;

namespace ibex4.licensing
{
    /// <summary>Holds the runtime licence key.</summary>
    public static class Generator
    {
        /// <summary>The key last set; it is never checked.</summary>
        public static string RuntimeKey { get; private set; }

        /// <summary>Stores the runtime key.</summary>
        public static void setRuntimeKey(string key)
        {
            RuntimeKey = key;
        }
    }
}

namespace ibex4
{
    /// <summary>Formats an XSL-FO document as a PDF.</summary>
    public class FODocument
    {
        private const double Margin = 50, LineHeight = 14;
        private readonly List<string> blocks = new List<string>();
        private readonly StringBuilder text = new StringBuilder();

        /// <summary>Reads the FO document from input and writes the PDF to output.</summary>
        public void generate(Stream input, Stream output)
        {
            var doc = new XmlDocument();
            doc.Load(input);
            Collect(doc, false);
            DejaVuFontResolver.Install();
            var pdf = new PdfDocument();
            var font = new XFont("DejaVu Sans", 10);
            XGraphics gfx = NewPage(pdf);
            double width = pdf.Pages[0].Width.Point - 2 * Margin, bottom = pdf.Pages[0].Height.Point - Margin;
            double y = Margin;
            foreach (string block in blocks)
            {
                var lines = new List<string>();
                string line = "";
                foreach (string word in block.Split(' '))
                {
                    string next = line.Length == 0 ? word : line + " " + word;
                    if (line.Length > 0 && gfx.MeasureString(next, font).Width > width)
                    {
                        lines.Add(line);
                        next = word;
                    }
                    line = next;
                }
                lines.Add(line);
                foreach (string l in lines)
                {
                    if (y + LineHeight > bottom)
                    {
                        gfx.Dispose();
                        gfx = NewPage(pdf);
                        y = Margin;
                    }
                    gfx.DrawString(l, font, XBrushes.Black, Margin, y, XStringFormats.TopLeft);
                    y += LineHeight;
                }
                y += LineHeight / 2;
            }
            gfx.Dispose();
            pdf.Save(output, false);
        }

        /// <summary>Adds an A4 page and returns its graphics.</summary>
        private static XGraphics NewPage(PdfDocument pdf)
        {
            PdfPage page = pdf.AddPage();
            page.Size = PageSize.A4;
            return XGraphics.FromPdfPage(page);
        }

        /// <summary>Gathers the text of each fo:block (without its nested blocks) into blocks.</summary>
        private void Collect(XmlNode node, bool inBlock)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Text || child.NodeType == XmlNodeType.CDATA)
                {
                    if (inBlock)
                        text.Append(child.Value);
                }
                else if (child.LocalName == "block")
                {
                    Flush();
                    Collect(child, true);
                    Flush();
                }
                else
                {
                    Collect(child, inBlock);
                }
            }
        }

        /// <summary>Ends the current block's text; blank text makes no block.</summary>
        private void Flush()
        {
            string s = Regex.Replace(text.ToString(), @"\s+", " ").Trim();
            if (s.Length > 0)
                blocks.Add(s);
            text.Clear();
        }
    }
}
