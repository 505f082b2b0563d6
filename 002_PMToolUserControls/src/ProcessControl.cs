/*
 * Shows one process as a flowchart and keeps the diagram and the backend services in step.
 * LoadProcess fetches the process's activities and relations, turns them into shape nodes and
 * links, and lays them out. Context-menu handlers and in-place edits then create, edit, convert or
 * delete items, writing each change through ActivityMgm or RelationMgm. State is shared through
 * the items themselves: each node's Tag holds its Activity and its Id equals the activity's Id,
 * and each link's Tag holds its ActivityRelation. CurrentLocation, recorded on mouse down, places
 * new nodes, and CurrentProcessId and CurrentProcessTitle from LoadProcess feed storage, reports
 * and default export names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using MindFusion.Diagramming.Layout;
using MindFusion.Diagramming;
using DevComponents.DotNetBar;
using System.Diagnostics;
using System.Xml.Xsl;
using System.Xml;
using ClientApi;
using Entities;
using PMTool.Forms;
using PMTool.Model;
using MindFusion.Diagramming.WinForms;
using DisplayActivity = PMTool.Model.DisplayActivity;
using DisplayNode = PMTool.Model.DisplayNode;
using DisplayRelation = PMTool.Model.DisplayRelation;
using Process = System.Diagnostics.Process;
using System.IO;

namespace PMTool.UserControls
{
    public partial class ProcessControl : UserControl
    {
        /// <summary>
        /// Subscribers receive a DisplayActivity when a node is chosen and a DisplayRelation when a
        /// link is chosen, both passed as DisplayNode; the value can be null when the item's Tag is
        /// not of the expected type.
        /// </summary>
        public delegate void ActivityEventHandler(object sender, DisplayNode e);
        public event ActivityEventHandler AfterNodeSelect;
        /// <summary>
        /// Screen coordinates from Cursor.Position at the last mouse down; the "New" handlers
        /// convert them through PointToClient and ClientToDoc to place the node where the menu was
        /// opened.
        /// </summary>
        Point CurrentLocation;
        /// <summary>
        /// Set by LoadProcess and passed to every Create call and report request, so it must be
        /// loaded before items are added.
        /// </summary>
        Guid CurrentProcessId;
        /// <summary>
        /// Used only to build default export and report file names through GetCleanedFilename.
        /// </summary>
        string CurrentProcessTitle;
        public Theme CurrentTheme { get; set; }

        /// <summary>
        /// Each control instance builds its own service clients from the BaseApiUrl setting when
        /// the field initializers run.
        /// </summary>
        ActivityService ActivityMgm = new ActivityService(Properties.Settings.Default.BaseApiUrl);
        ActivityRelationService RelationMgm = new ActivityRelationService(Properties.Settings.Default.BaseApiUrl);
        ProcessService ProcessMgm = new ProcessService(Properties.Settings.Default.BaseApiUrl);
        public ProcessControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// LoadProcess copies CurrentTheme onto the diagram, so a theme given here takes effect at
        /// the next load.
        /// </summary>
        public ProcessControl(Theme CurrentTheme)
        {
            InitializeComponent();
            this.CurrentTheme = CurrentTheme;
        }


        public void Clear()
        {
            // Removes all nodes and links from the diagram only; nothing is deleted through the
            // services.
            diagram1.ClearAll();
        }
        /// <summary>
        /// Clears first so a reload does not stack a second copy of the nodes on the old ones.
        /// </summary>
        public void LoadProcess(Guid processId, string title)
        {
            Clear();
            CurrentProcessId = processId;
            CurrentProcessTitle = title;
            diagram1.Theme = CurrentTheme;

            // Activities must be created before relations, because CreateRelation finds its
            // endpoints with FindNodeById using the ids assigned in CreateActivity.
            foreach (Activity item in ActivityMgm.GetListByProcess(processId))
            {
                CreateActivity(item);
            }

            foreach (ActivityRelation item in RelationMgm.GetListByProcess(processId))
            {
                CreateRelation(item);
            }
            // Nodes are all created at the origin, so this layout pass is what spreads them out.
            ArrangeHorizontal();
        }
        /// <summary>
        /// Builds a 30 by 15 node at the origin; its final position comes from the layout run at
        /// the end of LoadProcess.
        /// </summary>
        private void CreateActivity(Activity item)
        {
            ShapeNode sn = diagram1.Factory.CreateShapeNode(
                    new RectangleF(0, 0, 30, 15),
                    GetShape(item));
            sn.Tag = item;
            sn.Text = item.Name;
            sn.Id = item.Id;
            sn.Brush = GetBrush(item);
            // Trim drops the line break when one part is empty: DisplayNo "3" with an empty
            // description gives the tooltip "3".
            sn.ToolTip = (item.DisplayNo + Environment.NewLine + item.Description).Trim();
            // Only Start and End map to an ellipse in GetShape; they become 15 by 15 circles with
            // white text over the forest green brush from GetBrush.
            if (sn.Shape == Shapes.Ellipse)
            {
                sn.Resize(15, 15);
                sn.TextBrush = new MindFusion.Drawing.SolidBrush(Color.White);
            }
        }

        /// <summary>
        /// Both lookups rely on the node Id being the activity Id, as set in CreateActivity.
        /// </summary>
        private void CreateRelation(ActivityRelation item)
        {
            DiagramNode origin = diagram1.FindNodeById(item.OriginId);
            DiagramNode destination = diagram1.FindNodeById(item.DestinationId);
            DiagramLink dl = diagram1.Factory.CreateDiagramLink(origin, destination);
            dl.Text = item.Name;
            dl.HeadShapeSize = 3;
            dl.Tag = item;
        }

        /// <summary>
        /// Start and End share forest green, sub processes are yellow, and every other type,
        /// including Activity and Decision, is white.
        /// </summary>
        private MindFusion.Drawing.Brush GetBrush(Activity item)
        {
            switch (item.ActivityTypeId)
            {
                case ActivityTypeEnum.Start:
                    return new MindFusion.Drawing.SolidBrush(Color.ForestGreen);
                case ActivityTypeEnum.End:
                    return new MindFusion.Drawing.SolidBrush(Color.ForestGreen);
                case ActivityTypeEnum.Subprocess:
                    return new MindFusion.Drawing.SolidBrush(Color.Yellow);
                default:
                    return new MindFusion.Drawing.SolidBrush(Color.White);
            }
        }
        /// <summary>
        /// Decision gets the decision shape, Start and End an ellipse, and Activity, Subprocess and
        /// any other value a rounded rectangle.
        /// </summary>
        private Shape GetShape(Activity item)
        {
            switch (item.ActivityTypeId)
            {
                case ActivityTypeEnum.Activity:
                    return Shapes.RoundRect;
                case ActivityTypeEnum.Decision:
                    return Shapes.Decision;
                case ActivityTypeEnum.Subprocess:
                    return Shapes.RoundRect;
                case ActivityTypeEnum.Start:
                case ActivityTypeEnum.End:
                    return Shapes.Ellipse;
                default:
                    return Shapes.RoundRect;
            }
        }

        /// <summary>
        /// Arrange, then fit, then route: the diagram bounds are shrunk to the laid-out items with
        /// a margin of 4 before the links are rerouted around the nodes' new places.
        /// </summary>
        public void ArrangeHorizontal()
        {
            // flowchartLayout1 keeps its Orientation, so it stays at the last value chosen by
            // ArrangeHorizontal or ArrangeVertical.
            flowchartLayout1.Orientation = MindFusion.Diagramming.Layout.Orientation.Horizontal;
            flowchartLayout1.Arrange(diagram1);
            diagram1.ResizeToFitItems(4, true);
            Route();
        }
        /// <summary>
        /// Same sequence as ArrangeHorizontal with a vertical flow.
        /// </summary>
        public void ArrangeVertical()
        {
            flowchartLayout1.Orientation = MindFusion.Diagramming.Layout.Orientation.Vertical;
            flowchartLayout1.Arrange(diagram1);
            diagram1.ResizeToFitItems(4, true);
            Route();
        }

        public void SaveActivityPositions()
        {
            // Gets one entry for each shape node whose Tag is an Activity; links and untagged
            // nodes add nothing.
            List<ProcessActivity> processActivities = new List<ProcessActivity>();

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.AppendLine(string.Format("DELETE FROM ProcessActivity WHERE Processid='{0}'", CurrentProcessId));
            foreach (DiagramItem item in diagram1.Items)
            {
                // The node's top-left corner is truncated by the int cast, so an X of 12.7 is
                // stored as 12.
                int x = (int)item.GetBounds().X;
                int y = (int)item.GetBounds().Y;
                string activityid = "";
                if (item is ShapeNode)
                {
                    ShapeNode sn = item as ShapeNode;
                    Activity a = sn.Tag as Activity;
                    if (a != null)
                    {
                        activityid = a.Id.ToString();
                        processActivities.Add(
                            new ProcessActivity
                            {
                                ProcessId = CurrentProcessId,
                                ActivityId = a.Id,
                                X = x,
                                Y = y
                            });
                    }
                    sb.AppendLine(string.Format("INSERT INTO ProcessActivity VALUES ('{0}','{1}',{2},{3})", CurrentProcessId, activityid, x, y));
                }
            }
            string sql = sb.ToString();
        }

        /// <summary>
        /// Recomputes the paths of all links against the current node positions.
        /// </summary>
        public void Route()
        {
            diagram1.RouteAllLinks();
        }

        public void ZoomIn()
        {
            diagramView1.ZoomIn();
        }
        public void ZoomOut()
        {
            diagramView1.ZoomOut();
        }
        public void ZoomToFit()
        {
            diagramView1.ZoomToFit();
        }
        public void ZoomReset()
        {
            // 100 is the zoom factor for actual size.
            diagramView1.ZoomFactor = 100;
        }

        /// <summary>
        /// A null or non-Activity Tag returns null instead of throwing.
        /// </summary>
        private DisplayActivity ConvertToDisplayActivity(object data)
        {
            Activity item = data as Activity;
            if (item == null) return null;
            return new DisplayActivity
            {
                DisplayNo = item.DisplayNo,
                Title = item.Name,
                Description = item.Description,
                Tag = item
            };
        }
        private DisplayRelation ConvertToDisplayRelation(object data)
        {
            if (data == null) return null;
            ActivityRelation rel = data as ActivityRelation;
            // Title comes from the relation's Name and Tag keeps the relation itself for
            // listeners.
            return new DisplayRelation
            {
                Title = rel.Name,
                Tag = rel
            };
        }

        private void diagram1_NodeSelected(object sender, NodeEventArgs e)
        {
            // Forwards the selected node's activity to listeners as a DisplayActivity.
            AfterNodeSelect?.Invoke(this, ConvertToDisplayActivity(e.Node.Tag));
        }

        private void diagram1_LinkSelected(object sender, LinkEventArgs e)
        {
            // Links are reported through the same event, as a DisplayRelation.
            AfterNodeSelect?.Invoke(this, ConvertToDisplayRelation(e.Link.Tag));
        }

        private void diagram1_SelectionChanged(object sender, EventArgs e)
        {
        }

        private void CtxMnuProcessNewActivity_Click(object sender, EventArgs e)
        {
            // Maps the mouse-down screen point to client, then to diagram document coordinates;
            // the fractions are dropped by the int casts below.
            PointF newLocation = diagramView1.ClientToDoc(diagramView1.PointToClient(CurrentLocation));
            int x = (int)newLocation.X;
            int y = (int)newLocation.Y;

            Activity a = new Activity
            {
                Name = "New Activity",
                Id = Guid.NewGuid(),
                ActivityTypeId = ActivityTypeEnum.Activity
            };
            FormActivity form = new FormActivity(a, FormEditType.New)
            {
                StartPosition = FormStartPosition.CenterParent
            };
            // The node is only created and stored when the dialog returns OK; on cancel nothing
            // changes.
            if (form.ShowDialog() == DialogResult.OK)
            {
                ShapeNode sn = diagram1.Factory.CreateShapeNode(
                    new RectangleF(x, y, 30, 15),
                    GetShape(a));
                // Tag and Id are set from the object passed into the form; the text and tooltip
                // below are refreshed from form.Item.
                sn.Tag = a;
                sn.Text = a.Name;
                sn.Id = a.Id;
                sn.Brush = GetBrush(a);
                if (sn.Shape == Shapes.Ellipse)
                {
                    sn.Resize(15, 15);
                    sn.TextBrush = new MindFusion.Drawing.SolidBrush(Color.White);
                }

                a = form.Item;
                sn.Text = a.Name;
                sn.ToolTip = (a.DisplayNo + Environment.NewLine + a.Description).Trim();
                // Stores the activity under the loaded process; the node already shows it before
                // the call is made.
                ActivityMgm.Create(a, CurrentProcessId);
                // The new node is selected, unlike in the decision handler.
                sn.Selected = true;
            }
            form.Dispose();
        }

        /// <summary>
        /// Follows the same sequence as the activity handler, creating a Decision-typed item, which
        /// GetShape draws with the decision shape.
        /// </summary>
        private void CtxMnuProcessNewDecision_Click(object sender, EventArgs e)
        {

            PointF newLocation = diagramView1.ClientToDoc(diagramView1.PointToClient(CurrentLocation));
            int x = (int)newLocation.X;
            int y = (int)newLocation.Y;

            Activity a = new Activity
            {
                Name = "New Decision",
                Id = Guid.NewGuid(),
                ActivityTypeId = ActivityTypeEnum.Decision
            };
            FormActivity form = new FormActivity(a, FormEditType.New)
            {
                StartPosition = FormStartPosition.CenterParent
            };
            if (form.ShowDialog() == DialogResult.OK)
            {
                ShapeNode sn = diagram1.Factory.CreateShapeNode(
                    new RectangleF(x, y, 30, 15),
                    GetShape(a));
                sn.Tag = a;
                sn.Text = a.Name;
                sn.Id = a.Id;
                sn.Brush = GetBrush(a);
                if (sn.Shape == Shapes.Ellipse)
                {
                    sn.Resize(15, 15);
                    sn.TextBrush = new MindFusion.Drawing.SolidBrush(Color.White);
                }

                a = form.Item;
                sn.Text = a.Name;
                sn.ToolTip = (a.DisplayNo + Environment.NewLine + a.Description).Trim();
                ActivityMgm.Create(a, CurrentProcessId);
            }
            form.Dispose();
        }

        /// <summary>
        /// Runs after the user draws a link; the relation gets a new Guid and is tied to
        /// CurrentProcessId.
        /// </summary>
        private void diagram1_LinkCreated(object sender, LinkEventArgs e)
        {
            DiagramNode dnDest = e.Link.Destination;
            DiagramNode dnOrig = e.Link.Origin;
            // The stored relation runs from the link's origin to its destination.
            Activity aDest = dnDest.Tag as Activity;
            Activity aOrig = dnOrig.Tag as Activity;
            ActivityRelation newRel = new ActivityRelation()
            {
                OriginId = aOrig.Id,
                DestinationId = aDest.Id,
                ProcessId = CurrentProcessId,
                Id = Guid.NewGuid()
            };
            // The object returned by Create replaces the local one, so the link's Tag holds what
            // the service sent back.
            newRel = RelationMgm.Create(newRel);
            e.Link.Tag = newRel;
        }

        private void diagramView1_MouseDown(object sender, MouseEventArgs e)
        {
            // Saved for the "New" menu items, which read it later after the context menu closes.
            CurrentLocation = Cursor.Position;
            DiagramItem item = diagram1.GetItemAt(diagramView1.ClientToDoc(diagramView1.PointToClient(CurrentLocation)), true);

            // A left click starts a fresh selection; any other button keeps the current selection
            // and adds the item under the cursor.
            if (e.Button == MouseButtons.Left)
            {
                DeselectAllDiagramItems();
            }
            // The designer sets RightButtonActions to None, so this line is what selects the item
            // that a right-click menu will act on through ActiveItem.
            if (item != null) item.Selected = true;
        }

        /// <summary>
        /// Clears the flag on every node and link; the item under the cursor is reselected by the
        /// caller afterwards.
        /// </summary>
        private void DeselectAllDiagramItems()
        {
            // Deselect nodes
            foreach (DiagramNode node in diagram1.Nodes)
            {
                node.Selected = false;
            }

            // Deselect links
            foreach (DiagramLink link in diagram1.Links)
            {
                link.Selected = false;
            }
        }

        /// <summary>
        /// Re-reads both endpoints, so moving either end of a link to another node rewrites the
        /// stored origin and destination.
        /// </summary>
        private void diagram1_LinkModified(object sender, LinkEventArgs e)
        {
            Activity aDest = e.Link.Destination.Tag as Activity;
            Activity aOrig = e.Link.Origin.Tag as Activity;
            ActivityRelation rel = e.Link.Tag as ActivityRelation;
            rel.OriginId = aOrig.Id;
            rel.DestinationId = aDest.Id;
            // The updated relation returned by the service becomes the link's new Tag.
            rel = RelationMgm.Update(rel);
            e.Link.Tag = rel;
        }

        private void diagram1_LinkTextEdited(object sender, EditLinkTextEventArgs e)
        {
            ActivityRelation rel = e.Link.Tag as ActivityRelation;
            if (rel != null)
            {
                // The edited text is normalized before it is stored; the link itself shows
                // e.NewText.
                rel.Name = CheckBasicRelationNameOptions(e.NewText);
                RelationMgm.Update(rel);
            }
        }

        // Normalize yes/no relation names to a standard spelling
        private string CheckBasicRelationNameOptions(string name)
        {
            // Only the listed spellings are matched: "YES" becomes "Yes", "no" becomes "No", while
            // "yEs" or "Yes " comes back unchanged.
            switch (name)
            {

                case "yes":
                case "Yes":
                case "YES":
                    {
                        return ("Yes");
                    }
                case "no":
                case "No":
                case "NO":
                    {
                        return ("No");
                    }

                default:
                    {
                        break;
                    }
            }

            return name;
        }

        /// <summary>
        /// In-place editing is turned on for the view in the designer; this writes the new node
        /// text to the activity's Name and stores it.
        /// </summary>
        private void diagram1_NodeTextEdited(object sender, EditNodeTextEventArgs e)
        {
            Activity a = e.Node.Tag as Activity;
            if (a != null)
            {
                a.Name = e.NewText;
                ActivityMgm.Update(a);
            }
        }

        private void CtxMnuProcessEdit_Click(object sender, EventArgs e)
        {
            // ActiveItem is the item the context menu acts on; with none the handler returns.
            DiagramItem item = diagram1.ActiveItem;
            if (item == null) return;
            Activity a = item.Tag as Activity;
            if (a != null)
            {
                switch (a.ActivityTypeId)
                {
                    // Sub processes open their own form; every other type uses FormActivity, which
                    // also refreshes the tooltip.
                    case ActivityTypeEnum.Subprocess:
                        {
                            FormSubProcess form = new FormSubProcess(a, FormEditType.Edit)
                            {
                                StartPosition = FormStartPosition.CenterParent
                            };
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                a = form.Item;
                                // The object returned by Update becomes the node's Tag, and
                                // listeners get a fresh DisplayActivity so their view matches.
                                a = ActivityMgm.Update(a);
                                item.Tag = a;
                                item.Text = a.Name;
                                AfterNodeSelect.Invoke(sender, ConvertToDisplayActivity(a));
                            }
                            form.Dispose();
                            break;
                        }
                    default:
                        FormActivity form2 = new FormActivity(a, FormEditType.Edit) { StartPosition = FormStartPosition.CenterParent };
                        if (form2.ShowDialog() == DialogResult.OK)
                        {
                            a = form2.Item;
                            a = ActivityMgm.Update(a);
                            item.Tag = a;
                            item.Text = a.Name;
                            item.ToolTip = (a.DisplayNo + Environment.NewLine + a.Description).Trim();
                            AfterNodeSelect.Invoke(sender, ConvertToDisplayActivity(a));
                        }
                        form2.Dispose();
                        break;
                }
            }

        }

        /// <summary>
        /// The service delete runs before the item is removed from the diagram; an item whose Tag
        /// is neither an Activity nor an ActivityRelation is left as is.
        /// </summary>
        private void CtxMnuProcessDelete_Click(object sender, EventArgs e)
        {
            DiagramItem item = diagram1.ActiveItem;
            if (item == null) return;
            Activity a = item.Tag as Activity;
            if (a != null)
            {
                ActivityMgm.Delete(a.Id);
                // Activity tags are set only on shape nodes in this control, so the cast gives the
                // node that was clicked.
                diagram1.Nodes.Remove(item as ShapeNode);
                return;
            }
            ActivityRelation r = item.Tag as ActivityRelation;
            if (r != null)
            {
                RelationMgm.Delete(r.Id);
                diagram1.Links.Remove(item as DiagramLink);
                return;
            }
        }

        private void CtxOpenSubProcess_Click(object sender, EventArgs e)
        {
            MessageBox.Show(
                this,
                "Open SubProcess is not yet implemented.",
                "Not Implemented",
                MessageBoxButtons.OK,
                MessageBoxIcon.Warning);
        }

        /// <summary>
        /// The new sub process records CurrentProcessId in SubProcessId and is drawn yellow with a
        /// rounded rectangle.
        /// </summary>
        private void CtxBtnSubProcess_Click(object sender, EventArgs e)
        {
            PointF newLocation = diagramView1.ClientToDoc(diagramView1.PointToClient(CurrentLocation));
            int x = (int)newLocation.X;
            int y = (int)newLocation.Y;

            Entities.Activity a = new Entities.Activity
            {
                Name = "New Sub Process",
                Id = Guid.NewGuid(),
                ActivityTypeId = ActivityTypeEnum.Subprocess,
                SubProcessId = CurrentProcessId
            };
            Forms.FormSubProcess form = new Forms.FormSubProcess(a, FormEditType.New)
            {
                StartPosition = FormStartPosition.CenterParent
            };
            if (form.ShowDialog() == DialogResult.OK)
            {
                // Here form.Item is taken before the node is built, so the node's Tag, Id and text
                // come from the dialog's result.
                a = form.Item;
                ShapeNode sn = diagram1.Factory.CreateShapeNode(
                    new RectangleF(x, y, 30, 15),
                    GetShape(a));
                sn.Tag = a;
                sn.Text = a.Name;
                sn.Id = a.Id;
                sn.Brush = GetBrush(a);

                // The tooltip is built from the object Create returns.
                a = ActivityMgm.Create(a, CurrentProcessId);
                sn.ToolTip = (a.DisplayNo + Environment.NewLine + a.Description).Trim();
            }
            form.Dispose();
        }

        /// <summary>
        /// The node is placed at once without showing the form; its text is then read from
        /// form.Item and the activity is stored.
        /// </summary>
        private void CtxNewStart_Click(object sender, EventArgs e)
        {

            PointF newLocation = diagramView1.ClientToDoc(diagramView1.PointToClient(CurrentLocation));
            int x = (int)newLocation.X;
            int y = (int)newLocation.Y;

            Activity a = new Activity
            {
                Name = "Start",
                Id = Guid.NewGuid(),
                ActivityTypeId = ActivityTypeEnum.Start
            };
            FormActivity form = new FormActivity(a, FormEditType.New)
            {
                StartPosition = FormStartPosition.CenterParent
            };

            ShapeNode sn = diagram1.Factory.CreateShapeNode(
                new RectangleF(x, y, 30, 15),
                GetShape(a));
            sn.Tag = a;
            sn.Text = a.Name;
            sn.Id = a.Id;
            sn.Brush = GetBrush(a);
            // Start maps to an ellipse, so this always runs here, making a 15 by 15 circle with
            // white text.
            if (sn.Shape == Shapes.Ellipse)
            {
                sn.Resize(15, 15);
                sn.TextBrush = new MindFusion.Drawing.SolidBrush(Color.White);
            }

            a = form.Item;
            sn.Text = a.Name;
            ActivityMgm.Create(a, CurrentProcessId);
        }

        /// <summary>
        /// Same sequence as the Start handler for an End item, drawn as the same green circle.
        /// </summary>
        private void CtxNewEnd_Click(object sender, EventArgs e)
        {
            PointF newLocation = diagramView1.ClientToDoc(diagramView1.PointToClient(CurrentLocation));
            int x = (int)newLocation.X;
            int y = (int)newLocation.Y;

            Activity a = new Activity
            {
                Name = "End",
                Id = Guid.NewGuid(),
                ActivityTypeId = ActivityTypeEnum.End
            };
            FormActivity form = new FormActivity(a, FormEditType.New)
            {
                StartPosition = FormStartPosition.CenterParent
            };

            ShapeNode sn = diagram1.Factory.CreateShapeNode(
                new RectangleF(x, y, 30, 15),
                GetShape(a));
            sn.Tag = a;
            sn.Text = a.Name;
            sn.Id = a.Id;
            sn.Brush = GetBrush(a);
            if (sn.Shape == Shapes.Ellipse)
            {
                sn.Resize(15, 15);
                sn.TextBrush = new MindFusion.Drawing.SolidBrush(Color.White);
            }

            a = form.Item;
            sn.Text = a.Name;
            ActivityMgm.Create(a, CurrentProcessId);
        }

        /// <summary>
        /// Changes the type, stores it, and redraws the node with the shape GetShape gives for the
        /// new type; the brush and size stay as they were.
        /// </summary>
        private void CtxConvertToActivity_Click(object sender, EventArgs e)
        {
            DiagramItem item = diagram1.ActiveItem;
            if (item == null) return;
            Activity a = item.Tag as Activity;
            if (a != null)
            {
                // The type is changed on the tagged object before Update is called.
                a.ActivityTypeId = ActivityTypeEnum.Activity;
                a = ActivityMgm.Update(a);
                item.Tag = a;
                item.Text = a.Name;
                (item as ShapeNode).Shape = GetShape(a);
            }
        }

        /// <summary>
        /// Same as converting to an activity, but the node takes the decision shape.
        /// </summary>
        private void CtxConvertToDesicion_Click(object sender, EventArgs e)
        {
            DiagramItem item = diagram1.ActiveItem;
            if (item == null) return;
            Activity a = item.Tag as Activity;
            if (a != null)
            {
                a.ActivityTypeId = ActivityTypeEnum.Decision;
                a = ActivityMgm.Update(a);
                item.Tag = a;
                item.Text = a.Name;
                (item as ShapeNode).Shape = GetShape(a);
            }
        }

        private void diagram1_NodeCreated(object sender, NodeEventArgs e)
        {

        }

        /// <summary>
        /// Setting Cancel refuses every node creation this event reports; nodes here are added
        /// through diagram1.Factory in LoadProcess and the menu handlers.
        /// </summary>
        private void diagram1_NodeCreating(object sender, NodeValidationEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Each export proposes the process title as the file name, writes the chosen path and then
        /// passes that path to Process.Start to open it.
        /// </summary>
        private void CtxExportSvg_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog()
            {
                FileName = GetCleanedFilename(CurrentProcessTitle) + ".svg"
            };
            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                // The title was cleaned for the dialog; the chosen path is used as it is.
                string file = sfd.FileName;
                // The SVG exporter writes the whole diagram, including any area left by
                // ResizeToFitItems.
                MindFusion.Diagramming.Export.SvgExporter ex = new MindFusion.Diagramming.Export.SvgExporter();
                ex.Export(diagram1, file);
                System.Diagnostics.Process.Start(file);
            }
        }

        private void CtxExportPdf_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog()
            {
                FileName = GetCleanedFilename(CurrentProcessTitle) + ".pdf"
            };
            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                string file = sfd.FileName;
                MindFusion.Diagramming.Export.PdfExporter ex = new MindFusion.Diagramming.Export.PdfExporter();
                ex.Export(diagram1, file);
                Process.Start(file);
            }
        }

        private void CtxExportPng_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog()
            {
                FileName = GetCleanedFilename(CurrentProcessTitle) + ".png"
            };
            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                string file = sfd.FileName;
                // The image is saved to and opened from the chosen path.
                using (System.Drawing.Image img = diagram1.CreateImage())
                    img.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Png);
                Process.Start(file);
            }
        }

        private void CtxExportJpg_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog
            {
                FileName = GetCleanedFilename(CurrentProcessTitle) + ".jpg"
            };
            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                string file = sfd.FileName;
                // Same rendering as the PNG export, saved with JPEG encoding.
                using (System.Drawing.Image img = diagram1.CreateImage())
                    img.Save(sfd.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                Process.Start(file);
            }
        }
        /// <summary>
        /// Replaces only forward slashes, so "Q1/Q2 plan" becomes "Q1_Q2 plan"; other characters
        /// pass through unchanged.
        /// </summary>
        private string GetCleanedFilename(string filename)
        {
            return filename.Replace("/", "_");
        }

        private void CtxReportXml_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog()
            {
                FileName = GetCleanedFilename(CurrentProcessTitle) + ".xml"
            };
            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                string file = sfd.FileName;

                // The report comes back as an XML string; LoadXml throws if it is not well-formed.
                string xml = ProcessMgm.GetReport(CurrentProcessId);

                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(xml);

                XslCompiledTransform xslt = new XslCompiledTransform();
                // The relative path resolves against the current working directory, not the
                // executable's folder.
                xslt.Load(@"./XSLT/Clone.xslt");

                // FileMode.Create replaces an existing file; the writer emits indented UTF-8 with
                // no byte order mark and no XML declaration.
                using (FileStream stream = new FileStream(file, FileMode.Create))
                using (var xw = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true, Encoding = new UTF8Encoding(false) }))
                {
                    xslt.Transform(xDoc, xw);
                }
                Process.Start(file);
            }
        }

        private void CtxReportPdf_Click(object sender, EventArgs e)
        {
            // Intermediate XSL-FO file, written to the current working directory; file is replaced
            // by the dialog's choice.
            string outfofile = "example.fo";
            string file = "example.pdf";
            ibex4.licensing.Generator.setRuntimeKey("IBEX_RUNTIME_KEY_PLACEHOLDER");

            // OverwritePrompt is false, so the dialog does not ask before an existing PDF is
            // replaced.
            SaveFileDialog sfd = new SaveFileDialog
            {
                FileName = GetCleanedFilename(CurrentProcessTitle) + ".pdf",
                OverwritePrompt = false
            };

            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                file = sfd.FileName;
                string xml = ProcessMgm.GetReport(CurrentProcessId);
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xml);
                // Writes the raw report to the intermediate file; the transform below opens it
                // with FileMode.Create, replacing it with the FO output.
                xmlDoc.Save(outfofile);

                XslCompiledTransform xslt = new XslCompiledTransform();
                // Turns the report XML into XSL-FO, which the ibex4 generator then renders to PDF.
                xslt.Load(@"./XSLT/ProcessReport2Fo.xslt");

                using (FileStream stream = new FileStream(outfofile, FileMode.Create))
                using (var xw = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true, Encoding = new UTF8Encoding(false) }))
                {
                    xslt.Transform(xmlDoc, xw);
                }
            }
            else
            {
                return;
            }

            // This runs only after a confirmed dialog, because the else branch returns; file then
            // holds the chosen path.
            using (var outputStream = new FileStream(file, FileMode.Create, FileAccess.Write))
            using (var inputStream = new FileStream(outfofile, FileMode.Open, FileAccess.Read))
            {
                // Reads the FO file and writes the PDF to the chosen path; both streams are closed
                // before the file is opened.
                new ibex4.FODocument().generate(inputStream, outputStream);
            }

            Process.Start(file);
        }
        /// <summary>
        /// Same pipeline as the XML report, but the transform produces HTML and the default name
        /// ends in .htm.
        /// </summary>
        private void CtxReportHtml_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog()
            {
                FileName = GetCleanedFilename(CurrentProcessTitle) + ".htm"
            };
            if (sfd.ShowDialog(this) == DialogResult.OK)
            {
                string file = sfd.FileName;

                string xml = ProcessMgm.GetReport(CurrentProcessId);

                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(xml);

                XslCompiledTransform xslt = new XslCompiledTransform();
                // Loaded from the working directory like the other stylesheets.
                xslt.Load(@"./XSLT/ProcessReport2Html.xslt");

                using (FileStream stream = new FileStream(file, FileMode.Create))
                using (var xw = XmlWriter.Create(stream, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true, Encoding = new UTF8Encoding(false) }))
                {
                    xslt.Transform(xDoc, xw);

                }
                Process.Start(file);
            }
        }


    }
}
