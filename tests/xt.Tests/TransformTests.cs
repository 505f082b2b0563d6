/*
 * Runs the xt command-line tool as a separate process over files written to a temporary folder,
 * then checks its exit code, console output and the files it writes. RunXt quotes each argument
 * and starts the executable through mono when the tests themselves run on Mono. Relative file
 * names resolve against that folder because it is the process's working directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace xt.Tests
{
    public class TransformTests
    {
        /// <summary>
        /// A new folder for each class instance; xUnit creates one instance per test, so each test
        /// works in its own folder, created only when Write runs.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "xt-" + Guid.NewGuid());

        /// <summary>Runs xt.exe as its user does and returns its exit code and output.</summary>
        private (int code, string output) RunXt(params string[] args)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "xt.exe");
            // Mono is detected by the presence of the Mono.Runtime type; there the exe path
            // becomes the first argument to mono.
            bool mono = Type.GetType("Mono.Runtime") != null;
            var info = new ProcessStartInfo(mono ? "mono" : exe,
                (mono ? "\"" + exe + "\" " : "") + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = dir
            };
            using (var p = Process.Start(info))
            {
                // Standard output is read to the end before WaitForExit, so a full pipe buffer
                // can't block the child while the test waits for it to exit.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return (p.ExitCode, output);
            }
        }

        private string Write(string name, string text)
        {
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, name), text);
            return Path.Combine(dir, name);
        }

        [Fact]
        public void TransformsToXmlAndToHtmlWithoutDeclaration()
        {
            Write("in.xml", "<items><item>a &amp; b</item></items>");
            Write("style.xslt", "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">"
                + "<xsl:template match=\"/\"><html><body><xsl:for-each select=\"items/item\"><p><xsl:value-of select=\".\"/></p></xsl:for-each></body></html></xsl:template>"
                + "</xsl:stylesheet>");

            // The two runs differ only in the output file name; the checks expect the .html run to
            // print Result is Html and omit the XML declaration, while the .xml output keeps one.
            var xml = RunXt("in.xml", "style.xslt", "out.xml");
            var html = RunXt("in.xml", "style.xslt", "out.html");

            Assert.Equal(0, xml.code);
            Assert.StartsWith("<?xml", File.ReadAllText(Path.Combine(dir, "out.xml")));
            Assert.Equal(0, html.code);
            Assert.Contains("Result is Html", html.output);
            string page = File.ReadAllText(Path.Combine(dir, "out.html"));
            Assert.DoesNotContain("<?xml", page);
            // The escaped ampersand from the input must stay escaped in the HTML output.
            Assert.Contains("<p>a &amp; b</p>", page);
        }

        [Fact]
        public void WrongArgumentCountAndMissingStylesheetExitWithOne()
        {
            Write("in.xml", "<items/>");

            // Only two arguments, so xt must print its usage line and exit with 1.
            var usage = RunXt("in.xml", "style.xslt");
            var missing = RunXt("in.xml", "missing.xslt", "out.xml");

            Assert.Equal(1, usage.code);
            Assert.Contains("Usage:   xt [inputUri] [stylesheetUri] [outputFileName]", usage.output);
            Assert.Equal(1, missing.code);
            Assert.Contains("File not found: missing.xslt", missing.output);
            // The failed run must leave no output file behind.
            Assert.False(File.Exists(Path.Combine(dir, "out.xml")));
        }
    }
}
