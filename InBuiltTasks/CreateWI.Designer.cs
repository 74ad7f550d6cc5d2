namespace MultiTaskControl.InBuiltTasks
{
    partial class CreateWI
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.workItemFormControl1 = new Microsoft.TeamFoundation.WorkItemTracking.Controls.WorkItemFormControl();
            this.btnSaveWI = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // workItemFormControl1
            // 
            this.workItemFormControl1.FormDefinition = null;
            this.workItemFormControl1.Item = null;
            this.workItemFormControl1.LayoutTargetName = "";
            this.workItemFormControl1.Location = new System.Drawing.Point(-2, 29);
            this.workItemFormControl1.Name = "workItemFormControl1";
            this.workItemFormControl1.ReadOnly = false;
            this.workItemFormControl1.ServiceProvider = null;
            this.workItemFormControl1.Size = new System.Drawing.Size(1070, 731);
            this.workItemFormControl1.StatusHandler = null;
            this.workItemFormControl1.TabIndex = 0;
            this.workItemFormControl1.UserActionRequiredBackColor = System.Drawing.Color.FromArgb(255, 255, 225);
            this.workItemFormControl1.UserActionRequiredForeColor = System.Drawing.Color.Black;
            // 
            // btnSaveWI
            // 
            this.btnSaveWI.Location = new System.Drawing.Point(8, 2);
            this.btnSaveWI.Name = "btnSaveWI";
            this.btnSaveWI.Size = new System.Drawing.Size(42, 23);
            this.btnSaveWI.TabIndex = 1;
            this.btnSaveWI.Text = "Save";
            this.btnSaveWI.UseVisualStyleBackColor = true;
            this.btnSaveWI.Click += new System.EventHandler(this.btnSaveWI_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(384, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "label1";
            // 
            // CreateWI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1065, 756);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSaveWI);
            this.Controls.Add(this.workItemFormControl1);
            this.Name = "CreateWI";
            this.Text = "WorkItem";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CreateWI_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Microsoft.TeamFoundation.WorkItemTracking.Controls.WorkItemFormControl workItemFormControl1;
        private System.Windows.Forms.Button btnSaveWI;
        private System.Windows.Forms.Label label1;
    }
}
