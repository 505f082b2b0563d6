/*
 * Main window that ties the trees to the process diagram. On load it fills the folder, class and
 * actor group panels. Choosing a process node in the folder tree loads that process into the
 * diagram control, and choosing a diagram node shows its title in the status bar. Each Diagram
 * menu item hands its command straight to the diagram control.
 */
using System;
using System.Windows.Forms;
using PMTool.Model;

namespace PMTool
{
    /// <summary>The main window: the trees beside the process diagram.</summary>
    public partial class FormMain : Form
    {
        public FormMain()
        {
            InitializeComponent();
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            folderControl.PopulateTree();
            classControl.Populate();
            actorGroupControl.Populate();
        }

        private void FolderControl_AfterNodeSelect(object sender, DisplayNode e)
        {
            // Only process nodes open a diagram; choosing any other folder-tree node leaves the
            // current diagram in place.
            if (e is DisplayProcess)
                processControl.LoadProcess(e.Id, e.Title);
        }

        private void ProcessControl_AfterNodeSelect(object sender, DisplayNode e)
        {
            // The null-conditional lets a selection with no node pass null to the label instead of
            // throwing.
            statusLabel.Text = e?.Title;
        }

        private void MnuArrangeHorizontal_Click(object sender, EventArgs e)
        {
            processControl.ArrangeHorizontal();
        }

        private void MnuArrangeVertical_Click(object sender, EventArgs e)
        {
            processControl.ArrangeVertical();
        }

        private void MnuRoute_Click(object sender, EventArgs e)
        {
            processControl.Route();
        }

        private void MnuZoomIn_Click(object sender, EventArgs e)
        {
            processControl.ZoomIn();
        }

        private void MnuZoomOut_Click(object sender, EventArgs e)
        {
            processControl.ZoomOut();
        }

        private void MnuZoomToFit_Click(object sender, EventArgs e)
        {
            processControl.ZoomToFit();
        }

        private void MnuZoomReset_Click(object sender, EventArgs e)
        {
            processControl.ZoomReset();
        }
    }
}
