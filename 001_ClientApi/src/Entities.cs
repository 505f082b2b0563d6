using System;
using System.Collections.Generic;

namespace Entities
{
    /// <summary>The kind of an activity, which sets its shape in the diagram.</summary>
    public enum ActivityTypeEnum
    {
        Activity,
        Decision,
        Subprocess,
        Start,
        End
    }

    /// <summary>An activity (a node) of a process.</summary>
    public class Activity
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string DisplayNo { get; set; }
        public string Description { get; set; }
        public ActivityTypeEnum ActivityTypeId { get; set; }
        /// <summary>The process a sub-process activity stands for.</summary>
        public Guid? SubProcessId { get; set; }
    }

    /// <summary>A directed relation (a link) between two activities of a process.</summary>
    public class ActivityRelation
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public Guid ProcessId { get; set; }
        public Guid OriginId { get; set; }
        public Guid DestinationId { get; set; }
    }

    /// <summary>A RASIC assignment of an actor group to an activity.</summary>
    public class ActivityRASIC
    {
        public Guid Id { get; set; }
        public Guid ActivityId { get; set; }
    }

    /// <summary>An actor (a user).</summary>
    public class Actor
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>An actor with the login data and the session token.</summary>
    public class ActorExt : Actor
    {
        public string LoginId { get; set; }
        public string Pwd { get; set; }
        public string DomainName { get; set; }
        public string ComputerName { get; set; }
        public string UserName { get; set; }
        public Guid? Token { get; set; }
    }

    /// <summary>A node of the actor group hierarchy.</summary>
    public class ActorGroup
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public Guid? ParentId { get; set; }
        public List<ActorGroup> Children { get; set; } = new List<ActorGroup>();
    }

    /// <summary>A node of the class hierarchy.</summary>
    public class Class
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; } = "";
        public Guid? ParentId { get; set; }
        public List<Class> Children { get; set; } = new List<Class>();
    }

    /// <summary>A folder that holds sub-folders and processes.</summary>
    public class Folder
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string DisplayNo { get; set; }
        public Guid? ParentId { get; set; }
        public List<Folder> Children { get; set; } = new List<Folder>();
    }

    /// <summary>A language.</summary>
    public class Language
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string CodeWin { get; set; }
        public string CodeWinAlt { get; set; }
    }

    /// <summary>A process, drawn as a diagram of activities.</summary>
    public class Process
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string DisplayNo { get; set; }
        public string Description { get; set; }
    }

    /// <summary>The position of an activity in a process diagram.</summary>
    public class ProcessActivity
    {
        public Guid ProcessId { get; set; }
        public Guid ActivityId { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
    }

    /// <summary>A resource.</summary>
    public class Resource
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>A RASIC role (Responsible, Approves, Supports, Informed, Consulted).</summary>
    public class RASIC
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>An action.</summary>
    public class Action
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    /// <summary>An error that the server reported in its Xims-ErrorCode and Xims-ErrorMessage headers.</summary>
    public class XimsExeption : Exception
    {
        public int Id { get; }

        public XimsExeption(int id, string message) : base(message)
        {
            Id = id;
        }
    }
}
