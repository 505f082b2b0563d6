/*
 * Drives the folder tree of the main window, a private AdvTree reached by field name, against
 * folders and processes made through the services before the window opens. A folder's children
 * load only when it is expanded, so tests expand a node before looking inside it. Menu clicks that
 * open a dialog are preceded by Answer. Drops go through DropNode, and its result together with
 * the server's folders and processes shows whether a move happened.
 */
using System;
using System.Linq;
using DevComponents.AdvTree;
using Entities;
using PMTool.UserControls;
using Xunit;

namespace PMTool.Tests
{
    /// <summary>The folder tree of the main window: jobs 15 to 17.</summary>
    public class FolderTreeTests : AppTest
    {
        public FolderTreeTests(AppFixture app) : base(app)
        {
        }

        private Folder NewFolder(Guid? parentId = null)
        {
            // The random suffix matters because Find matches by Contains, so a fixed name could
            // hit a folder left by another test.
            return Folders.Create(new Folder { Id = Guid.NewGuid(), Name = "F" + Guid.NewGuid().ToString("N").Substring(0, 6), ParentId = parentId });
        }

        private static AdvTree Tree(FormMain main) => Get<AdvTree>(main.folderControl, "advTreeNavigate");

        [Fact]
        public void ExpandingLoadsSubFoldersAndProcessesAndSelectingAProcessOpensItsDiagram()
        {
            // root holds sub and the process Shipping, whose two activities are joined by one
            // relation.
            Folder root = NewFolder(), sub = NewFolder(root.Id);
            Process p = Processes.Create(new Process { Id = Guid.NewGuid(), Name = "Shipping" }, root.Id);
            Activity a = Activities.Create(new Activity { Id = Guid.NewGuid(), Name = "Pack" }, p.Id);
            Activity b = Activities.Create(new Activity { Id = Guid.NewGuid(), Name = "Send" }, p.Id);
            Relations.Create(new ActivityRelation { Id = Guid.NewGuid(), ProcessId = p.Id, OriginId = a.Id, DestinationId = b.Id });

            WithMain(main =>
            {
                Node rootNode = Find(Tree(main).Nodes, root.Name);
                // Before expanding, the folder's first child is a placeholder with the text dummy.
                Assert.Equal("dummy", rootNode.Nodes[0].Text);
                rootNode.Expanded = true;
                Assert.NotNull(Find(rootNode.Nodes, sub.Name));
                // Selecting a process node loads its diagram into processControl: two shapes and
                // one link.
                Tree(main).SelectedNode = Find(rootNode.Nodes, "Shipping");
                var diagram = Get<MindFusion.Diagramming.Diagram>(main.processControl, "diagram1");
                Assert.Equal(new[] { "Pack", "Send" }, diagram.Nodes.Select(n => ((MindFusion.Diagramming.ShapeNode)n).Text).OrderBy(t => t));
                Assert.Single(diagram.Links);

                // A tree handed in whole shows the children it holds.
                main.folderControl.ProcessFolders(Folders.GetTree());
                Assert.NotNull(Find(Find(Tree(main).Nodes, root.Name).Nodes, sub.Name));
            });
        }

