namespace PMTool.UserControls
{
    partial class ProcessControl
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessControl));
            this.diagram1 = new MindFusion.Diagramming.Diagram();
            this.diagramView1 = new MindFusion.Diagramming.WinForms.DiagramView();
            this.flowchartLayout1 = new MindFusion.Diagramming.Layout.FlowchartLayout();
            this.CtxMnuProcess = new DevComponents.DotNetBar.ContextMenuBar();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.CtxMnuProcessNew = new DevComponents.DotNetBar.ButtonItem();
            this.CtxMnuProcessNewActivity = new DevComponents.DotNetBar.ButtonItem();
            this.CtxMnuProcessNewDecision = new DevComponents.DotNetBar.ButtonItem();
            this.CtxBtnSubProcess = new DevComponents.DotNetBar.ButtonItem();
            this.CtxNewStart = new DevComponents.DotNetBar.ButtonItem();
            this.CtxNewEnd = new DevComponents.DotNetBar.ButtonItem();
            this.CtxMnuProcessEdit = new DevComponents.DotNetBar.ButtonItem();
            this.CtxOpenSubProcess = new DevComponents.DotNetBar.ButtonItem();
            this.CtxMnuProcessDelete = new DevComponents.DotNetBar.ButtonItem();
            this.CtxConvert = new DevComponents.DotNetBar.ButtonItem();
            this.CtxConvertToActivity = new DevComponents.DotNetBar.ButtonItem();
            this.CtxConvertToDesicion = new DevComponents.DotNetBar.ButtonItem();
            this.CtxMnuConvertToProcess = new DevComponents.DotNetBar.ButtonItem();
            this.CtxExport = new DevComponents.DotNetBar.ButtonItem();
            this.CtxExportSvg = new DevComponents.DotNetBar.ButtonItem();
            this.CtxExportPdf = new DevComponents.DotNetBar.ButtonItem();
            this.CtxExportPng = new DevComponents.DotNetBar.ButtonItem();
            this.CtxExportJpg = new DevComponents.DotNetBar.ButtonItem();
            this.CtxReport = new DevComponents.DotNetBar.ButtonItem();
            this.CtxReportXml = new DevComponents.DotNetBar.ButtonItem();
            this.CtxReportHtml = new DevComponents.DotNetBar.ButtonItem();
            this.CtxReportPdf = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.CtxMnuProcess)).BeginInit();
            this.SuspendLayout();
            // 
            // diagram1
            // 
            this.diagram1.AllowSelfLoops = false;
            this.diagram1.BackBrush = new MindFusion.Drawing.SolidBrush("#FFFFFFFF");
            this.diagram1.BackgroundImageAlign = MindFusion.Drawing.ImageAlign.Stretch;
            this.diagram1.Bounds = ((System.Drawing.RectangleF)(resources.GetObject("diagram1.Bounds")));
            this.diagram1.LinkCrossings = MindFusion.Diagramming.LinkCrossings.Arcs;
            this.diagram1.LinkHeadShape = MindFusion.Diagramming.Shape.FromId("Triangle");
            this.diagram1.LinkHeadShapeSize = 3F;
            this.diagram1.LinkCreated += new System.EventHandler<MindFusion.Diagramming.LinkEventArgs>(this.diagram1_LinkCreated);
            this.diagram1.LinkModified += new System.EventHandler<MindFusion.Diagramming.LinkEventArgs>(this.diagram1_LinkModified);
            this.diagram1.LinkSelected += new System.EventHandler<MindFusion.Diagramming.LinkEventArgs>(this.diagram1_LinkSelected);
            this.diagram1.LinkTextEdited += new System.EventHandler<MindFusion.Diagramming.EditLinkTextEventArgs>(this.diagram1_LinkTextEdited);
            this.diagram1.NodeCreated += new System.EventHandler<MindFusion.Diagramming.NodeEventArgs>(this.diagram1_NodeCreated);
            this.diagram1.NodeCreating += new System.EventHandler<MindFusion.Diagramming.NodeValidationEventArgs>(this.diagram1_NodeCreating);
            this.diagram1.NodeSelected += new System.EventHandler<MindFusion.Diagramming.NodeEventArgs>(this.diagram1_NodeSelected);
            this.diagram1.NodeTextEdited += new System.EventHandler<MindFusion.Diagramming.EditNodeTextEventArgs>(this.diagram1_NodeTextEdited);
            this.diagram1.SelectionChanged += new System.EventHandler(this.diagram1_SelectionChanged);
            // 
            // diagramView1
            // 
            this.diagramView1.AllowInplaceEdit = true;
            this.CtxMnuProcess.SetContextMenuEx(this.diagramView1, this.buttonItem1);
            this.diagramView1.DelKeyAction = MindFusion.Diagramming.DelKeyAction.DeleteSelectedItems;
            this.diagramView1.Diagram = this.diagram1;
            this.diagramView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.diagramView1.InplaceEditAcceptOnEnter = true;
            this.diagramView1.Location = new System.Drawing.Point(0, 0);
            this.diagramView1.Name = "diagramView1";
            this.diagramView1.RightButtonActions = MindFusion.Diagramming.MouseButtonActions.None;
            this.diagramView1.Size = new System.Drawing.Size(468, 319);
            this.diagramView1.TabIndex = 1;
            this.diagramView1.Text = "diagramView1";
            this.diagramView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.diagramView1_MouseDown);
            // 
            // CtxMnuProcess
            // 
            this.CtxMnuProcess.AntiAlias = true;
            this.CtxMnuProcess.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.CtxMnuProcess.IsMaximized = false;
            this.CtxMnuProcess.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem1});
            this.CtxMnuProcess.Location = new System.Drawing.Point(8, 8);
            this.CtxMnuProcess.Name = "CtxMnuProcess";
            this.CtxMnuProcess.Size = new System.Drawing.Size(75, 25);
            this.CtxMnuProcess.Stretch = true;
            this.CtxMnuProcess.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.CtxMnuProcess.TabIndex = 2;
            this.CtxMnuProcess.TabStop = false;
            this.CtxMnuProcess.Text = "contextMenuBar1";
            // 
            // buttonItem1
            // 
            this.buttonItem1.AutoExpandOnClick = true;
            this.buttonItem1.Name = "buttonItem1";
            this.buttonItem1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.CtxMnuProcessNew,
            this.CtxMnuProcessEdit,
            this.CtxOpenSubProcess,
            this.CtxMnuProcessDelete,
            this.CtxConvert,
            this.CtxExport,
            this.CtxReport});
            this.buttonItem1.Text = "buttonItem1";
            // 
            // CtxMnuProcessNew
            // 
            this.CtxMnuProcessNew.Name = "CtxMnuProcessNew";
            this.CtxMnuProcessNew.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.CtxMnuProcessNewActivity,
            this.CtxMnuProcessNewDecision,
            this.CtxBtnSubProcess,
            this.CtxNewStart,
            this.CtxNewEnd});
            this.CtxMnuProcessNew.Text = "New...";
            // 
            // CtxMnuProcessNewActivity
            // 
            this.CtxMnuProcessNewActivity.Name = "CtxMnuProcessNewActivity";
            this.CtxMnuProcessNewActivity.Text = "Activity...";
            this.CtxMnuProcessNewActivity.Click += new System.EventHandler(this.CtxMnuProcessNewActivity_Click);
            // 
            // CtxMnuProcessNewDecision
            // 
            this.CtxMnuProcessNewDecision.Name = "CtxMnuProcessNewDecision";
            this.CtxMnuProcessNewDecision.Text = "Decision...";
            this.CtxMnuProcessNewDecision.Click += new System.EventHandler(this.CtxMnuProcessNewDecision_Click);
            // 
            // CtxBtnSubProcess
            // 
            this.CtxBtnSubProcess.Image = global::PMTool.Properties.Resources.process16;
            this.CtxBtnSubProcess.Name = "CtxBtnSubProcess";
            this.CtxBtnSubProcess.Text = "Sub Process..";
            this.CtxBtnSubProcess.Click += new System.EventHandler(this.CtxBtnSubProcess_Click);
            // 
            // CtxNewStart
            // 
            this.CtxNewStart.BeginGroup = true;
            this.CtxNewStart.Name = "CtxNewStart";
            this.CtxNewStart.Text = "Start";
            this.CtxNewStart.Click += new System.EventHandler(this.CtxNewStart_Click);
            // 
            // CtxNewEnd
            // 
            this.CtxNewEnd.Name = "CtxNewEnd";
            this.CtxNewEnd.Text = "End";
            this.CtxNewEnd.Click += new System.EventHandler(this.CtxNewEnd_Click);
            // 
            // CtxMnuProcessEdit
            // 
            this.CtxMnuProcessEdit.BeginGroup = true;
            this.CtxMnuProcessEdit.Name = "CtxMnuProcessEdit";
            this.CtxMnuProcessEdit.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlE);
            this.CtxMnuProcessEdit.Text = "Edit...";
            this.CtxMnuProcessEdit.Click += new System.EventHandler(this.CtxMnuProcessEdit_Click);
            // 
            // CtxOpenSubProcess
            // 
            this.CtxOpenSubProcess.Name = "CtxOpenSubProcess";
            this.CtxOpenSubProcess.Text = "Open Sub Process";
            this.CtxOpenSubProcess.Click += new System.EventHandler(this.CtxOpenSubProcess_Click);
            // 
            // CtxMnuProcessDelete
            // 
            this.CtxMnuProcessDelete.BeginGroup = true;
            this.CtxMnuProcessDelete.Name = "CtxMnuProcessDelete";
            this.CtxMnuProcessDelete.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
            this.CtxMnuProcessDelete.Text = "Delete";
            this.CtxMnuProcessDelete.Click += new System.EventHandler(this.CtxMnuProcessDelete_Click);
            // 
            // CtxConvert
            // 
            this.CtxConvert.Name = "CtxConvert";
            this.CtxConvert.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.CtxConvertToActivity,
            this.CtxConvertToDesicion,
            this.CtxMnuConvertToProcess});
            this.CtxConvert.Text = "Convert";
            // 
            // CtxConvertToActivity
            // 
            this.CtxConvertToActivity.Name = "CtxConvertToActivity";
            this.CtxConvertToActivity.Text = "Convert To Activity";
            this.CtxConvertToActivity.Click += new System.EventHandler(this.CtxConvertToActivity_Click);
            // 
            // CtxConvertToDesicion
            // 
            this.CtxConvertToDesicion.Name = "CtxConvertToDesicion";
            this.CtxConvertToDesicion.Text = "Convert To Decision";
            this.CtxConvertToDesicion.Click += new System.EventHandler(this.CtxConvertToDesicion_Click);
            // 
            // CtxMnuConvertToProcess
            // 
            this.CtxMnuConvertToProcess.Name = "CtxMnuConvertToProcess";
            this.CtxMnuConvertToProcess.Text = "Convert To Process";
            this.CtxMnuConvertToProcess.Visible = false;
            // 
            // CtxExport
            // 
            this.CtxExport.Name = "CtxExport";
            this.CtxExport.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.CtxExportSvg,
            this.CtxExportPdf,
            this.CtxExportPng,
            this.CtxExportJpg});
            this.CtxExport.Text = "Export";
            // 
            // CtxExportSvg
            // 
            this.CtxExportSvg.Name = "CtxExportSvg";
            this.CtxExportSvg.Text = "Svg...";
            this.CtxExportSvg.Click += new System.EventHandler(this.CtxExportSvg_Click);
            // 
            // CtxExportPdf
            // 
            this.CtxExportPdf.Name = "CtxExportPdf";
            this.CtxExportPdf.Text = "Pdf...";
            this.CtxExportPdf.Click += new System.EventHandler(this.CtxExportPdf_Click);
            // 
            // CtxExportPng
            // 
            this.CtxExportPng.Name = "CtxExportPng";
            this.CtxExportPng.Text = "Png...";
            this.CtxExportPng.Click += new System.EventHandler(this.CtxExportPng_Click);
            // 
            // CtxExportJpg
            // 
            this.CtxExportJpg.Name = "CtxExportJpg";
            this.CtxExportJpg.Text = "Jpg...";
            this.CtxExportJpg.Click += new System.EventHandler(this.CtxExportJpg_Click);
            // 
            // CtxReport
            // 
            this.CtxReport.Name = "CtxReport";
            this.CtxReport.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.CtxReportXml,
            this.CtxReportHtml,
            this.CtxReportPdf});
            this.CtxReport.Text = "Report";
            // 
            // CtxReportXml
            // 
            this.CtxReportXml.Name = "CtxReportXml";
            this.CtxReportXml.Text = "&Xml...";
            this.CtxReportXml.Click += new System.EventHandler(this.CtxReportXml_Click);
            // 
            // CtxReportHtml
            // 
            this.CtxReportHtml.Name = "CtxReportHtml";
            this.CtxReportHtml.Text = "&Html...";
            this.CtxReportHtml.Click += new System.EventHandler(this.CtxReportHtml_Click);
            // 
            // CtxReportPdf
            // 
            this.CtxReportPdf.Name = "CtxReportPdf";
            this.CtxReportPdf.Text = "&Pdf...";
            this.CtxReportPdf.Click += new System.EventHandler(this.CtxReportPdf_Click);
            // 
            // ProcessControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.CtxMnuProcess);
            this.Controls.Add(this.diagramView1);
            this.Name = "ProcessControl";
            this.Size = new System.Drawing.Size(468, 319);
            ((System.ComponentModel.ISupportInitialize)(this.CtxMnuProcess)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private MindFusion.Diagramming.WinForms.DiagramView diagramView1;
        private MindFusion.Diagramming.Diagram diagram1;
        private MindFusion.Diagramming.Layout.FlowchartLayout flowchartLayout1;
        private DevComponents.DotNetBar.ContextMenuBar CtxMnuProcess;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.ButtonItem CtxMnuProcessNew;
        private DevComponents.DotNetBar.ButtonItem CtxMnuProcessEdit;
        private DevComponents.DotNetBar.ButtonItem CtxMnuProcessDelete;
        private DevComponents.DotNetBar.ButtonItem CtxMnuProcessNewActivity;
        private DevComponents.DotNetBar.ButtonItem CtxMnuProcessNewDecision;
        private DevComponents.DotNetBar.ButtonItem CtxMnuConvertToProcess;
        private DevComponents.DotNetBar.ButtonItem CtxOpenSubProcess;
        private DevComponents.DotNetBar.ButtonItem CtxBtnSubProcess;
        private DevComponents.DotNetBar.ButtonItem CtxNewStart;
        private DevComponents.DotNetBar.ButtonItem CtxNewEnd;
        private DevComponents.DotNetBar.ButtonItem CtxConvert;
        private DevComponents.DotNetBar.ButtonItem CtxConvertToActivity;
        private DevComponents.DotNetBar.ButtonItem CtxConvertToDesicion;
        private DevComponents.DotNetBar.ButtonItem CtxExport;
        private DevComponents.DotNetBar.ButtonItem CtxExportSvg;
        private DevComponents.DotNetBar.ButtonItem CtxExportPdf;
        private DevComponents.DotNetBar.ButtonItem CtxExportPng;
        private DevComponents.DotNetBar.ButtonItem CtxExportJpg;
        private DevComponents.DotNetBar.ButtonItem CtxReport;
        private DevComponents.DotNetBar.ButtonItem CtxReportXml;
        private DevComponents.DotNetBar.ButtonItem CtxReportHtml;
        private DevComponents.DotNetBar.ButtonItem CtxReportPdf;


    }
}
