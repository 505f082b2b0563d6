using System;
using System.IO;
using System.Xml;
using System.Xml.Xsl;

namespace cmdTransformXml
{
    internal class Program
    {
        /// <summary>
        /// cmdTransformXml
        /// command line application to transform an XML file using XSLT and create a result file
        /// </summary>
        /// <param name="args">
        /// Usage:   xt [inputUri] [stylesheetUri] [outputFileName]
        ///          [inputUri]        path to xml file to transform
        ///          [stylesheetUri]   path to xslt file to use for transformation
        ///          [outputFileName]  path to result file
        /// Example: xt example.xml default.xslt result.xml
        /// </param>
        private static void Main(string[] args)
        {
            Environment.ExitCode = 0;
            if (!IsParametersOK(args))
            {
                Environment.ExitCode = 1;
                return;
            }
            var inputUri = GetParameter(args[0]);
            var stylesheetUri = GetParameter(args[1]);
            var outputFileName = GetParameter(args[2]);
            var start = DateTime.Now;
            // Only the stylesheet load is caught; a missing input file or a runtime transform
            // error throws out of Main.
            var result = Transform(inputUri, stylesheetUri, outputFileName);
            var end = DateTime.Now;
            // A failed stylesheet sets the exit code to 1, as a wrong argument count does.
            if (result)
            {
                ShowResult(inputUri, outputFileName, start, end);
            }
            else
            {
                Environment.ExitCode = 1;
            }
        }
        /// <summary>
        /// is parameters ok (3)
        /// </summary>
        private static bool IsParametersOK(string[] args)
        {
            // Exactly three arguments are required; any other count prints usage and gives exit
            // code 1.
            if (args.Length != 3)
            {
                ShowUsage();
                return false;
            }
            return true;
        }

        /// <summary>
        /// get a single command line parameter
        /// </summary>
        private static string GetParameter(string parameter)
        {
            return parameter;
        }

        /// <summary>
        /// transform file
        /// </summary>
        private static bool Transform(string inputUri, string stylesheetUri, string outputFileName)
        {
            var IsHtml = ResultIsHtml(outputFileName);
            var transformer = GetTransformer(stylesheetUri);
            // A null transformer means the stylesheet was missing or failed to load; the error is
            // already printed, so no reader or writer is opened and no output file is created.
            if (transformer == null) { return false; }
            using (var reader = GetReader(inputUri))
            {
                // The writer is disposed before the reader, and disposing it flushes the indented
                // output to the file.
                using (var writer = GetWriter(outputFileName, IsHtml))
                {
                    transformer.Transform(reader, writer);
                }
            }
            return true;
        }

        /// <summary>
        /// get the reader
        /// </summary>
        private static XmlReader GetReader(string inputUri)
        {
            var settings = new XmlReaderSettings
            {
                IgnoreWhitespace = true,
                DtdProcessing = DtdProcessing.Ignore
            };
            return XmlReader.Create(inputUri, settings);
        }

        /// <summary>
        /// get the writer
        /// </summary>
        private static XmlWriter GetWriter(string outputFileName, bool IsHtml = false)
        {
            var settings = new XmlWriterSettings
            {
                OmitXmlDeclaration = IsHtml,
                Indent = true
            };
            return XmlWriter.Create(outputFileName, settings);
        }
        /// <summary>
        /// check if result is Html (.htm extension)
        /// </summary>
        private static bool ResultIsHtml(string outputFileName)
        {
            // StartsWith on the extension means ".htm", ".html" and ".HTM" all count as HTML
            // output. An extensionless name yields an empty extension, so the result is treated as
            // XML.
            var IsHtml = Path.GetExtension(outputFileName).StartsWith(".htm", StringComparison.InvariantCultureIgnoreCase);
            if (IsHtml)
            {
                Console.ForegroundColor = ConsoleColor.Green; WriteToLog("Result is Html"); Console.ResetColor();
            }
            return IsHtml;
        }
        /// <summary>
        /// get the transformer
        /// </summary>
        private static XslCompiledTransform GetTransformer(string stylesheetUri)
        {
            var transformer = new XslCompiledTransform();
            // The existence check runs before Load, so a missing stylesheet gets a "File not
            // found" message instead of a load exception.
            if (!File.Exists(stylesheetUri))
            {
                Console.ForegroundColor = ConsoleColor.Red; WriteToLog($"GetTransformer Error: File not found: {stylesheetUri}"); Console.ResetColor();
                return null;
            }
            try
            {
                transformer.Load(stylesheetUri);
            }
            catch (XsltException ex)
            {
                Console.ForegroundColor = ConsoleColor.Red; WriteToLog($"GetTransformer Error: Load XSLT Error: {ex.Message}"); Console.ResetColor();
                return null;
            }
            catch (Exception ex)
            {
                Console.ForegroundColor = ConsoleColor.Red; WriteToLog($"GetTransformer Error: {ex.Message}"); Console.ResetColor();
                return null;
            }
            return transformer;
        }
        /// <summary>
        /// writeToLog
        /// </summary>
        private static void WriteToLog(string line)
        {
            Console.WriteLine(line);
            // The color is reset after every line, so a color set before a call applies only to
            // that one line.
            Console.ResetColor();
        }

        /// <summary>
        /// show result
        /// </summary>
        private static void ShowResult(string inputUri, string outputFileName, DateTime start, DateTime end)
        {
            WriteToLog($"Transformed {Path.GetFileName(inputUri)} to {Path.GetFileName(outputFileName)}");
            Console.ForegroundColor = ConsoleColor.Cyan;
            // Elapsed time is wall-clock time covering the stylesheet compile and the transform,
            // printed as a TimeSpan.
            WriteToLog($"Time: {end - start}");
            Console.ResetColor();
        }

        /// <summary>
        /// show usage
        /// </summary>
        private static void ShowUsage()
        {
            Console.ForegroundColor = ConsoleColor.Yellow; WriteToLog(GetUsage()); Console.ResetColor();
        }

        /// <summary>
        /// get usage string
        /// </summary>
        private static string GetUsage()
        {
            return "\r\nUsage:   xt [inputUri] [stylesheetUri] [outputFileName]\r\n    [inputUri]        path to xml file to transform\r\n    [stylesheetUri]   path to xslt file to use for transformation\r\n    [outputFileName]  path to result file\r\nExample: xt example.xml default.xslt result.xml".Trim();
        }
    }
}
