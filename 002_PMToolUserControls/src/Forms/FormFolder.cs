using Entities;

namespace PMTool.Forms
{
    /// <summary>Edits the name and display number of a folder.</summary>
    public class FormFolder : FormBase
    {
        /// <summary>The entity passed in; OK copies the edited fields into it.</summary>
        public Folder Item { get; }

        public FormFolder(Folder item, FormEditType editType)
        {
            Item = item;
            Setup("Folder", editType, true, false);
            txtName.Text = item.Name;
            txtDisplayNo.Text = item.DisplayNo;
        }

        protected override void Save()
        {
            Item.Name = txtName.Text;
            Item.DisplayNo = txtDisplayNo.Text;
        }
    }
}
