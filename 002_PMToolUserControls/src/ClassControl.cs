/*
 * Shows classes from the ClassService as a tree, with their descriptions as tooltips, and offers
 * create, edit and delete on the selected node through the context menu. DoTreeLoad picks the
 * mode. When it is true, Populate fetches the whole tree and ProcessNode recurses through every
 * Children list. When it is false, only roots are fetched and AdvTree1_AfterExpand loads children
 * from the service on each expansion. Each node's Tag holds its Class, which the menu handlers use
 * to find their target.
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
    public partial class ClassControl : UserControl
    {
        /// <summary>
        /// Read both while populating and on every expansion, so the two paths must see the same
        /// value.
        /// </summary>
        private bool DoTreeLoad = true;
        private readonly ClassService clientService =
            new ClassService(Settings.Default.BaseApiUrl);

        public ClassControl()
        {
            InitializeComponent();
        }

        public void Populate()
        {
            // In either mode, all loaded nodes are expanded afterwards.
            List<Class> classTree = DoTreeLoad ? clientService.GetTree() : clientService.GetRoots();
            ProcessTree(classTree);
            advTree1.ExpandAll();
        }

        public void ProcessTree(List<Class> tree)
        {
            advTree1.Nodes.Clear();
            foreach (Class node in tree)
                ProcessNode(node, null);
        }

        /// <summary>
        /// Description must not be null, since Trim is called on it to build the tooltip.
        /// </summary>
        private void ProcessNode(Class parent, Node currentNode)
        {
            Node newNode = new Node
            {
                Name = parent.Id.ToString(),
                Tag = parent,
                Text = parent.Name,
                Image = Resources.text,
                ImageExpanded = Resources.text,
                Tooltip = parent.Description.Trim()
            };
            if (currentNode == null)
                advTree1.Nodes.Add(newNode);
            else
                currentNode.Nodes.Add(newNode);

            // In root-only mode, a class with no children gets a placeholder "dummy" node so it
            // can be expanded. A class that already has children is still built recursively.
            if (!DoTreeLoad && parent.Children.Count < 1)
            {
                newNode.Nodes.Add(new Node("dummy"));
                return;
            }
            foreach (Class node in parent.Children)
                ProcessNode(node, newNode);
        }

        private void AdvTree1_AfterExpand(object sender, AdvTreeNodeEventArgs e)
        {
            // With the full tree loaded, the children are already present, so nothing is fetched.
            if (DoTreeLoad)
                return;
            // - are any subitems still to be added ?
            Node node = e.Node;
            if (node?.Tag is Class tag)
            {
                // - load those
                node.Nodes.Clear();
                // Each expansion asks the service again. Because the node was cleared just before,
                // re-expanding replaces the children instead of duplicating them.
                foreach (Class child in clientService.GetChildren(tag.Id))
                    ProcessNode(child, node);
            }
        }

        /* --- ContextMenu --- */

        private Node CreateTreeNode(Class item)
        {
            Node newNode = new Node
            {
                Name = item.Id.ToString(),
                Tag = item,
                Text = item.Name,
                Image = Resources.text,
                ImageExpanded = Resources.text,
                Tooltip = item.Description.Trim()
            };
            return newNode;
        }

        private void CtxNew_Click(object sender, EventArgs e)
        {
            Node selectedNode = advTree1.SelectedNode;
            Class parent = selectedNode?.Tag as Class;
            if (parent != null)
            {
                // The new class gets a fresh Guid and its parent's Id; nothing happens when no
                // node holding a Class is selected.
                Class newClass = new Class { Id = Guid.NewGuid(), ParentId = parent.Id };
                FormClass form = new FormClass(newClass, FormEditType.New);
                // The dialog is owned by ParentForm, and the form is disposed whether it was
                // confirmed or cancelled.
                if (form.ShowDialog(ParentForm) == DialogResult.OK)
                {
                    // The node is built from the class returned by Create.
                    newClass = clientService.Create(form.Item);
                    Node newNode = CreateTreeNode(newClass);
                    // add to node collection
                    selectedNode.Nodes.Add(newNode);
                }
                form.Dispose();
            }
        }

        private void CtxEdit_Click(object sender, EventArgs e)
        {
            Node selectedNode = advTree1.SelectedNode;
            Class toBeUpdated = selectedNode?.Tag as Class;
            if (toBeUpdated != null)
            {
                FormClass form = new FormClass(toBeUpdated, FormEditType.Edit);
                if (form.ShowDialog(ParentForm) == DialogResult.OK)
                {
                    clientService.Update(form.Item);
                    // update treeNode display
                    selectedNode.Text = form.Item.Name;
                    // Same precondition as in ProcessNode: the edited Description must not be
                    // null.
                    selectedNode.Tooltip = form.Item.Description.Trim();
                }
                form.Dispose();
            }
        }

        private void CtxDelete_Click(object sender, EventArgs e)
        {
            Node selectedNode = advTree1.SelectedNode;
            Class toBeDeleted = selectedNode?.Tag as Class;
            if (toBeDeleted != null)
            {
                try
                {
                    // The node is removed only after the service delete succeeds. A XimsExeption
                    // keeps the node and shows its Id as a toast.
                    clientService.Delete(toBeDeleted.Id);
                    selectedNode.Remove();
                }
                catch (XimsExeption xex)
                {
                    ToastNotification.Show(ParentForm, $"{xex.Id}");
                }
            }
        }
    }
}
