// Stand-in support shared by the stand-ins that write PDFs (the diagram's PdfExporter and the
// ibex4 formatter): PDFsharp needs a font resolver under Mono, and this one serves every
// typeface from the system's DejaVu Sans (Debian package fonts-dejavu-core).
using System.IO;
using PdfSharp.Fonts;

namespace StandIn.PdfFonts
{
    public class DejaVuFontResolver : IFontResolver
    {
        const string FontFile = "/usr/share/fonts/truetype/dejavu/DejaVuSans.ttf";

        /// <summary>Installs the resolver once for the whole process.</summary>
        public static void Install()
        {
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new DejaVuFontResolver();
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            return new FontResolverInfo("DejaVuSans");
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(FontFile);
        }
    }
}
