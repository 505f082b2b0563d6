/*
 * Drives the process diagram inside the main window as a user would and checks what reaches the
 * server. Each test builds a process through the services with NewProcess and opens it with
 * LoadProcess on the UI thread. The tests reach the private diagram, view and menu items by field
 * name. Clicks that open a modal dialog are preceded by Answer or SaveAs, since such a click
 * returns only once the dialog closes. Results are read back through the activity and relation
 * services, and export and report files are read after the window has closed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Entities;
using MindFusion.Diagramming;
using MindFusion.Diagramming.WinForms;
using PMTool.UserControls;
using Xunit;

namespace PMTool.Tests
{
    /// <summary>The process diagram of the main window: jobs 18 to 24.</summary>
    public class DiagramTests : AppTest
    {
        public DiagramTests(AppFixture app) : base(app)
        {
        }

        /// <summary>Makes a process of activities joined in a row, with its first type a Start.</summary>
        private Process NewProcess(params string[] names)
        {
            // A random six-character suffix keeps process names apart on the shared server.
            Process p = Processes.Create(new Process { Id = Guid.NewGuid(), Name = "P/" + Guid.NewGuid().ToString("N").Substring(0, 6) });
            Activity last = null;
            foreach (string name in names)
            {
                // Only the first name becomes a Start: NewProcess("A", "B", "C") gives Start A,
                // Activity B and Activity C, joined A to B and B to C, and no names give an empty
                // process.
                var type = last == null ? ActivityTypeEnum.Start : ActivityTypeEnum.Activity;
                // The name doubles as the shape text that Node looks up, so names within one
                // process must differ.
                Activity a = Activities.Create(new Activity { Id = Guid.NewGuid(), Name = name, DisplayNo = name, Description = name + " text", ActivityTypeId = type }, p.Id);
                if (last != null)
                    Relations.Create(new ActivityRelation { Id = Guid.NewGuid(), ProcessId = p.Id, OriginId = last.Id, DestinationId = a.Id });
                last = a;
            }
            return p;
        }

        /// <summary>Opens the process in the main window's diagram, as selecting it in the tree does.</summary>
        private void WithDiagram(Process p, Action<ProcessControl, Diagram, DiagramView> body)
        {
            WithMain(main =>
            {
                main.processControl.LoadProcess(p.Id, p.Name);
                body(main.processControl, Get<Diagram>(main.processControl, "diagram1"), Get<DiagramView>(main.processControl, "diagramView1"));
            });
        }

        /// <summary>
        /// Single throws if no shape carries the text, or if more than one does.
        /// </summary>
        private static ShapeNode Node(Diagram d, string text) => d.Nodes.Cast<ShapeNode>().Single(n => n.Text == text);

        /// <summary>
        /// Clicks an export or report item, whose handler ends by opening the written file with
        /// Process.Start; Mono's shell execute refuses documents ("Access denied").
        /// </summary>
        private static void ClickAndOpen(ProcessControl control, string item)
        {
            // Only Win32Exception is dropped, so any other failure in the handler still fails the
            // test.
            try
            {
                Click(control, item);
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
        }

        [Fact]
        public void LoadedProcessIsArrangedBothWaysAndZoomed()
        {
            Process p = NewProcess("A", "B", "C");
            WithMain(main =>
            {
                main.processControl.LoadProcess(p.Id, p.Name);
                Diagram d = Get<Diagram>(main.processControl, "diagram1");
                DiagramView view = Get<DiagramView>(main.processControl, "diagramView1");
                // Three activities and two relations; the default arrangement runs left to right,
                // so A ends before B starts.
                Assert.Equal(3, d.Nodes.Count);
                Assert.Equal(2, d.Links.Count);
                Assert.True(Node(d, "A").GetBounds().Right <= Node(d, "B").GetBounds().Left);

                // The menu strip has one top item, and its entries are found by name.
                var menu = main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().Single().DropDownItems;
                menu["mnuArrangeVertical"].PerformClick();
                Assert.True(Node(d, "B").GetBounds().Bottom <= Node(d, "C").GetBounds().Top);
                menu["mnuRoute"].PerformClick();
                menu["mnuZoomIn"].PerformClick();
                Assert.True(view.ZoomFactor > 100);
                // Zoom is reset to 100 before zooming out, so the next check compares with the
                // default rather than with the zoomed-in value.
                menu["mnuZoomReset"].PerformClick();
                menu["mnuZoomOut"].PerformClick();
                Assert.True(view.ZoomFactor < 100);
                menu["mnuZoomToFit"].PerformClick();
                Assert.NotEqual(100, view.ZoomFactor);
                menu["mnuZoomReset"].PerformClick();
                Assert.Equal(100, view.ZoomFactor);

                // A control made with a theme draws the process with it.
                var theme = new Theme();
                using (var themed = new ProcessControl(theme))
                {
                    themed.LoadProcess(p.Id, p.Name);
                    Assert.Same(theme, Get<Diagram>(themed, "diagram1").Theme);
                }
            });
        }

        [Fact]
        public void NewMenuPlacesEachKindWhereTheMenuOpenedAndSavesIt()
        {
            Process p = NewProcess();
            WithDiagram(p, (control, d, view) =>
            {
                // The pointer is moved to the same client point, (120, 90), that the right-button
                // event reports.
                Cursor.Position = view.PointToScreen(new Point(120, 90));
                Call(control, "diagramView1_MouseDown", view, new MouseEventArgs(MouseButtons.Right, 1, 120, 90, 0));
                // at is that point in diagram coordinates; each new shape is expected with its
                // top-left at at truncated to whole units, so (31.7, 23.8) would give (31, 23).
                PointF at = view.ClientToDoc(new Point(120, 90));
                // Each Answer is queued before the click that opens its dialog: the activity gets
                // the name Check, the decision dialog is accepted as it is, and the subprocess
                // dialog takes the first entry of cmbProcess.
                Answer(f => Type(f, "txtName", "Check"));
                Click(control, "CtxMnuProcessNewActivity");
                Answer();
                Click(control, "CtxMnuProcessNewDecision");
                Answer(f => ((ComboBox)f.Controls.Find("cmbProcess", true)[0]).SelectedIndex = 0);
                Click(control, "CtxBtnSubProcess");
                // No answer is queued for Start and End, which add their shapes without a dialog.
                Click(control, "CtxNewStart");
                Click(control, "CtxNewEnd");

                var saved = Activities.GetListByProcess(p.Id);
                // OrderBy sorts the enum by its values, so the expected string follows the
                // declared order of ActivityTypeEnum, not the alphabet.
                Assert.Equal("Activity Decision Subprocess Start End", string.Join(" ", saved.Select(a => a.ActivityTypeId).OrderBy(t => t)));
                Assert.Equal("Check", saved.Single(a => a.ActivityTypeId == ActivityTypeEnum.Activity).Name);
                Assert.Equal(5, d.Nodes.Count);
                Assert.All(d.Nodes, n => Assert.Equal(new PointF((int)at.X, (int)at.Y), n.GetBounds().Location));
            });
        }

        [Fact]
        public void EditingRenamesConvertsAndReportsTheSelection()
        {
            Process p = NewProcess("Start", "Work", "Done");
            WithMain(main =>
            {
                ProcessControl control = main.processControl;
                control.LoadProcess(p.Id, p.Name);
                Diagram d = Get<Diagram>(control, "diagram1");
                DiagramView view = Get<DiagramView>(control, "diagramView1");
                // Selecting a shape puts its text in the main window's status label.
                Node(d, "Work").Selected = true;
                Assert.Equal("Work", main.statusLabel.Text);
                Answer(f => { Type(f, "txtName", "Work 2"); Type(f, "txtDescription", "new text"); });
                Click(control, "CtxMnuProcessEdit");
                Assert.Equal("Work 2", main.statusLabel.Text);
                // The shape switches to Decision, back to RoundRect, then to Decision again, which
                // is the type the server must end with.
                Click(control, "CtxConvertToDesicion");
                Assert.Equal(Shapes.Decision, Node(d, "Work 2").Shape);
                Click(control, "CtxConvertToActivity");
                Assert.Equal(Shapes.RoundRect, Node(d, "Work 2").Shape);
                Click(control, "CtxConvertToDesicion");
                // In-place text edits are saved too: both the shape's new name and the link's text
                // reach the server.
                view.EditTextByUser(Node(d, "Done"), "Finished");
                DiagramLink link = d.Links.Cast<DiagramLink>().First();
                view.EditTextByUser(link, "yes");
                link.Selected = true;

                var saved = Activities.GetListByProcess(p.Id);
                Activity work = saved.Single(a => a.Name == "Work 2");
                Assert.Equal(("new text", ActivityTypeEnum.Decision), (work.Description, work.ActivityTypeId));
                Assert.Contains(saved, a => a.Name == "Finished");
                // Only the edited link has a name; the typed yes is stored as Yes, and selecting
                // the link shows that stored form.
                Assert.Equal("Yes", Relations.GetListByProcess(p.Id).Single(r => r.Name != null).Name);
                Assert.Equal("Yes", main.statusLabel.Text);
            });
        }

        /// <summary>
        /// Typed link names YES and no are stored as Yes and No, while a mixed spelling such as yEs
        /// is kept as typed.
        /// </summary>
        [Theory]
        [InlineData("YES", "Yes")]
        [InlineData("no", "No")]
        [InlineData("yEs", "yEs")]
        public void LinkNamesYesAndNoAreSpelledOneWay(string typed, string stored)
        {
            Process p = NewProcess("A", "B");
            WithDiagram(p, (control, d, view) => view.EditTextByUser(d.Links.Cast<DiagramLink>().Single(), typed));
            // This is read after WithDiagram returns, so the value comes from the server, not from
            // the diagram.
            Assert.Equal(stored, Relations.GetListByProcess(p.Id).Single().Name);
        }

        [Fact]
        public void DrawingAndReattachingLinksSavesRelations()
        {
            Process p = NewProcess("A", "B", "C");
            WithDiagram(p, (control, d, view) =>
            {
                // Drawing a link from C to A saves a relation whose Id is held in the link's Tag.
                DiagramLink link = view.CreateLinkByUser(Node(d, "C"), Node(d, "A"));
                ActivityRelation drawn = Relations.GetListByProcess(p.Id).Single(r => r.Id == ((ActivityRelation)link.Tag).Id);
                // Shape Ids carry the activity Ids; both sides are boxed so the two tuples compare
                // as (object, object) by value.
                Assert.Equal((Node(d, "C").Id, Node(d, "A").Id), ((object)drawn.OriginId, (object)drawn.DestinationId));

                // Reattaching with false moves the destination end, and the saved relation's
                // DestinationId follows it to B.
                view.ReattachByUser(link, false, Node(d, "B"));
                drawn = Relations.GetListByProcess(p.Id).Single(r => r.Id == drawn.Id);
                Assert.Equal(Node(d, "B").Id, drawn.DestinationId);
            });
        }

        [Fact]
        public void DeleteRemovesAnActivityOrARelation()
        {
            Process p = NewProcess("A", "B", "C");
            WithDiagram(p, (control, d, view) =>
            {
                // Deleting the A to B link leaves only B to C; deleting C then leaves A and B on
                // the server and two shapes in the diagram.
                d.Links.Cast<DiagramLink>().First(l => l.Origin == Node(d, "A")).Selected = true;
                Click(control, "CtxMnuProcessDelete");
                Assert.Single(Relations.GetListByProcess(p.Id));
                Node(d, "C").Selected = true;
                Click(control, "CtxMnuProcessDelete");
                Assert.Equal(new[] { "A", "B" }, Activities.GetListByProcess(p.Id).Select(a => a.Name).OrderBy(n => n));
                Assert.Equal(2, d.Nodes.Count);
            });
        }

        [Fact]
        public void ExportsWriteTheChosenFiles()
        {
            Process p = NewProcess("A", "B");
            WithDiagram(p, (control, d, view) =>
            {
                // SaveAs is queued before each click so that the save dialog receives that path
                // under Dir.
                foreach (string kind in new[] { "Svg", "Pdf", "Png", "Jpg" })
                {
                    SaveAs(Path.Combine(Dir, "diagram." + kind.ToLower()));
                    ClickAndOpen(control, "CtxExport" + kind);
                }
            });
            // The files are checked after the window has closed: the SVG holds the shape text A,
            // the PDF begins with its header, and the PNG and JPG have the same pixel size.
            Assert.Contains(">A<", File.ReadAllText(Path.Combine(Dir, "diagram.svg")));
            Assert.StartsWith("%PDF", File.ReadAllText(Path.Combine(Dir, "diagram.pdf")));
            using (Image png = Image.FromFile(Path.Combine(Dir, "diagram.png")))
            using (Image jpg = Image.FromFile(Path.Combine(Dir, "diagram.jpg")))
                Assert.Equal(png.Size, jpg.Size);
        }

        [Fact]
        public void ReportsAreWrittenAsXmlHtmlAndPdf()
        {
            // The ampersand in an activity name checks that the HTML report and the FO file escape
            // it as &amp;.
            Process p = NewProcess("Receive", "Ship & bill");
            WithDiagram(p, (control, d, view) =>
            {
                foreach (string kind in new[] { "Xml", "Html", "Pdf" })
                {
                    SaveAs(Path.Combine(Dir, "report." + kind.ToLower()));
                    ClickAndOpen(control, "CtxReport" + kind);
                }
            });
            var xml = new XmlDocument();
            xml.Load(Path.Combine(Dir, "report.xml"));
            Assert.Equal(2, xml.SelectNodes("//Activity").Count);
            Assert.Contains("Ship &amp; bill", File.ReadAllText(Path.Combine(Dir, "report.html")));
            // The PDF report also leaves example.fo in the working directory, which the fixture
            // set to the output folder.
            Assert.Contains("Ship &amp; bill", File.ReadAllText("example.fo"));
            Assert.Equal(1, PdfSharp.Pdf.IO.PdfReader.Open(Path.Combine(Dir, "report.pdf")).PageCount);
        }
    }
}
