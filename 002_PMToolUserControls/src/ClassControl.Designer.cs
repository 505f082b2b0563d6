using DevComponents.AdvTree;
using DevComponents.DotNetBar;

namespace PMTool.UserControls
{
    partial class ClassControl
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
            this.advTree1 = new DevComponents.AdvTree.AdvTree();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.CtxMenu = new DevComponents.DotNetBar.ButtonItem();
            this.CtxNew = new DevComponents.DotNetBar.ButtonItem();
            this.CtxEdit = new DevComponents.DotNetBar.ButtonItem();
            this.CtxDelete = new DevComponents.DotNetBar.ButtonItem();
            this.node1 = new DevComponents.AdvTree.Node();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).BeginInit();
            this.advTree1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // advTree1
            // 
            this.advTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.advTree1.BackColor = System.Drawing.SystemColors.Window;
            // 
            // 
            // 
            this.advTree1.BackgroundStyle.Class = "TreeBorderKey";
            this.advTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.contextMenuBar1.SetContextMenuEx(this.advTree1, this.CtxMenu);
            this.advTree1.Controls.Add(this.contextMenuBar1);
            this.advTree1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advTree1.LicenseKey = "<DOTNETBAR-LICENSE-KEY>";
            this.advTree1.Location = new System.Drawing.Point(0, 0);
            this.advTree1.Name = "advTree1";
            this.advTree1.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node1});
            this.advTree1.NodesConnector = this.nodeConnector1;
            this.advTree1.NodeStyle = this.elementStyle1;
            this.advTree1.PathSeparator = ";";
            this.advTree1.Size = new System.Drawing.Size(244, 371);
            this.advTree1.Styles.Add(this.elementStyle1);
            this.advTree1.TabIndex = 3;
            this.advTree1.Text = "advTree1";
            this.advTree1.AfterExpand += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.AdvTree1_AfterExpand);
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.AntiAlias = true;
            this.contextMenuBar1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            this.contextMenuBar1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.contextMenuBar1.IsMaximized = false;
            this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.CtxMenu});
            this.contextMenuBar1.Location = new System.Drawing.Point(27, 3);
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Size = new System.Drawing.Size(75, 27);
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.contextMenuBar1.TabIndex = 4;
            this.contextMenuBar1.TabStop = false;
            this.contextMenuBar1.Text = "contextMenuBar1";
            // 
            // CtxMenu
            // 
            this.CtxMenu.AutoExpandOnClick = true;
            this.CtxMenu.Name = "CtxMenu";
            this.CtxMenu.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.CtxNew,
            this.CtxEdit,
            this.CtxDelete});
            this.CtxMenu.Text = "buttonItem1";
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
            this.node1.HostedControl = this.contextMenuBar1;
            this.node1.Name = "node1";
            this.node1.Text = "contextMenuBar1";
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
            // ClassControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.advTree1);
            this.Name = "ClassControl";
            this.Size = new System.Drawing.Size(244, 371);
            ((System.ComponentModel.ISupportInitialize)(this.advTree1)).EndInit();
            this.advTree1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private AdvTree advTree1;
        private NodeConnector nodeConnector1;
        private ElementStyle elementStyle1;
        private ContextMenuBar contextMenuBar1;
        private ButtonItem CtxMenu;
        private ButtonItem CtxNew;
        private ButtonItem CtxEdit;
        private ButtonItem CtxDelete;
        private Node node1;
    }
}
