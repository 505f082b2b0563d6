/*
 * Exercises processes, the XML process report, activities, relations and RASIC assignments against
 * the shared server. The server keeps the folder of each process and the process of each activity
 * apart from the rows, so rows created without a parent id appear in the plain list but in no
 * by-folder or by-process list. Each test makes its own fresh rows, since all tests share one
 * server's memory.
 */
using Entities;
using System;
using System.Linq;
using System.Xml;
using Xunit;

namespace ClientApi.Tests
{
    /// <summary>
    /// Jobs 7 to 11: processes, the process report, activities, relations and RASIC assignments.
    /// </summary>
    [Collection("Server")]
    public class ProcessTests : ServerTest
    {
        private readonly ProcessService processes;
        private readonly ActivityService activities;
        private readonly ActivityRelationService relations;

        public ProcessTests(ServerFixture server) : base(server)
        {
            processes = new ProcessService(Url);
            activities = new ActivityService(Url);
            relations = new ActivityRelationService(Url);
        }

        [Fact]
        public void Processes()
        {
            var folders = new FolderService(Url);
            var a = folders.Create(new Folder { Name = "A" });
            var b = folders.Create(new Folder { Name = "B" });
            // Without a folder id no folder link is stored, so this process shows in GetList but
            // under no folder.
            var plain = processes.Create(new Process { Name = "Plain" });
            var p = processes.Create(new Process { Name = "Order" }, a.Id);
            // Folder a is new, so the process just created is its only entry.
            Assert.Equal(p.Id, Assert.Single(processes.GetListByFolder(a.Id)).Id);

            p.Name = "Order handling";
            // The server first replaces the stored process with p, which saves the new name, then
            // links it to folder b.
            processes.Move(p, a.Id, b.Id);
            Assert.Empty(processes.GetListByFolder(a.Id));
            Assert.Equal("Order handling", Assert.Single(processes.GetListByFolder(b.Id)).Name);

            plain.DisplayNo = "2";
            processes.Update(plain);
            Assert.Equal("2", processes.Get(plain.Id).DisplayNo);
            Assert.Contains(processes.GetList(), x => x.Id == plain.Id);
            // Deleting a process also drops its folder link, so folder b is empty again.
            processes.Delete(p.Id);
            Assert.Empty(processes.GetListByFolder(b.Id));
            Fails(3, () => processes.Get(p.Id));
        }

        [Fact]
        public void Report()
        {
            // The ampersand and angle brackets test escaping: the server writes the report with
            // XDocument, and XmlDocument must read them back unchanged.
            var p = processes.Create(new Process { Name = "R & D", DisplayNo = "1.2", Description = "<free>" });
            var check = activities.Create(new Activity { Name = "Check", ActivityTypeId = ActivityTypeEnum.Decision }, p.Id);
            var ship = activities.Create(new Activity { Name = "Ship", DisplayNo = "2" }, p.Id);
            relations.Create(new ActivityRelation { Name = "Yes", ProcessId = p.Id, OriginId = check.Id, DestinationId = ship.Id });

            var doc = new XmlDocument();
            doc.LoadXml(processes.GetReport(p.Id));
            var process = (XmlElement)doc.SelectSingleNode("/ProcessReport/Process");
            Assert.Equal("R & D", process.GetAttribute("Name"));
            Assert.Equal("<free>", process["Description"].InnerText);
            Assert.Equal(2, process.SelectNodes("Activities/Activity").Count);
            var activity = (XmlElement)process.SelectSingleNode("Activities/Activity[@Name='Check']");
            // The report writes the activity type as the enum member's name.
            Assert.Equal("Decision", activity.GetAttribute("Type"));
            // A missing DisplayNo is written as an empty attribute.
            Assert.Equal("", activity.GetAttribute("DisplayNo"));
            var relation = (XmlElement)process.SelectSingleNode("Relations/Relation");
            // Origin and Destination carry the names of the activities found by OriginId and
            // DestinationId.
            Assert.Equal("Check", relation.GetAttribute("Origin"));
            Assert.Equal(ship.Id.ToString(), relation.GetAttribute("DestinationId"));
        }

        [Fact]
        public void Activities()
        {
            var p = processes.Create(new Process { Name = "P" });
            var plain = activities.Create(new Activity { Name = "Plain" });
            var a = activities.Create(new Activity { Name = "Start", ActivityTypeId = ActivityTypeEnum.Start }, p.Id);
            var b = activities.Create(new Activity { Name = "Work" }, p.Id);
            // The activity made without a process id has no process link, so only two are listed.
            Assert.Equal(2, activities.GetListByProcess(p.Id).Count);
            Assert.Contains(activities.GetList(), x => x.Id == plain.Id);

            b.ActivityTypeId = ActivityTypeEnum.Subprocess;
            b.SubProcessId = p.Id;
            activities.Update(b);
            // Update replaces the whole stored row, so the new SubProcessId is kept.
            Assert.Equal(p.Id, activities.Get(b.Id).SubProcessId);

            relations.Create(new ActivityRelation { ProcessId = p.Id, OriginId = a.Id, DestinationId = b.Id });
            // Deleting an activity also drops its process link and every relation that starts or
            // ends at it, so the relation made above goes too.
            Assert.Equal(b.Id, activities.Delete(b.Id).Id);
            Assert.Equal(a.Id, Assert.Single(activities.GetListByProcess(p.Id)).Id);
            Assert.Empty(relations.GetListByProcess(p.Id));
        }

        [Fact]
        public void Relations()
        {
            var p = processes.Create(new Process { Name = "P" });
            var a = activities.Create(new Activity { Name = "A" }, p.Id);
            var b = activities.Create(new Activity { Name = "B" }, p.Id);
            var r = relations.Create(new ActivityRelation { ProcessId = p.Id, OriginId = a.Id, DestinationId = b.Id });
            Assert.NotEqual(Guid.Empty, r.Id);

            // Swapping origin and destination and renaming in one Update replaces the stored
            // relation as a whole.
            r.OriginId = b.Id;
            r.DestinationId = a.Id;
            r.Name = "No";
            relations.Update(r);
            var stored = Assert.Single(relations.GetListByProcess(p.Id));
            Assert.Equal(b.Id, stored.OriginId);
            Assert.Equal("No", stored.Name);
            relations.Delete(r.Id);
            Assert.Empty(relations.GetListByProcess(p.Id));
        }

        [Fact]
        public void RasicAssignments()
        {
            var s = new ActivityRASICService(Url);
            var a = activities.Create(new Activity { Name = "A" });
            var b = activities.Create(new Activity { Name = "B" });
            var row = s.Create(new ActivityRASIC { ActivityId = a.Id });
            Assert.Equal(row.Id, Assert.Single(s.GetListByActivity(a.Id)).Id);

            // The by-activity list filters on the row's current ActivityId, so after the move the
            // row shows under b only.
            row.ActivityId = b.Id;
            s.Update(row);
            Assert.Equal(b.Id, s.Get(row.Id).ActivityId);
            Assert.Empty(s.GetListByActivity(a.Id));
            s.Delete(row.Id);
            Assert.Empty(s.GetListByActivity(b.Id));
        }
    }
}
