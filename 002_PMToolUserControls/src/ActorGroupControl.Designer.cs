using DevComponents.AdvTree;
using DevComponents.DotNetBar;

namespace PMTool.UserControls
{
    partial class ActorGroupControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.advTreeNavigate = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.CtxMenu = new DevComponents.DotNetBar.ButtonItem();
            this.CtxNew = new DevComponents.DotNetBar.ButtonItem();
            this.CtxEdit = new DevComponents.DotNetBar.ButtonItem();
            this.CtxDelete = new DevComponents.DotNetBar.ButtonItem();
            this.node1 = new DevComponents.AdvTree.Node();
            this.node2 = new DevComponents.AdvTree.Node();
            ((System.ComponentModel.ISupportInitialize)(this.advTreeNavigate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // advTreeNavigate
            // 
            this.advTreeNavigate.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTreeNavigate.AllowDrop = false;
            this.advTreeNavigate.AllowExternalDrop = false;
            this.advTreeNavigate.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.advTreeNavigate.BackgroundStyle.Class = "TreeBorderKey";
            this.advTreeNavigate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.contextMenuBar1.SetContextMenuEx(this.advTreeNavigate, this.CtxMenu);
            this.advTreeNavigate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTreeNavigate.LicenseKey = "<DOTNETBAR-LICENSE-KEY>";
            this.advTreeNavigate.Location = new System.Drawing.Point(0, 0);
            this.advTreeNavigate.Name = "advTreeNavigate";
            this.advTreeNavigate.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1,
            this.node2});
            this.advTreeNavigate.NodesConnector = this.nodeConnector1;
            this.advTreeNavigate.NodeStyle = this.elementStyle1;
            this.advTreeNavigate.PathSeparator = ";";
            this.advTreeNavigate.Size = new System.Drawing.Size(199, 237);
            this.advTreeNavigate.Styles.Add(this.elementStyle1);
            this.advTreeNavigate.TabIndex = 2;
            this.advTreeNavigate.Text = "advTree1";
            this.advTreeNavigate.AfterExpand += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.AdvTreeNavigate_AfterExpand);
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.AntiAlias = true;
            this.contextMenuBar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.contextMenuBar1.IsMaximized = false;
            this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.CtxMenu});
            this.contextMenuBar1.Location = new System.Drawing.Point(0, 0);
            this.contextMenuBar1.Margin = new System.Windows.Forms.Padding(2);
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Size = new System.Drawing.Size(56, 27);
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.contextMenuBar1.TabIndex = 3;
            this.contextMenuBar1.TabStop = false;
            this.contextMenuBar1.Text = "CtxMenu";
            // 
            // CtxMenu
            // 
            this.CtxMenu.AutoExpandOnClick = true;
            this.CtxMenu.Name = "CtxMenu";
            this.CtxMenu.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.CtxNew,
            this.CtxEdit,
            this.CtxDelete});
            this.CtxMenu.Text = "CtxMenu";
            // 
            // CtxNew
            // 
            this.CtxNew.Name = "CtxNew";
            this.CtxNew.Text = "New...";
            this.CtxNew.Click += new System.EventHandler(this.CtxNew_Click);
            // 
            // CtxEdit
            // 
            this.CtxEdit.Name = "CtxEdit";
            this.CtxEdit.Text = "Edit...";
            this.CtxEdit.Click += new System.EventHandler(this.CtxEdit_Click);
            // 
            // CtxDelete
            // 
            this.CtxDelete.Name = "CtxDelete";
            this.CtxDelete.Text = "Delete";
            this.CtxDelete.Click += new System.EventHandler(this.CtxDelete_Click);
            // 
            // node1
            // 
            this.node1.Expanded = true;
            this.node1.Name = "node1";
            this.node1.Text = "node1";
            // 
            // node2
            // 
            this.node2.Expanded = true;
            this.node2.Name = "node2";
            this.node2.Text = "node2";
            // 
            // ActorGroupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.contextMenuBar1);
            this.Controls.Add(this.advTreeNavigate);
            this.Name = "ActorGroupControl";
            this.Size = new System.Drawing.Size(199, 237);
            ((System.ComponentModel.ISupportInitialize)(this.advTreeNavigate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private AdvTree advTreeNavigate;
        private NodeConnector nodeConnector1;
        private ElementStyle elementStyle1;
        private ContextMenuBar contextMenuBar1;
        private ButtonItem CtxMenu;
        private ButtonItem CtxNew;
        private ButtonItem CtxEdit;
        private ButtonItem CtxDelete;
        private Node node1;
        private Node node2;
    }
}
