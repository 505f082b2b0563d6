using System;

namespace PMTool.Model
{
    /// <summary>An item as a tree or the diagram shows it; Tag holds the entity.</summary>
    public class DisplayNode
    {
        public Guid Id { get; set; }
        public string DisplayNo { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public object Tag { get; set; }

        /// <summary>The node text: the display number and the title.</summary>
        public override string ToString()
        {
            return (DisplayNo + " " + Title).Trim();
        }
    }

    /// <summary>A folder; Tag is an Entities.Folder.</summary>
    public class DisplayFolder : DisplayNode
    {
    }

    /// <summary>A process; Tag is an Entities.Process.</summary>
    public class DisplayProcess : DisplayNode
    {
    }

    /// <summary>An activity of the diagram; Tag is an Entities.Activity.</summary>
    public class DisplayActivity : DisplayNode
    {
    }

    /// <summary>A relation of the diagram; Tag is an Entities.ActivityRelation.</summary>
    public class DisplayRelation : DisplayNode
    {
    }
}
