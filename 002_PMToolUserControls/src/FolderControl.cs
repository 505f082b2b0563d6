/*
 * Shows folders and their processes as a lazily loaded tree, backed by a ProcessService and a
 * FolderService built from the configured base API URL. PopulateTree fills the top level from the
 * folder roots. Deeper levels come from the services each time a node is expanded, and a "dummy"
 * placeholder child keeps unloaded folders expandable. Every real node's Tag is a DisplayFolder or
 * DisplayProcess wrapping the entity, and each context-menu and drag handler tests that Tag type
 * to decide what it may do. Edits go to the services first and are then mirrored in the tree, and
 * AfterNodeSelect tells the host which node is current.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.AdvTree;

using PMTool.Forms;
using PMTool.Model;
using PMTool.Properties;
using Entities;

namespace PMTool.UserControls
{
	/// <summary>
	/// Hosts the navigation tree; a host form subscribes to AfterNodeSelect to receive the
	/// DisplayFolder or DisplayProcess of the chosen node.
	/// </summary>
	public class FolderControl : UserControl
	{
		#region Fields
		private System.ComponentModel.IContainer components;
		private DevComponents.AdvTree.AdvTree advTreeNavigate;
		private DevComponents.AdvTree.NodeConnector nodeConnector1;
		private DevComponents.DotNetBar.ElementStyle elementStyle1;
		private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
		private DevComponents.DotNetBar.ButtonItem CtxMnuNavigate;
		private DevComponents.DotNetBar.ButtonItem buttonItem2;
		private DevComponents.DotNetBar.ButtonItem MnuNewFolder;
		private DevComponents.DotNetBar.ButtonItem MnuEdit;
		private DevComponents.DotNetBar.ButtonItem MnuNewProcess;
		private DevComponents.DotNetBar.ButtonItem MnuDelete;
		private DevComponents.DotNetBar.ButtonItem CtxReport;
		private DevComponents.DotNetBar.ButtonItem CtxReportHtml;
		private DevComponents.DotNetBar.ButtonItem CtxReportXml;
		private DevComponents.DotNetBar.ButtonItem CtxReportPdf;
		// Model
		private List<Entities.Folder> theTree = new List<Entities.Folder>();
		/// <summary>
		/// Field initializers create both services before any constructor body runs, so the
		/// parameterless constructor talks to the configured base URL.
		/// </summary>
		private ClientApi.ProcessService ProcessMgm = new ClientApi.ProcessService(Settings.Default.BaseApiUrl);
		private ClientApi.FolderService FolderMgm = new ClientApi.FolderService(Settings.Default.BaseApiUrl);
		#endregion

		#region Delegates				
		/// <summary>Delegate for Navidate Event</summary>
		/// <param name="sender">the One who triggered it</param>
		/// <param name="e">navigation information</param>
		public delegate void FolderEventHandler(object sender, DisplayNode e);
		#endregion

		#region Events
		/// <summary>Occurs when [after node select].</summary>
		public event FolderEventHandler AfterNodeSelect;
		#endregion

		#region Properties
		/// <summary>
		/// The setter lets a host swap the service after construction; later expands and menu
		/// actions use whatever instance is held at that moment.
		/// </summary>
		public ClientApi.ProcessService ProcessManager
		{
			set { ProcessMgm = value; }
			get { return ProcessMgm; }
		}

		/// <summary>
		/// Same as ProcessManager: later loads, creates, edits, deletes and moves read this field
		/// at call time.
		/// </summary>
		public ClientApi.FolderService FolderManager
		{
			set { FolderMgm = value; }
			get { return FolderMgm; }
		}
		#endregion

		#region Constructor
		/// <summary>
		/// Builds the controls only; the tree stays empty until PopulateTree or ProcessFolders is
		/// called.
		/// </summary>
		public FolderControl()
		{
			InitializeComponent();
		}

		/// <summary>Initializes a new instance of the <see cref="FolderControl"/> class.</summary>
		/// <param name="processMgm">The process MGM.</param>
		/// <param name="folderMgm">The folder MGM.</param>
		public FolderControl(ClientApi.ProcessService processMgm, ClientApi.FolderService folderMgm)
		{
			// The field initializers have already created default services from the settings URL;
			// these assignments replace them before InitializeComponent runs.
			this.ProcessMgm = processMgm;
			this.FolderMgm = folderMgm;
			InitializeComponent();
		}
		#endregion

		#region functions
		/// <summary>
		/// Call after the services are in place: it asks FolderMgm for the root folders and
		/// rebuilds the top level from them.
		/// </summary>
		public void PopulateTree()
		{
			ProcessFolders(this.FolderMgm.GetRoots());
		}

		/// <summary>Add Tree</summary>
		/// <param name="tree">建立节点</param>
		public void ProcessFolders(List<Entities.Folder> tree)
		{
			// Clearing first means a repopulate discards all existing nodes, including loaded
			// children, expansion and selection.
			this.theTree = tree;
			advTreeNavigate.Nodes.Clear();
			foreach (Entities.Folder parent in this.theTree)
			{
				ProcessFolder(parent, null);
			}
		}

		/// <summary>
		/// Builds one folder node and attaches it under currentNode, or at the top level when
		/// currentNode is null. Its Tag is a DisplayFolder wrapping the Folder, and the handlers
		/// rely on that to tell folders from processes. Child folders that the Folder already holds
		/// are added here; the rest and the processes load when the node is expanded.
		/// </summary>
		private void ProcessFolder(Entities.Folder parent, Node currentNode)
		{
			Node child = new Node();
			DisplayFolder disFolder = new DisplayFolder()
			{
				Id = parent.Id,
				DisplayNo = parent.DisplayNo,
				Title = parent.Name,
				Tag = parent
			};
			// The node name is the folder Id as text, while the visible text comes from
			// DisplayFolder.ToString().
			child.Name = parent.Id.ToString();
			child.Tag = disFolder;
			child.Text = disFolder.ToString();
			child.Image = Properties.Resources.folder16;
			child.ImageExpanded = Properties.Resources.folder_open16;
			if (currentNode == null)
				advTreeNavigate.Nodes.Add(child);
			else
				currentNode.Nodes.Add(child);
			// A folder with no preloaded children gets a "dummy" child so the tree still shows an
			// expander; AfterExpand removes it and loads the real contents. Folders with preloaded
			// children recurse, so a nested Folder graph is built in one pass.
			if (parent.Children.Count < 1)
				child.Nodes.Add(new Node("dummy"));
			else
				parent.Children.ForEach(f => ProcessFolder(f, child));
		}
		#endregion

		#region Navigation Event Handlers
		/// <summary>Loads the child folders and processes of an expanded node</summary>
		/// <param name="sender">advancetree</param>
		/// <param name="e">the tree node</param>
		private void AdvTreeNavigate_AfterExpand(object sender, DevComponents.AdvTree.AdvTreeNodeEventArgs e)
		{
			Node folderNode = e.Node;
			Folder folder = null;
			List<Process> processlist = null;
			// Only folder nodes carry a Folder inside their DisplayNode; process nodes and the
			// placeholder yield null and are left as they are.
			folder = (folderNode.Tag as DisplayNode)?.Tag as Folder;
			if (folder == null)
				return;

			// Every expand clears and reloads from the services, so collapsing and re-expanding a
			// folder refreshes it. Any node added locally under it is replaced by what the server
			// returns.
			folderNode.Nodes.Clear();

			// Child folders are added before processes, so within one folder all subfolders appear
			// above its processes. Each subfolder passes through ProcessFolder and gets its own
			// placeholder or preloaded children.
			List<Folder> folders = this.FolderMgm.GetChildren(folder.Id);
			foreach (Folder f in folders)
			{
				ProcessFolder(f, folderNode);
			}
			processlist = this.ProcessMgm.GetListByFolder(folder.Id);
			// A null or empty process list adds nothing. A folder with neither subfolders nor
			// processes ends up with no children and no placeholder after its first expand.
			if (processlist != null && processlist.Count > 0)
			{
				foreach (Process p in processlist)
				{
					// Process nodes are built inline with no placeholder child, so they are
					// leaves, and the folder code treats them as such through the DisplayProcess
					// Tag.
					Node pnode = new Node();
					DisplayProcess disProc = new DisplayProcess()
					{
						Id = p.Id,
						DisplayNo = p.DisplayNo,
						Title = p.Name,
						Description = p.Description,
						Tag = p
					};
					pnode.Image = Properties.Resources.process16;
					pnode.Tag = disProc;
					pnode.Text = disProc.ToString();
					folderNode.Nodes.Add(pnode);
				}
			}
		}

		/// <summary>Select a Node</summary>
		/// <param name="sender">advancetree</param>
		/// <param name="e">the tree node</param>
		private void AdvTreeNavigate_AfterNodeSelect(object sender, DevComponents.AdvTree.AdvTreeNodeEventArgs e)
		{
			if (e.Node != null)
			{
				// The placeholder has no DisplayNode Tag, so selecting it is ignored rather than
				// passing null to subscribers.
				if (e.Node.Text == "dummy") return;

				if(AfterNodeSelect != null)
					this.AfterNodeSelect(this, e.Node.Tag as DisplayNode);
			}
		}
		#endregion

		#region Context Menu Opeartions
		/// <summary>Handles the Click event of the MnuNewFolder control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void MnuNewFolder_Click(object sender, EventArgs e)
		{
			// The new folder is only offered under a folder node; a process node shows a warning
			// instead.
			Node selNode = this.advTreeNavigate.SelectedNode;
			DisplayFolder disFolder = selNode.Tag as DisplayFolder;
			if (disFolder != null)
			{
				Folder parent = disFolder.Tag as Folder;
				Folder folder = new Folder()
				{
					Name = "New Folder",
					Id = Guid.NewGuid(),
					ParentId = parent.Id
				};
				// The draft carries a fresh Guid and the parent's Id. The dialog may change it,
				// and its Item is what gets sent to the server.
				FormFolder formFolder = new FormFolder(folder, FormEditType.New);
				formFolder.StartPosition = FormStartPosition.CenterParent;
				if (formFolder.ShowDialog() == DialogResult.OK)
				{
					folder = formFolder.Item;
					// The node is built from the object the server returns, not from the draft, so
					// server-assigned values such as DisplayNo appear in the tree.
					Folder newFolder = FolderMgm.Create(folder);
					// Update display
					ProcessFolder(newFolder, selNode);
				}
				formFolder.Dispose();
			}
			else
			{
				MessageBox.Show(this.ParentForm, "Adding a Folder is not allowed for a Process", "Not Supported",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

		}
		 
		/// <summary>Handles the Click event of the MnuNewProcess control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void MnuNewProcess_Click(object sender, EventArgs e)
		{
			Node selNode = this.advTreeNavigate.SelectedNode;
			DisplayFolder disFolder = selNode.Tag as DisplayFolder;
			if (disFolder != null)
			{
				// The parent Id is passed to Create separately, because the draft Process carries
				// no folder reference.
				Folder parentFolder = disFolder.Tag as Folder;
				Process process = new Process()
				{
					Name = "New Process",
					Id = Guid.NewGuid()
				};

				FormProcess formProcess = new FormProcess(process, FormEditType.New);
				formProcess.StartPosition = FormStartPosition.CenterParent;
				if (formProcess.ShowDialog() == DialogResult.OK)
				{
					process = formProcess.Item;
					// Expanded first: an expand reloads the folder's nodes and would drop the node added below.
					selNode.Expanded = true;
					// Creation happens only after the dialog returns OK; cancelling leaves both
					// server and tree untouched.
					Process newProcess = this.ProcessMgm.Create(process, parentFolder.Id);
					DisplayProcess disProc = new DisplayProcess()
					{
						Id = newProcess.Id,
						DisplayNo = newProcess.DisplayNo,
						Title = newProcess.Name,
						Description = newProcess.Description,
						Tag = newProcess
					};
					Node processNode = new Node();
					processNode.Image = Properties.Resources.process16;
					processNode.Tag = disProc;
					processNode.Text = disProc.ToString();
					// The node is built like those in AfterExpand, so the Tag-based checks in the
					// other handlers treat it the same way.
					selNode.Nodes.Add(processNode);
					try
					{
						this.advTreeNavigate.SelectedNode = processNode;
						// The new process becomes selected and subscribers are told directly. Any
						// exception they throw is shown in a message box instead of escaping the
						// menu click.
						this.AfterNodeSelect?.Invoke(this, processNode.Tag as DisplayNode);
					}
					catch (Exception ex)
					{
						MessageBox.Show(this.ParentForm, ex.Message, "PMTool", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
				formProcess.Dispose();
			}
			else
			{
				MessageBox.Show(this.ParentForm, "Adding a Process is not allowed for a Process", "Not Supported",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>Handles the Click event of the MnuEdit control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void MnuEdit_Click(object sender, EventArgs e)
		{
			Node selNode = this.advTreeNavigate.SelectedNode;
			// Process nodes are tested first; anything that is not a process falls through to the
			// folder branch. The placeholder matches neither, so nothing happens.
			DisplayProcess disProc = selNode.Tag as DisplayProcess;
			if (disProc != null)
			{
				Process process = disProc.Tag as Process;
				FormProcess formProcess = new FormProcess(process, FormEditType.Edit);
				formProcess.StartPosition = FormStartPosition.CenterParent;
				if (formProcess.ShowDialog() == DialogResult.OK)
				{
					process = formProcess.Item;
					// The server is updated before the node text changes. If Update throws, the
					// tree keeps its old title.
					ProcessMgm.Update(process);
					// Update the Node Title in the NavTree
					selNode.Text = process.Name;
					// The text is set to the bare name here, while nodes are first labelled with
					// the DisplayProcess ToString() form.
					AfterNodeSelect?.Invoke(this, selNode.Tag as DisplayNode);
				}
				formProcess.Dispose();
			}
			else
			{
				DisplayFolder disFolder = selNode.Tag as DisplayFolder;
				if (disFolder != null)
				{
					Folder folder = disFolder.Tag as Folder;
					if (folder != null)
					{
						FormFolder formFolder = new FormFolder(folder, FormEditType.Edit);
						formFolder.StartPosition = FormStartPosition.CenterParent;
						if (formFolder.ShowDialog() == DialogResult.OK)
						{
							folder = formFolder.Item;
							FolderMgm.Update(folder);
							// Update the Node Title in the NavTree
							selNode.Text = folder.Name;
							this.AfterNodeSelect?.Invoke(this, selNode.Tag as DisplayNode);
						}
						formFolder.Dispose();
					}
				}
			}
		}

		/// <summary>Handles the Click event of the MnuDelete control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void MnuDelete_Click(object sender, EventArgs e)
		{
			Node selNode = this.advTreeNavigate.SelectedNode;
			DisplayProcess disProc = selNode.Tag as DisplayProcess;
			if(disProc != null)
			{
				Process proc = disProc.Tag as Process;
				try
				{
					// The server delete comes first. If it throws, the node stays in the tree and
					// the error is shown; for XimsExeption its Id is prefixed to the message.
					ProcessMgm.Delete(proc.Id);
					// Subscribers are moved to the parent folder and the parent is selected before
					// the node is removed, so the selection never points at a detached node. A
					// process at top level has no parent and is simply removed.
					if (selNode.Parent != null)
					{
						this.AfterNodeSelect?.Invoke(this, selNode.Parent.Tag as DisplayNode);
						advTreeNavigate.SelectedNode = selNode.Parent;
					}
					selNode.Remove();
				}
				catch (Entities.XimsExeption ex)
				{
					MessageBox.Show(this.ParentForm, $"{ex.Id}: {ex.Message}", "PMTool", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
				catch (Exception ex)
				{
					MessageBox.Show(this.ParentForm, ex.Message, "PMTool", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
			else
			{
				DisplayFolder disFolder = selNode.Tag as DisplayFolder;
				if(disFolder != null)
				{
					Folder folder = disFolder.Tag as Folder;
					if(folder != null)
					{
						try
						{
							// The node is removed only after a successful server delete, so a
							// failure leaves the folder visible.
							FolderMgm.Delete(folder.Id);
							selNode.Remove();
						}
						catch(Entities.XimsExeption)
						{
						}
						catch(Exception)
						{
						}
					}
				}
			}
		}

		/// <summary>Handles the Click event of the CtxReportXml control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void CtxReportXml_Click(object sender, EventArgs e)
		{
			// Reports are built for process nodes only; folder nodes get a warning.
			DisplayProcess disProc = advTreeNavigate.SelectedNode.Tag as DisplayProcess;
			if (disProc != null)
			{
				// The suggested file name is the process title plus the format extension.
				SaveFileDialog dialog = new SaveFileDialog()
				{
					FileName = disProc.Title + ".xml"
				};
				DialogResult rslt = dialog.ShowDialog(this);
				if (rslt == DialogResult.OK)
				{
					Process process = disProc.Tag as Process;
					// The report arrives as an XML string and must parse, or LoadXml throws before
					// any file is created.
					string rptXml = ProcessMgm.GetReport(process.Id);
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(rptXml);
					XslCompiledTransform transformer = new XslCompiledTransform();
					// The relative stylesheet path resolves against the process's current
					// directory, not necessarily the executable's folder.
					transformer.Load(@"./XSLT/Clone.xslt");
					// FileMode.Create overwrites an existing file of the same name.
					using (FileStream fs = new FileStream(dialog.FileName, FileMode.Create))
					{
						// The output is indented UTF-8 without a byte-order mark and without an
						// XML declaration.
						var settings = new XmlWriterSettings() {
							Indent = true,
							OmitXmlDeclaration = true,
							Encoding = new UTF8Encoding(false)
						};
						using (var writer = XmlWriter.Create(fs, settings))
						{
							transformer.Transform(doc, writer);
						}
					}
					// The saved file is handed to the system to open, which uses whatever program
					// is associated with .xml.
					System.Diagnostics.Process.Start(dialog.FileName);

				}
			}
			else
			{
				MessageBox.Show(this.ParentForm, "Creating a Xml Report is not allowed for Folder", "Not Supported",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		 
		/// <summary>Opens a Pdf copy of the selected Process Report</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void CtxReportPdf_Click(object sender, EventArgs e)
		{
			MessageBox.Show(this, "PDF Report is not yet implemented.", "Not Implemented",
				MessageBoxButtons.OK, MessageBoxIcon.Warning);

		}

		/// <summary>Opens a HTML copy of the selected Process</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void CtxReportHtml_Click(object sender, EventArgs e)
		{
			// Same flow as the XML report, but with the HTML stylesheet and an .html default name.
			DisplayProcess disProc = advTreeNavigate.SelectedNode.Tag as DisplayProcess;
			if (disProc != null)
			{
				SaveFileDialog dialog = new SaveFileDialog()
				{
					FileName = disProc.Title + ".html"
				};
				DialogResult rslt = dialog.ShowDialog(this);
				if (rslt == DialogResult.OK)
				{
					Process process = disProc.Tag as Process;
					string rptXml = ProcessMgm.GetReport(process.Id);
					XmlDocument doc = new XmlDocument();
					doc.LoadXml(rptXml);
					XslCompiledTransform transformer = new XslCompiledTransform();
					// The HTML layout comes entirely from this stylesheet, applied to the same
					// report XML the XML export uses.
					transformer.Load(@"./XSLT/ProcessReport2Html.xslt");
					using (FileStream fs = new FileStream(dialog.FileName, FileMode.Create))
					{
						var settings = new XmlWriterSettings() {
							Indent = true,
							OmitXmlDeclaration = true,
							Encoding = new UTF8Encoding(false)
						};
						using (var writer = XmlWriter.Create(fs, settings))
						{
							transformer.Transform(doc, writer);
						}
					}
					System.Diagnostics.Process.Start(dialog.FileName);

				}
			}
			else
			{
				MessageBox.Show(this.ParentForm, "Creating an HTML Report is not allowed for Folder", "Not Supported",
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		#endregion

		#region Drag & Drop
		/// <summary>Handles the AfterNodeDrop event of the advTreeNavigate control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DevComponents.AdvTree.TreeDragDropEventArgs"/> instance containing the event data.</param>
		private void advTreeNavigate_AfterNodeDrop(object sender, DevComponents.AdvTree.TreeDragDropEventArgs e)
		{
		}

		/// <summary>Handles the BeforeNodeDrop event of the advTreeNavigate control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="DevComponents.AdvTree.TreeDragDropEventArgs"/> instance containing the event data.</param>
		private void advTreeNavigate_BeforeNodeDrop(object sender, DevComponents.AdvTree.TreeDragDropEventArgs e)
		{
			// A null parent node means the top level, and so does a non-folder parent, since the
			// cast then yields null.
			DisplayFolder dispOldParent = e.OldParentNode?.Tag as DisplayFolder;
			DisplayFolder dispNewParent = e.NewParentNode?.Tag as DisplayFolder;

			// The server move runs here, before the tree completes the drop. Dropping outside a
			// folder sets Cancel so the tree leaves the node where it was.
			if(e.Node.Tag is DisplayFolder)
			{
				DisplayFolder dispFolder = e.Node.Tag as DisplayFolder;
				if (dispNewParent != null)
					FolderMgm.MoveFolder(dispFolder.Id, dispNewParent.Id);
				else
					e.Cancel = true;

			}
			else if(e.Node.Tag is DisplayProcess)
			{
				// A process move sends its old and new folder Ids to FolderMgm, since a process
				// may be listed under more than one folder on the server side.
				DisplayProcess dispProc = e.Node.Tag as DisplayProcess;
				if (dispNewParent != null)
					FolderMgm.MoveProcess(dispProc.Id, dispOldParent.Id, dispNewParent.Id);
				else
					e.Cancel = true;
			}
			else
				e.Cancel = true;
	
		}
		#endregion

		#region Clean up
		/// <summary>Clean up any resources being used.</summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit dispose; a finalizer-driven call
			// with disposing false skips them.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.advTreeNavigate = new DevComponents.AdvTree.AdvTree();
			this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
			this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
			this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
			this.CtxMnuNavigate = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
			this.MnuNewFolder = new DevComponents.DotNetBar.ButtonItem();
			this.MnuNewProcess = new DevComponents.DotNetBar.ButtonItem();
			this.MnuEdit = new DevComponents.DotNetBar.ButtonItem();
			this.MnuDelete = new DevComponents.DotNetBar.ButtonItem();
			this.CtxReport = new DevComponents.DotNetBar.ButtonItem();
			this.CtxReportXml = new DevComponents.DotNetBar.ButtonItem();
			this.CtxReportHtml = new DevComponents.DotNetBar.ButtonItem();
			this.CtxReportPdf = new DevComponents.DotNetBar.ButtonItem();
			((System.ComponentModel.ISupportInitialize)(this.advTreeNavigate)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// advTreeNavigate
			// 
			this.advTreeNavigate.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
			this.advTreeNavigate.BackColor = System.Drawing.SystemColors.Window;
			// 
			// 
			// 
			this.advTreeNavigate.BackgroundStyle.Class = "TreeBorderKey";
			this.advTreeNavigate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.contextMenuBar1.SetContextMenuEx(this.advTreeNavigate, this.CtxMnuNavigate);
			this.advTreeNavigate.Dock = System.Windows.Forms.DockStyle.Fill;
			this.advTreeNavigate.LicenseKey = "YOUR-LICENSE-KEY";
			this.advTreeNavigate.Location = new System.Drawing.Point(0, 0);
			this.advTreeNavigate.Margin = new System.Windows.Forms.Padding(4);
			this.advTreeNavigate.Name = "advTreeNavigate";
			this.advTreeNavigate.NodesConnector = this.nodeConnector1;
			this.advTreeNavigate.NodeStyle = this.elementStyle1;
			this.advTreeNavigate.PathSeparator = ";";
			this.advTreeNavigate.Size = new System.Drawing.Size(256, 287);
			this.advTreeNavigate.Styles.Add(this.elementStyle1);
			this.advTreeNavigate.TabIndex = 1;
			this.advTreeNavigate.Text = "advTree1";
			this.advTreeNavigate.AfterExpand += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.AdvTreeNavigate_AfterExpand);
			this.advTreeNavigate.AfterNodeSelect += new DevComponents.AdvTree.AdvTreeNodeEventHandler(this.AdvTreeNavigate_AfterNodeSelect);
			this.advTreeNavigate.BeforeNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.advTreeNavigate_BeforeNodeDrop);
			this.advTreeNavigate.AfterNodeDrop += new DevComponents.AdvTree.TreeDragDropEventHandler(this.advTreeNavigate_AfterNodeDrop);
			// 
			// nodeConnector1
			// 
			this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
			// 
			// elementStyle1
			// 
			this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.elementStyle1.Name = "elementStyle1";
			this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
			// 
			// contextMenuBar1
			// 
			this.contextMenuBar1.AntiAlias = true;
			this.contextMenuBar1.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.contextMenuBar1.IsMaximized = false;
			this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.CtxMnuNavigate});
			this.contextMenuBar1.Location = new System.Drawing.Point(0, 0);
			this.contextMenuBar1.Margin = new System.Windows.Forms.Padding(4);
			this.contextMenuBar1.Name = "contextMenuBar1";
			this.contextMenuBar1.Size = new System.Drawing.Size(100, 31);
			this.contextMenuBar1.Stretch = true;
			this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2003;
			this.contextMenuBar1.TabIndex = 2;
			this.contextMenuBar1.TabStop = false;
			this.contextMenuBar1.Text = "contextMenuBar1";
			// 
			// CtxMnuNavigate
			// 
			this.CtxMnuNavigate.AutoExpandOnClick = true;
			this.CtxMnuNavigate.Name = "CtxMnuNavigate";
			this.CtxMnuNavigate.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem2,
            this.MnuEdit,
            this.MnuDelete,
            this.CtxReport});
			this.CtxMnuNavigate.Text = "CtxMnuFolder";
			// 
			// buttonItem2
			// 
			this.buttonItem2.Name = "buttonItem2";
			this.buttonItem2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.MnuNewFolder,
            this.MnuNewProcess});
			this.buttonItem2.Text = "New";
			// 
			// MnuNewFolder
			// 
			this.MnuNewFolder.Image = global::PMTool.Properties.Resources.folder16;
			this.MnuNewFolder.Name = "MnuNewFolder";
			this.MnuNewFolder.Text = "Folder...";
			this.MnuNewFolder.Click += new System.EventHandler(this.MnuNewFolder_Click);
			// 
			// MnuNewProcess
			// 
			this.MnuNewProcess.Image = global::PMTool.Properties.Resources.process16;
			this.MnuNewProcess.Name = "MnuNewProcess";
			this.MnuNewProcess.Text = "Process...";
			this.MnuNewProcess.Click += new System.EventHandler(this.MnuNewProcess_Click);
			// 
			// MnuEdit
			// 
			this.MnuEdit.Name = "MnuEdit";
			this.MnuEdit.Text = "Edit...";
			this.MnuEdit.Click += new System.EventHandler(this.MnuEdit_Click);
			// 
			// MnuDelete
			// 
			this.MnuDelete.Name = "MnuDelete";
			this.MnuDelete.Text = "Delete...";
			this.MnuDelete.Click += new System.EventHandler(this.MnuDelete_Click);
			// 
			// CtxReport
			// 
			this.CtxReport.Name = "CtxReport";
			this.CtxReport.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.CtxReportXml,
            this.CtxReportHtml,
            this.CtxReportPdf});
			this.CtxReport.Text = "Report";
			this.CtxReport.Visible = false;
			// 
			// CtxReportXml
			// 
			this.CtxReportXml.Name = "CtxReportXml";
			this.CtxReportXml.Text = "Xml...";
			this.CtxReportXml.Click += new System.EventHandler(this.CtxReportXml_Click);
			// 
			// CtxReportHtml
			// 
			this.CtxReportHtml.Name = "CtxReportHtml";
			this.CtxReportHtml.Text = "Html...";
			this.CtxReportHtml.Click += new System.EventHandler(this.CtxReportHtml_Click);
			// 
			// CtxReportPdf
			// 
			this.CtxReportPdf.Name = "CtxReportPdf";
			this.CtxReportPdf.Text = "Pdf...";
			this.CtxReportPdf.Click += new System.EventHandler(this.CtxReportPdf_Click);
			// 
			// FolderControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.contextMenuBar1);
			this.Controls.Add(this.advTreeNavigate);
			this.Margin = new System.Windows.Forms.Padding(4);
			this.Name = "FolderControl";
			this.Size = new System.Drawing.Size(256, 287);
			((System.ComponentModel.ISupportInitialize)(this.advTreeNavigate)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
