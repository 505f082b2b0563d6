using Entities;

namespace PMTool.Forms
{
    /// <summary>Edits the name of an actor group.</summary>
    public class FormActorGroup : FormBase
    {
        /// <summary>The entity passed in; OK copies the edited fields into it.</summary>
        public ActorGroup Item { get; }

        public FormActorGroup(ActorGroup item, FormEditType editType)
        {
            Item = item;
            Setup("Actor Group", editType, false, false);
            txtName.Text = item.Name;
        }

        protected override void Save()
        {
            Item.Name = txtName.Text;
        }
    }
}
