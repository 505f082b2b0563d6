using Entities;
using ClientApi;
using PMTool.Properties;

namespace PMTool.Forms
{
    /// <summary>Edits a sub-process activity and the process it stands for.</summary>
    public partial class FormSubProcess : FormBase
    {
        /// <summary>The entity passed in; OK copies the edited fields into it.</summary>
        public Activity Item { get; }

        public FormSubProcess(Activity item, FormEditType editType)
        {
            InitializeComponent();
            Item = item;
            Setup("Sub Process", editType, true, true);
            txtName.Text = item.Name;
            txtDisplayNo.Text = item.DisplayNo;
            txtDescription.Text = item.Description;
            foreach (Process p in new ProcessService(Settings.Default.BaseApiUrl).GetList())
            {
                cmbProcess.Items.Add(p);
                if (p.Id == item.SubProcessId)
                    cmbProcess.SelectedItem = p;
            }
        }

        protected override void Save()
        {
            Item.Name = txtName.Text;
            Item.DisplayNo = txtDisplayNo.Text;
            Item.Description = txtDescription.Text;
            if (cmbProcess.SelectedItem is Process p)
                Item.SubProcessId = p.Id;
        }
    }
}
