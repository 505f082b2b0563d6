using Entities;

namespace PMTool.Forms
{
    /// <summary>Edits the name, display number and description of a process.</summary>
    public class FormProcess : FormBase
    {
        /// <summary>The entity passed in; OK copies the edited fields into it.</summary>
        public Process Item { get; }

        public FormProcess(Process item, FormEditType editType)
        {
            Item = item;
            Setup("Process", editType, true, true);
            txtName.Text = item.Name;
            txtDisplayNo.Text = item.DisplayNo;
            txtDescription.Text = item.Description;
        }

        protected override void Save()
        {
            Item.Name = txtName.Text;
            Item.DisplayNo = txtDisplayNo.Text;
            Item.Description = txtDescription.Text;
        }
    }
}
