using System.Windows.Forms;

namespace PMTool.Forms
{
    /// <summary>Whether a dialog makes a new entity or edits one.</summary>
    public enum FormEditType
    {
        New,
        Edit
    }

    /// <summary>
    /// The dialogs' common form: name, display number and description, OK and Cancel. Each dialog
    /// keeps the rows it edits and copies the fields into its entity when it closes with OK.
    /// </summary>
    public partial class FormBase : Form
    {
        public FormBase()
        {
            InitializeComponent();
        }

        /// <summary>Sets the caption and removes the rows the dialog does not edit.</summary>
        protected void Setup(string what, FormEditType editType, bool displayNo, bool description)
        {
            Text = (editType == FormEditType.New ? "New " : "Edit ") + what;
            if (!displayNo)
            {
                tableLayoutPanel1.Controls.Remove(lblDisplayNo);
                tableLayoutPanel1.Controls.Remove(txtDisplayNo);
            }
            if (!description)
            {
                tableLayoutPanel1.Controls.Remove(lblDescription);
                tableLayoutPanel1.Controls.Remove(txtDescription);
            }
        }

        /// <summary>Copies the edited fields into the entity.</summary>
        protected virtual void Save()
        {
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
                Save();
            base.OnFormClosing(e);
        }
    }
}
