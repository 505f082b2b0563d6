using Entities;

namespace PMTool.Forms
{
    /// <summary>Edits the name and description of a class.</summary>
    public class FormClass : FormBase
    {
        /// <summary>The entity passed in; OK copies the edited fields into it.</summary>
        public Class Item { get; }

        public FormClass(Class item, FormEditType editType)
        {
            Item = item;
            Setup("Class", editType, false, true);
            txtName.Text = item.Name;
            txtDescription.Text = item.Description;
        }

        protected override void Save()
        {
            Item.Name = txtName.Text;
            Item.Description = txtDescription.Text;
        }
    }
}