        [Fact]
        public void MenuCreatesEditsAndDeletesFoldersAndProcesses()
        {
            Folder root = NewFolder();
            WithMain(main =>
            {
                FolderControl control = main.folderControl;
                Node rootNode = Find(Tree(main).Nodes, root.Name);
                // Root is expanded and selected so that the new folder and process go under it.
                rootNode.Expanded = true;
                Tree(main).SelectedNode = rootNode;
                Answer(d => Type(d, "txtName", "Child"));
                Click(control, "MnuNewFolder");
                Answer(d => Type(d, "txtName", "Proc"));
                Click(control, "MnuNewProcess");
                // The new process is left selected in the tree.
                Assert.Equal("Proc", Tree(main).SelectedNode.Text);
                Assert.Equal("Child", Folders.GetChildren(root.Id).Single().Name);
                Assert.Equal("Proc", Processes.GetListByFolder(root.Id).Single().Name);

                Tree(main).SelectedNode = Find(rootNode.Nodes, "Proc");
                // With a process selected, New Folder shows a dialog captioned Not Supported
                // instead; Answer closes it and hands back the caption.
                var warning = Answer();
                Click(control, "MnuNewFolder");
                Assert.Equal("Not Supported", warning.Single());
                Answer(d => Type(d, "txtName", "Proc 2"));
                Click(control, "MnuEdit");
                Assert.Equal("Proc 2", Processes.GetListByFolder(root.Id).Single().Name);
                // No answer is queued, as the delete runs without a dialog.
                Click(control, "MnuDelete");
                Assert.Empty(Processes.GetListByFolder(root.Id));

                Tree(main).SelectedNode = Find(rootNode.Nodes, "Child");
                Answer(d => Type(d, "txtName", "Child 2"));
                Click(control, "MnuEdit");
                Assert.Equal("Child 2", Folders.GetChildren(root.Id).Single().Name);
                Click(control, "MnuDelete");
                Assert.Empty(Folders.GetChildren(root.Id));
                Assert.Null(Find(rootNode.Nodes, "Child"));
            });
        }

        [Fact]
        public void NewProcessOnAFolderNeverExpandedIsShownOnceAndSelected()
        {
            // root is never expanded, so its node still holds the placeholder while the server
            // already has the process Old.
            Folder root = NewFolder();
            Processes.Create(new Process { Id = Guid.NewGuid(), Name = "Old" }, root.Id);
            WithMain(main =>
            {
                Node rootNode = Find(Tree(main).Nodes, root.Name);
                Tree(main).SelectedNode = rootNode;
                var errors = new System.Collections.Generic.List<string>();
                // A second Answer is queued from inside the first, catching any dialog that
                // follows the name dialog; errors stays empty when none appears.
                Answer(d => { Type(d, "txtName", "Proc"); errors = Answer(); });
                Click(main.folderControl, "MnuNewProcess");
                Assert.Empty(errors);
                Assert.Same(Find(rootNode.Nodes, "Proc"), Tree(main).SelectedNode);
                // Proc appears once beside Old, since loading the children does not duplicate the
                // new node, and it is also opened in processControl.
                Assert.Equal(new[] { "Old", "Proc" }, rootNode.Nodes.Select(n => n.Text).OrderBy(t => t));
                Assert.Equal(Processes.GetListByFolder(root.Id).Single(p => p.Name == "Proc").Id, Get<Guid>(main.processControl, "CurrentProcessId"));
            });
        }

        [Fact]
        public void DroppingOnAFolderMovesOnTheServerAndOnAProcessOrTheTopIsCancelled()
        {
            Folder from = NewFolder(), to = NewFolder(), moved = NewFolder(from.Id);
            Process p = Processes.Create(new Process { Id = Guid.NewGuid(), Name = "Moving" }, from.Id);
            WithMain(main =>
            {
                AdvTree tree = Tree(main);
                Node fromNode = Find(tree.Nodes, from.Name), toNode = Find(tree.Nodes, to.Name);
                fromNode.Expanded = true;
                Node processNode = Find(fromNode.Nodes, "Moving");

                // Drops onto a process node or onto the top (null) return false and change nothing
                // on the server.
                Assert.False(tree.DropNode(Find(fromNode.Nodes, moved.Name), processNode));
                Assert.False(tree.DropNode(toNode, null));
                Assert.Equal(moved.Id, Folders.GetChildren(from.Id).Single().Id);

                // Drops onto a folder return true and move both the subfolder and the process on
                // the server.
                Assert.True(tree.DropNode(Find(fromNode.Nodes, moved.Name), toNode));
                Assert.True(tree.DropNode(processNode, toNode));
                Assert.Equal(moved.Id, Folders.GetChildren(to.Id).Single().Id);
                Assert.Equal(p.Id, Processes.GetListByFolder(to.Id).Single().Id);
                Assert.Empty(Processes.GetListByFolder(from.Id));
            });
        }
    }
}
