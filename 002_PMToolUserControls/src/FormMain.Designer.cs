using System.Windows.Forms;

namespace PMTool
{
    partial class FormMain
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>Clean up any resources being used.</summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new MenuStrip();
            this.mnuDiagram = new ToolStripMenuItem();
            this.mnuArrangeHorizontal = new ToolStripMenuItem();
            this.mnuArrangeVertical = new ToolStripMenuItem();
            this.mnuRoute = new ToolStripMenuItem();
            this.mnuZoomIn = new ToolStripMenuItem();
            this.mnuZoomOut = new ToolStripMenuItem();
            this.mnuZoomToFit = new ToolStripMenuItem();
            this.mnuZoomReset = new ToolStripMenuItem();
            this.splitContainer1 = new SplitContainer();
            this.tabControl1 = new TabControl();
            this.tabFolders = new TabPage();
            this.folderControl = new PMTool.UserControls.FolderControl();
            this.tabClasses = new TabPage();
            this.classControl = new PMTool.UserControls.ClassControl();
            this.tabActorGroups = new TabPage();
            this.actorGroupControl = new PMTool.UserControls.ActorGroupControl();
            this.processControl = new PMTool.UserControls.ProcessControl();
            this.statusStrip1 = new StatusStrip();
            this.statusLabel = new ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
            this.mnuDiagram});
            this.menuStrip1.Name = "menuStrip1";
            // 
            // mnuDiagram
            // 
            this.mnuDiagram.DropDownItems.AddRange(new ToolStripItem[] {
            this.mnuArrangeHorizontal,
            this.mnuArrangeVertical,
            this.mnuRoute,
            this.mnuZoomIn,
            this.mnuZoomOut,
            this.mnuZoomToFit,
            this.mnuZoomReset});
            this.mnuDiagram.Name = "mnuDiagram";
            this.mnuDiagram.Text = "&Diagram";
            // 
            // mnuArrangeHorizontal
            // 
            this.mnuArrangeHorizontal.Name = "mnuArrangeHorizontal";
            this.mnuArrangeHorizontal.Text = "Arrange &Horizontal";
            this.mnuArrangeHorizontal.Click += new System.EventHandler(this.MnuArrangeHorizontal_Click);
            // 
            // mnuArrangeVertical
            // 
            this.mnuArrangeVertical.Name = "mnuArrangeVertical";
            this.mnuArrangeVertical.Text = "Arrange &Vertical";
            this.mnuArrangeVertical.Click += new System.EventHandler(this.MnuArrangeVertical_Click);
            // 
            // mnuRoute
            // 
            this.mnuRoute.Name = "mnuRoute";
            this.mnuRoute.Text = "&Route";
            this.mnuRoute.Click += new System.EventHandler(this.MnuRoute_Click);
            // 
            // mnuZoomIn
            // 
            this.mnuZoomIn.Name = "mnuZoomIn";
            this.mnuZoomIn.Text = "Zoom &In";
            this.mnuZoomIn.Click += new System.EventHandler(this.MnuZoomIn_Click);
            // 
            // mnuZoomOut
            // 
            this.mnuZoomOut.Name = "mnuZoomOut";
            this.mnuZoomOut.Text = "Zoom &Out";
            this.mnuZoomOut.Click += new System.EventHandler(this.MnuZoomOut_Click);
            // 
            // mnuZoomToFit
            // 
            this.mnuZoomToFit.Name = "mnuZoomToFit";
            this.mnuZoomToFit.Text = "Zoom To &Fit";
            this.mnuZoomToFit.Click += new System.EventHandler(this.MnuZoomToFit_Click);
            // 
            // mnuZoomReset
            // 
            this.mnuZoomReset.Name = "mnuZoomReset";
            this.mnuZoomReset.Text = "Zoom Re&set";
            this.mnuZoomReset.Click += new System.EventHandler(this.MnuZoomReset_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.FixedPanel = FixedPanel.Panel1;
            this.splitContainer1.Size = new System.Drawing.Size(1000, 604);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
            this.splitContainer1.Panel2.Controls.Add(this.processControl);
            this.splitContainer1.SplitterDistance = 280;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabFolders);
            this.tabControl1.Controls.Add(this.tabClasses);
            this.tabControl1.Controls.Add(this.tabActorGroups);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            // 
            // tabFolders
            // 
            this.tabFolders.Controls.Add(this.folderControl);
            this.tabFolders.Name = "tabFolders";
            this.tabFolders.Text = "Folders";
            // 
            // folderControl
            // 
            this.folderControl.Dock = DockStyle.Fill;
            this.folderControl.Name = "folderControl";
            this.folderControl.AfterNodeSelect += new PMTool.UserControls.FolderControl.FolderEventHandler(this.FolderControl_AfterNodeSelect);
            // 
            // tabClasses
            // 
            this.tabClasses.Controls.Add(this.classControl);
            this.tabClasses.Name = "tabClasses";
            this.tabClasses.Text = "Classes";
            // 
            // classControl
            // 
            this.classControl.Dock = DockStyle.Fill;
            this.classControl.Name = "classControl";
            // 
            // tabActorGroups
            // 
            this.tabActorGroups.Controls.Add(this.actorGroupControl);
            this.tabActorGroups.Name = "tabActorGroups";
            this.tabActorGroups.Text = "Actor Groups";
            // 
            // actorGroupControl
            // 
            this.actorGroupControl.Dock = DockStyle.Fill;
            this.actorGroupControl.Name = "actorGroupControl";
            // 
            // processControl
            // 
            this.processControl.Dock = DockStyle.Fill;
            this.processControl.Name = "processControl";
            this.processControl.AfterNodeSelect += new PMTool.UserControls.ProcessControl.ActivityEventHandler(this.ProcessControl_AfterNodeSelect);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] {
            this.statusLabel});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 650);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormMain";
            this.Text = "PMTool";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MenuStrip menuStrip1;
        private ToolStripMenuItem mnuDiagram;
        private ToolStripMenuItem mnuArrangeHorizontal;
        private ToolStripMenuItem mnuArrangeVertical;
        private ToolStripMenuItem mnuRoute;
        private ToolStripMenuItem mnuZoomIn;
        private ToolStripMenuItem mnuZoomOut;
        private ToolStripMenuItem mnuZoomToFit;
        private ToolStripMenuItem mnuZoomReset;
        private SplitContainer splitContainer1;
        private TabControl tabControl1;
        private TabPage tabFolders;
        private TabPage tabClasses;
        private TabPage tabActorGroups;
        internal PMTool.UserControls.FolderControl folderControl;
        internal PMTool.UserControls.ClassControl classControl;
        internal PMTool.UserControls.ActorGroupControl actorGroupControl;
        internal PMTool.UserControls.ProcessControl processControl;
        private StatusStrip statusStrip1;
        internal ToolStripStatusLabel statusLabel;
    }
}
