/*
 * Checks the actor group, class and folder services against the shared running server. Each test
 * builds a short parent chain by passing one record's returned Id as the next record's ParentId.
 * It then compares the flat reads (roots, children, list) with the nested tree reads, updates a
 * field and reads it back, and deletes from the bottom up. A parent that still has children, or a
 * folder that still holds a process, is expected to be refused. The last test reparents a folder
 * and moves a process between folders.
 */
using Entities;
using System.Linq;
using Xunit;

namespace ClientApi.Tests
{
    /// <summary>
    /// Jobs 4 to 6: actor groups, classes and folders; roots and children are flat, trees nested;
    /// a node with children can't be deleted; moving folders and processes.
    /// </summary>
    [Collection("Server")]
    public class TreeTests : ServerTest
    {
        /// <summary>
        /// Url, used by every test, comes from the ServerTest base built on the shared fixture.
        /// </summary>
        public TreeTests(ServerFixture server) : base(server)
        {
        }

        [Fact]
        public void ActorGroups()
        {
            var s = new ActorGroupService(Url);
            var root = s.Create(new ActorGroup { Name = "Roles" });
            // leaf is two levels below root, so the flat reads below see only child while the tree
            // reads reach leaf.
            var child = s.Create(new ActorGroup { Name = "Admins", ParentId = root.Id });
            var leaf = s.Create(new ActorGroup { Name = "Backup", ParentId = child.Id });

            // Contains rather than Single, as other roots may already exist on the shared server.
            Assert.Contains(s.GetRoots(), g => g.Id == root.Id);
            var children = s.GetChildren(root.Id);
            Assert.Equal(child.Id, Assert.Single(children).Id);
            // GetChildren returns one level: child comes back without leaf in its Children.
            Assert.Empty(children[0].Children);
            var tree = s.GetTree().Single(g => g.Id == root.Id);
            Assert.Equal(leaf.Id, tree.Children.Single().Children.Single().Id);
            // GetTreeFromParent(child.Id) yields child itself as the single top entry, with leaf
            // nested beneath it.
            var sub = Assert.Single(s.GetTreeFromParent(child.Id));
            Assert.Equal(leaf.Id, sub.Children.Single().Id);
            Assert.All(s.GetList(), g => Assert.Empty(g.Children));

            leaf.Name = "Operators";
            s.Update(leaf);
            Assert.Equal("Operators", s.Get(leaf.Id).Name);
            // child still has leaf below it, so this delete must fail; removing leaf first lets
            // the same delete succeed.
            Fails(4, () => s.Delete(child.Id));
            s.Delete(leaf.Id);
            s.Delete(child.Id);
            Assert.Empty(s.GetChildren(root.Id));
        }

        [Fact]
        public void Classes()
        {
            var s = new ClassService(Url);
            var root = s.Create(new Class { Name = "Documents" });
            var child = s.Create(new Class { Name = "Invoices", ParentId = root.Id });

            Assert.Contains(s.GetRoots(), c => c.Id == root.Id);
            Assert.Equal(child.Id, Assert.Single(s.GetChildren(root.Id)).Id);
            Assert.Equal(child.Id, s.GetTree().Single(c => c.Id == root.Id).Children.Single().Id);
            Assert.Contains(s.GetList(), c => c.Id == child.Id);

            child.Description = "Paid and open";
            s.Update(child);
            Assert.Equal("Paid and open", s.Get(child.Id).Description);
            // root still holds child, so it can only be deleted after child.
            Fails(4, () => s.Delete(root.Id));
            s.Delete(child.Id);
            s.Delete(root.Id);
            Assert.DoesNotContain(s.GetList(), c => c.Id == root.Id);
        }

        [Fact]
        public void Folders()
        {
            var s = new FolderService(Url);
            var root = s.Create(new Folder { Name = "Sales", DisplayNo = "1" });
            var child = s.Create(new Folder { Name = "Orders", ParentId = root.Id });

            Assert.Contains(s.GetRoots(), f => f.Id == root.Id);
            Assert.Equal(child.Id, Assert.Single(s.GetChildren(root.Id)).Id);
            Assert.Equal(child.Id, s.GetTree().Single(f => f.Id == root.Id).Children.Single().Id);
            Assert.Contains(s.GetList(), f => f.Id == child.Id);

            child.Name = "Orders 2";
            s.Update(child);
            Assert.Equal("Orders 2", s.Get(child.Id).Name);
            s.Delete(child.Id);
            s.Delete(root.Id);
            Assert.DoesNotContain(s.GetList(), f => f.Id == root.Id);
        }

        [Fact]
        public void FolderWithChildrenOrProcessesIsNotDeleted()
        {
            var s = new FolderService(Url);
            var root = s.Create(new Folder { Name = "Root" });
            var child = s.Create(new Folder { Name = "Child", ParentId = root.Id });
            // The second argument puts the process in the child folder, which has no subfolders of
            // its own.
            var process = new ProcessService(Url).Create(new Process { Name = "P" }, child.Id);

            var ex = Fails(4, () => s.Delete(root.Id));
            Assert.Contains("children", ex.Message);
            // child has no subfolders, but the process inside it still blocks the delete until the
            // process is removed.
            Fails(4, () => s.Delete(child.Id));
            new ProcessService(Url).Delete(process.Id);
            s.Delete(child.Id);
            s.Delete(root.Id);
        }

        [Fact]
        public void MoveFolderAndMoveProcess()
        {
            var s = new FolderService(Url);
            var processes = new ProcessService(Url);
            var a = s.Create(new Folder { Name = "A" });
            var b = s.Create(new Folder { Name = "B" });
            var c = s.Create(new Folder { Name = "C", ParentId = a.Id });
            var p = processes.Create(new Process { Name = "P" }, a.Id);

            // c moves from a to b; the checks then find it under b only, with b as its ParentId.
            s.MoveFolder(c.Id, b.Id);
            Assert.Empty(s.GetChildren(a.Id));
            Assert.Equal(c.Id, Assert.Single(s.GetChildren(b.Id)).Id);
            Assert.Equal(b.Id, s.Get(c.Id).ParentId);

            // MoveProcess takes the process, the folder it is in now, and the target folder.
            s.MoveProcess(p.Id, a.Id, c.Id);
            Assert.Empty(processes.GetListByFolder(a.Id));
            Assert.Equal(p.Id, Assert.Single(processes.GetListByFolder(c.Id)).Id);
        }
    }
}
