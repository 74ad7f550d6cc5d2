/*
 * Edits one new work item in a modal dialog and saves it with a link back to a parent work item.
 * The caller fills the form control's Item, then sets LinkedWI and LinkType before showing the
 * dialog. SaveWorkItem, reached from the save button or from a Yes at the close prompt, adds a
 * related link through the reverse end of the named link type and saves the item. The closing
 * handler uses SaveWorkItem's result to decide whether the form may close, and the button and
 * closing handlers swallow any exception.
 */
using System;
using System.Windows.Forms;

namespace MultiTaskControl.MultiChildWorkItem
{
    public class CreateWI : System.Windows.Forms.Form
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
            this.workItemFormControl1 = new Microsoft.TeamFoundation.WorkItemTracking.Controls.WorkItemFormControl();
            this.btnSaveWI = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // workItemFormControl1
            // 
            this.workItemFormControl1.BackColor = System.Drawing.SystemColors.ControlLight;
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
            this.btnSaveWI.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSaveWI.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSaveWI.Location = new System.Drawing.Point(8, 2);
            this.btnSaveWI.Name = "btnSaveWI";
            this.btnSaveWI.Size = new System.Drawing.Size(97, 23);
            this.btnSaveWI.TabIndex = 1;
            this.btnSaveWI.Text = "Save WorkItem";
            this.btnSaveWI.UseVisualStyleBackColor = true;
            this.btnSaveWI.Click += new System.EventHandler(this.btnSaveWI_Click);
            // 
            // CreateWI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.ClientSize = new System.Drawing.Size(1065, 756);
            this.Controls.Add(this.btnSaveWI);
            this.Controls.Add(this.workItemFormControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateWI";
            this.Text = "WorkItem";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CreateWI_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private Microsoft.TeamFoundation.WorkItemTracking.Controls.WorkItemFormControl workItemFormControl1;
        private System.Windows.Forms.Button btnSaveWI;
        /// <summary>
        /// This is the parent that the new item links to, not the item being edited, which lives in
        /// workItemFormControl1.Item.
        /// </summary>
        private Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItem _workItem;
        /// <summary>
        /// Holds a link type reference name, used as the key into the store's WorkItemLinkTypes.
        /// </summary>
        private string _LinkType;






        /// <summary>
        /// InitializeComponent leaves workItemFormControl1.Item null, so the caller must set it
        /// before any handler below reads it.
        /// </summary>
        public CreateWI()
        {
            InitializeComponent();
        }




        /// <summary>
        /// Gets or sets the WorkItem the new WorkItem is linked to
        /// </summary>
        public Microsoft.TeamFoundation.WorkItemTracking.Client.WorkItem LinkedWI
        {
            set
            {
                _workItem = value;
            }
            get
            {
                return _workItem;
            }
        }

        /// <summary>
        /// Gets or sets the link type
        /// </summary>
        public string LinkType
        {
            set
            {
                _LinkType = value;
            }
            get
            {
                return _LinkType;
            }
        }

    

        /// <summary>
        /// To save the WorkItem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSaveWI_Click(object sender, EventArgs e)
        {
            // Any exception here, such as a null Item, is swallowed, so the click does nothing
            // visible.
            try
            {
                // A clean, valid item skips the save. The returned bool is ignored here because
                // SaveWorkItem shows its own error.
                if (workItemFormControl1.Item.IsDirty || !workItemFormControl1.Item.IsValid())
                {
                    SaveWorkItem();
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// To Prompt the user to save the workitem
        /// if changes are made
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CreateWI_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If this throws, e.Cancel keeps its current value, so the form usually still closes.
            try
            {
                // Closing an unchanged item closes without a prompt.
                if (workItemFormControl1.Item.IsDirty)
                {
                    switch (MessageBox.Show("Changes are made to the WorkItem \n\r Would you like to save changes", "Caution"
                        , MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation))
                    {
                        case DialogResult.Yes:

                            // A failed save cancels the close, so the edits stay on screen next to
                            // the error box.
                            e.Cancel = !SaveWorkItem();
                            break;
                        case DialogResult.No:
                            if (workItemFormControl1.Item.IsDirty || !workItemFormControl1.Item.IsValid())
                            {
                                // Reset discards the edits before the form closes.
                                workItemFormControl1.Item.Reset();
                            }
                            break;
                        case DialogResult.Cancel:
                            // Cancel keeps the dialog open with its edits.
                            e.Cancel = true;
                            break;
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// To Save a workitem
        /// </summary>
        /// <returns></returns>
        private bool SaveWorkItem()
        {
            // An unknown or null LinkType makes the lookup below throw, and that lands in this
            // catch.
            try
            {
                //Creating a LinkType End for the link
                var linkType = _workItem.Store.WorkItemLinkTypes.LinkTypeEnds[_workItem.Store.WorkItemLinkTypes[this.LinkType].ReverseEnd.Name];

                //Adding the link to the current work Item, once, though an earlier save failed
                if (workItemFormControl1.Item.Links.Count == 0)
                    workItemFormControl1.Item.Links.Add(new Microsoft.TeamFoundation.WorkItemTracking.Client.RelatedLink(linkType, _workItem.Id));

                //Saving the work item
                workItemFormControl1.Item.Save();
                // True tells the closing handler that the form may close.
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Caution", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
        }


    }
}
