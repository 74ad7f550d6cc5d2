namespace MultiTaskControl.MultiChildWorkItem
{
    partial class MultiChildWorkItem
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCreateSubTask = new System.Windows.Forms.Button();
            this.txtWICount = new System.Windows.Forms.TextBox();
            this.lblNo = new System.Windows.Forms.Label();
            this.workItemFormControl1 = new Microsoft.TeamFoundation.WorkItemTracking.Controls.WorkItemFormControl();
            this.lblLinkType = new System.Windows.Forms.Label();
            this.cmbLinkType = new System.Windows.Forms.ComboBox();
            this.lblWorkItem = new System.Windows.Forms.Label();
            this.cmbWIType = new System.Windows.Forms.ComboBox();
            this.rdTemplateWI = new System.Windows.Forms.RadioButton();
            this.rdManualWI = new System.Windows.Forms.RadioButton();
            this.pnlWITemplate = new System.Windows.Forms.Panel();
            this.txtWINames = new System.Windows.Forms.TextBox();
            this.lblError = new System.Windows.Forms.Label();
            this.pnlWITemplate.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCreateSubTask
            // 
            this.btnCreateSubTask.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCreateSubTask.Location = new System.Drawing.Point(378, 300);
            this.btnCreateSubTask.Name = "btnCreateSubTask";
            this.btnCreateSubTask.Size = new System.Drawing.Size(255, 31);
            this.btnCreateSubTask.TabIndex = 5;
            this.btnCreateSubTask.Text = "Create WorkItem";
            this.btnCreateSubTask.UseVisualStyleBackColor = true;
            this.btnCreateSubTask.Click += new System.EventHandler(this.btnCreateSubTask_Click);
            // 
            // txtWICount
            // 
            this.txtWICount.Location = new System.Drawing.Point(379, 66);
            this.txtWICount.MaxLength = 1;
            this.txtWICount.Name = "txtWICount";
            this.txtWICount.Size = new System.Drawing.Size(254, 20);
            this.txtWICount.TabIndex = 1;
            // 
            // lblNo
            // 
            this.lblNo.AutoSize = true;
            this.lblNo.Location = new System.Drawing.Point(269, 69);
            this.lblNo.Name = "lblNo";
            this.lblNo.Size = new System.Drawing.Size(100, 13);
            this.lblNo.TabIndex = 1;
            this.lblNo.Text = "No of Linked Tasks";
            // 
            // workItemFormControl1
            // 
            this.workItemFormControl1.FormDefinition = null;
            this.workItemFormControl1.Item = null;
            this.workItemFormControl1.LayoutTargetName = "";
            this.workItemFormControl1.Location = new System.Drawing.Point(-92, 411);
            this.workItemFormControl1.Name = "workItemFormControl1";
            this.workItemFormControl1.ReadOnly = false;
            this.workItemFormControl1.ServiceProvider = null;
            this.workItemFormControl1.Size = new System.Drawing.Size(874, 60);
            this.workItemFormControl1.StatusHandler = null;
            this.workItemFormControl1.TabIndex = 4;
            this.workItemFormControl1.UserActionRequiredBackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            this.workItemFormControl1.UserActionRequiredForeColor = System.Drawing.Color.Black;
            this.workItemFormControl1.Visible = false;
            // 
            // lblLinkType
            // 
            this.lblLinkType.AutoSize = true;
            this.lblLinkType.Location = new System.Drawing.Point(269, 256);
            this.lblLinkType.Name = "lblLinkType";
            this.lblLinkType.Size = new System.Drawing.Size(54, 13);
            this.lblLinkType.TabIndex = 3;
            this.lblLinkType.Text = "Link Type";
            // 
            // cmbLinkType
            // 
            this.cmbLinkType.FormattingEnabled = true;
            this.cmbLinkType.Location = new System.Drawing.Point(378, 252);
            this.cmbLinkType.Name = "cmbLinkType";
            this.cmbLinkType.Size = new System.Drawing.Size(255, 21);
            this.cmbLinkType.TabIndex = 3;
            // 
            // lblWorkItem
            // 
            this.lblWorkItem.AutoSize = true;
            this.lblWorkItem.Location = new System.Drawing.Point(269, 281);
            this.lblWorkItem.Name = "lblWorkItem";
            this.lblWorkItem.Size = new System.Drawing.Size(80, 13);
            this.lblWorkItem.TabIndex = 4;
            this.lblWorkItem.Text = "WorkItem Type";
            // 
            // cmbWIType
            // 
            this.cmbWIType.FormattingEnabled = true;
            this.cmbWIType.Location = new System.Drawing.Point(378, 276);
            this.cmbWIType.Name = "cmbWIType";
            this.cmbWIType.Size = new System.Drawing.Size(255, 21);
            this.cmbWIType.TabIndex = 4;
            // 
            // rdTemplateWI
            // 
            this.rdTemplateWI.AutoSize = true;
            this.rdTemplateWI.Checked = true;
            this.rdTemplateWI.Location = new System.Drawing.Point(16, 6);
            this.rdTemplateWI.Name = "rdTemplateWI";
            this.rdTemplateWI.Size = new System.Drawing.Size(140, 17);
            this.rdTemplateWI.TabIndex = 10;
            this.rdTemplateWI.TabStop = true;
            this.rdTemplateWI.Text = "Use WorkItem Template";
            this.rdTemplateWI.UseVisualStyleBackColor = true;
            this.rdTemplateWI.CheckedChanged += new System.EventHandler(this.rdTemplateWI_CheckedChanged);
            // 
            // rdManualWI
            // 
            this.rdManualWI.AutoSize = true;
            this.rdManualWI.Location = new System.Drawing.Point(16, 36);
            this.rdManualWI.Name = "rdManualWI";
            this.rdManualWI.Size = new System.Drawing.Size(150, 17);
            this.rdManualWI.TabIndex = 11;
            this.rdManualWI.Text = "Define WorkItem Manually";
            this.rdManualWI.UseVisualStyleBackColor = true;
            this.rdManualWI.CheckedChanged += new System.EventHandler(this.rdManualWI_CheckedChanged);
            // 
            // pnlWITemplate
            // 
            this.pnlWITemplate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlWITemplate.Controls.Add(this.rdTemplateWI);
            this.pnlWITemplate.Controls.Add(this.rdManualWI);
            this.pnlWITemplate.Controls.Add(this.workItemFormControl1);
            this.pnlWITemplate.Location = new System.Drawing.Point(271, 5);
            this.pnlWITemplate.Name = "pnlWITemplate";
            this.pnlWITemplate.Size = new System.Drawing.Size(362, 58);
            this.pnlWITemplate.TabIndex = 13;
            // 
            // txtWINames
            // 
            this.txtWINames.Location = new System.Drawing.Point(379, 89);
            this.txtWINames.Multiline = true;
            this.txtWINames.Name = "txtWINames";
            this.txtWINames.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtWINames.Size = new System.Drawing.Size(254, 160);
            this.txtWINames.TabIndex = 2;
            // 
            // lblError
            // 
            this.lblError.AutoSize = true;
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(730, 309);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(0, 13);
            this.lblError.TabIndex = 14;
            // 
            // MultiChildWorkItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.lblError);
            this.Controls.Add(this.txtWINames);
            this.Controls.Add(this.pnlWITemplate);
            this.Controls.Add(this.cmbWIType);
            this.Controls.Add(this.lblWorkItem);
            this.Controls.Add(this.cmbLinkType);
            this.Controls.Add(this.lblLinkType);
            this.Controls.Add(this.lblNo);
            this.Controls.Add(this.txtWICount);
            this.Controls.Add(this.btnCreateSubTask);
            this.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.Name = "MultiChildWorkItem";
            this.Size = new System.Drawing.Size(985, 337);
            this.Load += new System.EventHandler(this.MultiChildWorkItem_Load);
            this.pnlWITemplate.ResumeLayout(false);
            this.pnlWITemplate.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnCreateSubTask;
        private System.Windows.Forms.TextBox txtWICount;
        private System.Windows.Forms.Label lblNo;
        private Microsoft.TeamFoundation.WorkItemTracking.Controls.WorkItemFormControl workItemFormControl1;
        private System.Windows.Forms.Label lblLinkType;
        private System.Windows.Forms.ComboBox cmbLinkType;
        private System.Windows.Forms.Label lblWorkItem;
        private System.Windows.Forms.ComboBox cmbWIType;
        private System.Windows.Forms.RadioButton rdTemplateWI;
        private System.Windows.Forms.RadioButton rdManualWI;
        private System.Windows.Forms.Panel pnlWITemplate;
        private System.Windows.Forms.TextBox txtWINames;
        private System.Windows.Forms.Label lblError;
    }
}
