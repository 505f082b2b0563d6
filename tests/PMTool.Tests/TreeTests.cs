/*
 * Drives the main window's class tree and actor group tree through their context menu commands
 * against a live service, then checks both the tree nodes and the data the service holds. Each
 * test seeds its own records through ClassService or ActorGroupService with random names, so runs
 * don't clash with other data, and then works inside WithMain. Dialog input is registered with
 * Answer before the Click that needs it.
 */
using System;
using System.Linq;
using ClientApi;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using Entities;
using Xunit;

namespace PMTool.Tests
{
    /// <summary>The class tree and the actor group tree of the main window: jobs 25 and 26.</summary>
    public class TreeTests : AppTest
    {
        /// <summary>
        /// Service clients bound to the fixture's URL, used both to seed records and to check what
        /// the window wrote back.
        /// </summary>
        private readonly ClassService classes;
        private readonly ActorGroupService groups;

        public TreeTests(AppFixture app) : base(app)
        {
            classes = new ClassService(app.Url);
            groups = new ActorGroupService(app.Url);
        }

        /// <summary>
        /// "T" plus the first six hex digits of a new GUID, for example T3f9a1c, so Find can pick
        /// out these nodes among the others in the tree.
        /// </summary>
        private static string NewName() => "T" + Guid.NewGuid().ToString("N").Substring(0, 6);

        [Fact]
        public void ClassTreeShowsTheWholeTreeAndCreatesEditsAndDeletes()
        {
            // The description is stored with surrounding spaces, and the tooltip check below
            // expects it trimmed to root.
            Class root = classes.Create(new Class { Id = Guid.NewGuid(), Name = NewName(), Description = " root " });
            Class child = classes.Create(new Class { Id = Guid.NewGuid(), Name = NewName(), ParentId = root.Id });
            WithMain(main =>
            {
                AdvTree tree = Get<AdvTree>(main.classControl, "advTree1");
                Node rootNode = Find(tree.Nodes, root.Name);
                Assert.Equal("root", rootNode.Tooltip);
                Assert.NotNull(Find(rootNode.Nodes, child.Name));

                // New is issued with the root selected, so the new class lands under the root, as
                // the GetChildren check shows.
                tree.SelectedNode = rootNode;
                Answer(f => Type(f, "txtName", "New class"));
                Click(main.classControl, "CtxNew");
                Assert.Contains(classes.GetChildren(root.Id), c => c.Name == "New class");

                tree.SelectedNode = Find(rootNode.Nodes, child.Name);
                Answer(f => { Type(f, "txtName", "Renamed"); Type(f, "txtDescription", "described"); });
                Click(main.classControl, "CtxEdit");
                Assert.Equal("described", classes.Get(child.Id).Description);
                // The node's text must change in place, without the node being selected again.
                Assert.Equal("Renamed", tree.SelectedNode.Text);

                // Delete acts on the node still selected after the edit, the renamed child; it
                // must leave the tree, and the service must then throw when asked for it.
                Click(main.classControl, "CtxDelete");
                Assert.Null(Find(rootNode.Nodes, "Renamed"));
                Assert.Throws<XimsExeption>(() => classes.Get(child.Id));
            });
        }

        [Fact]
        public void ActorGroupTreeLoadsOnExpandAndCreatesEditsAndDeletes()
        {
            ActorGroup root = groups.Create(new ActorGroup { Id = Guid.NewGuid(), Name = NewName() });
            ActorGroup child = groups.Create(new ActorGroup { Id = Guid.NewGuid(), Name = NewName(), ParentId = root.Id });
            WithMain(main =>
            {
                AdvTree tree = Get<AdvTree>(main.actorGroupControl, "advTreeNavigate");
                Node rootNode = Find(tree.Nodes, root.Name);
                // Before expansion the root holds a single placeholder node named dummy; setting
                // Expanded replaces it with the real children.
                Assert.Equal("dummy", rootNode.Nodes.Single().Text);
                rootNode.Expanded = true;
                Assert.NotNull(Find(rootNode.Nodes, child.Name));

                // New with the child selected creates a grandchild, and Edit then renames the
                // child, which stays selected.
                tree.SelectedNode = Find(rootNode.Nodes, child.Name);
                Answer(f => Type(f, "txtName", "New group"));
                Click(main.actorGroupControl, "CtxNew");
                Answer(f => Type(f, "txtName", "Renamed"));
                Click(main.actorGroupControl, "CtxEdit");
                Assert.Equal("Renamed", groups.Get(child.Id).Name);
                Assert.Equal("New group", groups.GetChildren(child.Id).Single().Name);

                // Deleting a group that still has a child leaves that group in the tree and
                // selected, and the toast must show the text checked below.
                Click(main.actorGroupControl, "CtxDelete");
                Assert.Equal("4", ToastNotification.LastText);
                Assert.Same(tree.SelectedNode, Find(rootNode.Nodes, "Renamed"));

                // Expanding loads the grandchild so it can be selected and deleted, which leaves
                // the renamed group with no children.
                tree.SelectedNode.Expanded = true;
                tree.SelectedNode = Find(tree.SelectedNode.Nodes, "New group");
                Click(main.actorGroupControl, "CtxDelete");
                Assert.Empty(groups.GetChildren(child.Id));
            });
        }

        [Fact]
        public void RolesAndActorRightsShowTheWholeSubtreeExpanded()
        {
            ActorGroup root = groups.Create(new ActorGroup { Id = Guid.NewGuid(), Name = NewName() });
            ActorGroup child = groups.Create(new ActorGroup { Id = Guid.NewGuid(), Name = NewName(), ParentId = root.Id });
            ActorGroup grandChild = groups.Create(new ActorGroup { Id = Guid.NewGuid(), Name = NewName(), ParentId = child.Id });
            WithMain(main =>
            {
                AdvTree tree = Get<AdvTree>(main.actorGroupControl, "advTreeNavigate");
                // PopulateRoles rebuilds the tree with the given group as its single top node and
                // its subtree already expanded, so the grandchild is reached without setting
                // Expanded.
                main.actorGroupControl.PopulateRoles(child.Id);
                Assert.Equal(child.Name, tree.Nodes.Single().Text);
                Assert.True(Find(tree.Nodes, grandChild.Name).Parent.Expanded);
                // PopulateActorRights likewise roots the tree at the given group, here the top
                // one, and must still reach the grandchild two levels down.
                main.actorGroupControl.PopulateActorRights(root.Id);
                Assert.Equal(root.Name, tree.Nodes.Single().Text);
                Assert.NotNull(Find(tree.Nodes, grandChild.Name));
            });
        }
    }
}
