using Entities;

namespace PMTool.Forms
{
    /// <summary>Edits the name, display number and description of an activity.</summary>
    public class FormActivity : FormBase
    {
        /// <summary>The entity passed in; OK copies the edited fields into it.</summary>
        public Activity Item { get; }

        public FormActivity(Activity item, FormEditType editType)
        {
            Item = item;
            Setup("Activity", editType, true, true);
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
