/*
 * Shows actor groups from the ActorGroupService in a tree and lets the user create, edit and
 * delete them through the context menu. Populate loads only the roots and fills deeper levels when
 * nodes are expanded. PopulateRoles and PopulateActorRights load the whole subtree under one group
 * and expand it. Each entry point sets LoadDynamic before ProcessTree runs, and that flag controls
 * both how ProcessNode builds nodes and whether AdvTreeNavigate_AfterExpand fetches children. Each
 * node carries its ActorGroup in Tag, which the menu handlers read back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Entities;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using PMTool.Forms;
using PMTool.Properties;
using ClientApi;

namespace PMTool.UserControls
{
    public partial class ActorGroupControl : UserControl
    {
        /// <summary>
        /// Holds the list last passed to ProcessTree.
        /// </summary>
        private List<ActorGroup> theTree = new List<ActorGroup>();
        private readonly ActorGroupService clientService = new ActorGroupService(Settings.Default.BaseApiUrl);

        private bool LoadDynamic;
        public ActorGroupControl()
        {
            InitializeComponent();
        }

        public void Populate()
        {
           
                // Must be set before ProcessTree, because ProcessNode reads it to choose between
                // placeholders and recursion.
                LoadDynamic = true;
                List<ActorGroup> actorGroupTree = clientService.GetRoots();
                ProcessTree(actorGroupTree);
            
        }

        public void PopulateRoles(Guid id)
        {
                // Full-subtree mode: ProcessNode recurses into Children, and expanding a node does
                // not call the service.
                LoadDynamic = false;
                List<ActorGroup> actorGroupTree = clientService.GetTreeFromParent(id);
                ProcessTree(actorGroupTree);
                advTreeNavigate.ExpandAll();
            
        }
        public void PopulateActorRights(Guid id)
        {
                LoadDynamic = false;
                List<ActorGroup> actorGroupTree = clientService.GetTreeFromParent(id);
                ProcessTree(actorGroupTree);
                advTreeNavigate.ExpandAll();
          
        }

        /// <summary>
        /// Replaces all nodes with one root per list entry; an empty list leaves the tree empty.
        /// </summary>
        public void ProcessTree(List<ActorGroup> tree)
        {
            theTree = tree;
            advTreeNavigate.Nodes.Clear();
            foreach (ActorGroup node in theTree)
                ProcessNode(node, null);
        }

        private void ProcessNode(ActorGroup parent, Node currentNode)
        {
            Node newNode = new Node
            {
                Name = parent.Id.ToString(),
                Tag = parent,
                Text = parent.Name,
                Image = Resources.folder16,
                ImageExpanded = Resources.folder_open16
            };
            if (currentNode == null)
                advTreeNavigate.Nodes.Add(newNode);
            else
                currentNode.Nodes.Add(newNode);

            // In dynamic mode no children are added here. A group whose Children list is empty
            // gets a placeholder "dummy" node, so the node can be expanded and AfterExpand can
            // swap the placeholder for the groups fetched from the service.
            if (LoadDynamic)
            {
                if (parent.Children.Count < 1)
                    newNode.Nodes.Add(new Node("dummy"));
            }
            else
            {
                foreach (ActorGroup node in parent.Children)
                    ProcessNode(node, newNode);
            }
        }

        /// <summary>
        /// Builds the same node as ProcessNode but without children or a placeholder; it is used
        /// for groups just created.
        /// </summary>
        private Node CreateTreeNode(ActorGroup item)
        {
            Node newNode = new Node
            {
                Name = item.Id.ToString(),
                Tag = item,
                Text = item.Name,
                Image = Resources.folder16,
                ImageExpanded = Resources.folder_open16
            };
            return newNode;
        }

        private void AdvTreeNavigate_AfterExpand(object sender, AdvTreeNodeEventArgs e)
        {
            if (LoadDynamic)
            {
                Node node = e.Node;
                if (node?.Tag is ActorGroup tag)
                {
                    // Clears whatever the node held, placeholder or earlier results, so each
                    // expansion reloads the children from the service instead of appending
                    // duplicates.
                    node.Nodes.Clear();
                    foreach (ActorGroup child in clientService.GetChildren(tag.Id))
                        ProcessNode(child, node);
                }
            }
        }
        private void CtxDelete_Click(object sender, EventArgs e)
        {
            Node selectedNode = advTreeNavigate.SelectedNode;
            ActorGroup toBeDeleted = selectedNode?.Tag as ActorGroup;
            if (toBeDeleted != null)
            {
                try
                {
                    // The service call comes first, and the node is removed only if it succeeds. A
                    // XimsExeption leaves the node in place and shows its Id as a toast; other
                    // exceptions are not caught here.
                    clientService.Delete(toBeDeleted.Id);
                    selectedNode.Remove();
                }
                catch (XimsExeption xex)
                {
                    ToastNotification.Show(ParentForm, $"{xex.Id}");
                }
            }
        }

        private void CtxNew_Click(object sender, EventArgs e)
        {
            Node selectedNode = advTreeNavigate.SelectedNode;
            ActorGroup parent = selectedNode?.Tag as ActorGroup;
            if (parent != null)
            {
                // The new group gets a fresh Guid and is linked to the selected group; nothing
                // happens when no node holding an ActorGroup is selected.
                ActorGroup newActorGroup = new ActorGroup { Id = Guid.NewGuid(), ParentId = parent.Id };
                FormActorGroup form = new FormActorGroup(newActorGroup, FormEditType.New);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // The node is built from the group returned by Create, not from the form's
                    // item.
                    newActorGroup = clientService.Create(form.Item);
                    Node newNode = CreateTreeNode(newActorGroup);
                    // add to node collection
                    selectedNode.Nodes.Add(newNode);
                }
                // The form is disposed whether the dialog was confirmed or cancelled.
                form.Dispose();
            }
        }

        private void CtxEdit_Click(object sender, EventArgs e)
        {
            // edit entry
            Node selectedNode = advTreeNavigate.SelectedNode;
            ActorGroup toBeUpdated = selectedNode?.Tag as ActorGroup;
            if (toBeUpdated != null)
            {
                FormActorGroup form = new FormActorGroup(toBeUpdated, FormEditType.Edit);
                if (form.ShowDialog() == DialogResult.OK)
                {
                    // Only the node text is refreshed; Tag still holds the object that was passed
                    // to the form.
                    clientService.Update(form.Item);
                    // update treeNode display
                    selectedNode.Text = form.Item.Name;
                }
                form.Dispose();
            }
        }

    }
}
