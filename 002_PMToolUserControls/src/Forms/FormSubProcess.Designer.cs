namespace PMTool.Forms
{
    partial class FormSubProcess
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblProcess = new System.Windows.Forms.Label();
            this.cmbProcess = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblProcess
            // 
            this.lblProcess.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblProcess.AutoSize = true;
            this.lblProcess.Name = "lblProcess";
            this.lblProcess.Text = "Process";
            // 
            // cmbProcess
            // 
            this.cmbProcess.DisplayMember = "Name";
            this.cmbProcess.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmbProcess.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProcess.Name = "cmbProcess";
            this.cmbProcess.TabIndex = 4;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Controls.Add(this.lblProcess, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.cmbProcess, 1, 3);
            // 
            // FormSubProcess
            // 
            this.Name = "FormSubProcess";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblProcess;
        private System.Windows.Forms.ComboBox cmbProcess;
    }
}
