/*
 * Lets the user create several work items linked to the current work item, either by opening a
 * CreateWI dialog for each one (template mode) or by saving one item per name typed into
 * txtWINames (manual mode). Load fills the type and link combo boxes from the work item's store
 * and resets the inputs. A click on the create button first runs ValidateDataEntry, which writes
 * any problems to lblError, then creates the items and finally calls ClearFields. The button is
 * enabled only while the current work item has a non-zero Id.
 */
using System;
using System.Windows.Forms;
using Microsoft.TeamFoundation.WorkItemTracking.Client;


namespace MultiTaskControl.MultiChildWorkItem
{
    /// <summary>
    /// Control to create several WorkItems linked to the current WorkItem
    /// </summary>
    public partial class MultiChildWorkItem : MultiChildTaskBase
    {


        public MultiChildWorkItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A work item whose Id is 0 has not been saved yet, so the button stays disabled until it
        /// has an Id that new links can point at.
        /// </summary>
        protected override void OnFieldChanged(object sender, WorkItemEventArgs e)
        {
            if (this._workItem != null && this._workItem.Id != 0)
            {
                this.btnCreateSubTask.Enabled = true;
            }
            else
            {
                if (this._workItem.Id == 0)
                {
                    this.btnCreateSubTask.Enabled = false;
                }
            }
        }

        /// <summary>
        /// To create the linked WorkItems
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCreateSubTask_Click(object sender, EventArgs e)
        {
            // ClearFields runs after every click that passes validation, even when no item was
            // created because the work item has no Id.
            if (ValidateDataEntry())
            {
                if (this._workItem != null && this._workItem.Id != 0)
                {

                    if (rdTemplateWI.Checked)
                    {
                        // Validation has already checked that the count parses, and txtWICount
                        // accepts only one character, so at most nine dialogs are opened.
                        for (int i = 1; i <= int.Parse(this.txtWICount.Text); i++)
                        {
                            var wiType = this._workItem.Project.WorkItemTypes[this.cmbWIType.SelectedItem.ToString()];
                            // Each dialog gets a new unsaved item of the chosen type, the parent
                            // work item and the selected link type's reference name. ShowDialog
                            // blocks, so the dialogs appear one after another, and each is
                            // disposed once it closes.
                            CreateWI wiDialog = new CreateWI();
                            (wiDialog.Controls["workItemFormControl1"] as Microsoft.TeamFoundation.WorkItemTracking.Controls.WorkItemFormControl).Item = wiType.NewWorkItem();
                            wiDialog.LinkedWI = this._workItem;
                            wiDialog.LinkType = this.cmbLinkType.SelectedItem.ToString();
                            wiDialog.ShowDialog();
                            wiDialog.Dispose();
                        }
                    }
                    else if (rdManualWI.Checked)
                    {
                        // Blank lines and Windows line breaks are dropped, so "A\r\nB" gives "A", "B".
                        string[] workItems = txtWINames.Text.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                        // Both bounds are needed because the count and the names come from
                        // separate boxes; validation requires them to match, so count 3 with names
                        // "A", "B", "C" gives three items.
                        for (int i = 0; i < int.Parse(this.txtWICount.Text) && i < workItems.Length; i++)
                        {
                            if (string.IsNullOrEmpty(workItems[i]))
                                continue;
                            var wiType = this._workItem.Project.WorkItemTypes[this.cmbWIType.SelectedItem.ToString()];
                            // The combo box holds a reference name, which selects the link type.
                            // Its reverse end is added to the new item, so from the current item
                            // the link reads as the forward end; for a hierarchy link, the new
                            // item gets a Parent link and becomes a child.
                            var lnkType = this._workItem.Store.WorkItemLinkTypes.LinkTypeEnds[this._workItem.Store.WorkItemLinkTypes[this.cmbLinkType.SelectedItem.ToString()].ReverseEnd.Name];
                            var wi = new WorkItem(wiType);
                            wi.Title = workItems[i];
                            wi.State = "Active";
                            wi.Links.Add(new Microsoft.TeamFoundation.WorkItemTracking.Client.RelatedLink(lnkType, this._workItem.Id));
                            wi.Save();

                        }
                    }
                }
                ClearFields();
            }
        }

        /// <summary>
        /// To get WorkItem types from the current project
        /// </summary>
        /// <param name="workItem"></param>
        private void FillWorkItemType(WorkItem workItem)
        {
            this.cmbWIType.Items.Clear();
            // The item list is filled with type names, which the click handler later uses as keys
            // into the project's WorkItemTypes.
            foreach (WorkItemType t in workItem.Store.Projects[workItem.Project.Name].WorkItemTypes)
            {
                this.cmbWIType.Items.Add(t.Name);
            }
        }

        /// <summary>
        /// To Get Link Types from store
        /// </summary>
        /// <param name="workItem"></param>
        private void FillWorkItemLinks(WorkItem workItem)
        {
            this.cmbLinkType.Items.Clear();
            foreach (WorkItemLinkType t in workItem.Store.WorkItemLinkTypes)
            {
                // Reference names are stored so that the click handler can index WorkItemLinkTypes
                // with the selected text.
                this.cmbLinkType.Items.Add(t.ReferenceName);
            }
        }

        /// <summary>
        /// To Load controls for the current Work Item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultiChildWorkItem_Load(object sender, EventArgs e)
        {
            if (this._workItem != null && this._workItem.Id != 0)
            {
                this.btnCreateSubTask.Enabled = true;
            }
            else
            {
                if (this._workItem == null || this._workItem.Id == 0)
                {
                    this.btnCreateSubTask.Enabled = false;
                }
            }
            // Resetting before filling leaves both combo boxes with nothing selected, so the user
            // must choose a type and a link.
            ClearFields();
            if (this._workItem != null)
            {
                FillWorkItemType(_workItem);
                FillWorkItemLinks(_workItem);
            }
        }

        private void rdTemplateWI_CheckedChanged(object sender, EventArgs e)
        {
            // Names are typed only in manual mode; these two handlers together keep txtWINames
            // enabled only while rdManualWI is checked.
            if (rdTemplateWI.Checked)
            {
                txtWINames.Enabled = false;
            }
            else
            {
                txtWINames.Enabled = true;
            }

        }

        private void rdManualWI_CheckedChanged(object sender, EventArgs e)
        {
            if (rdManualWI.Checked)
            {
                txtWINames.Enabled = true;
            }
            else
            {
                txtWINames.Enabled = false;
            }
        }

        /// <summary>
        /// Validate the controls that are entered
        /// </summary>
        private bool ValidateDataEntry()
        {
            // Every check runs and adds its own message, so lblError lists all the problems at
            // once rather than only the first.
            bool result = true;
            string message = string.Empty;
            Int32 num = 0;
            if (Int32.TryParse(this.txtWICount.Text.Trim(), out num))
            {
                num = int.Parse(this.txtWICount.Text);
            }
            else
            {
                message += "Work Item count is not a valid number \n\r";
                result = false;
            }
            if (!(this.cmbLinkType.SelectedIndex >= 0))
            {
                message += "Link Type is not selected \n\r";
                result = false;
            }
            if (!(this.cmbWIType.SelectedIndex >= 0))
            {
                message += "WorkItem Type is not selected \n\r";
                result = false;
            }
            if (this.rdManualWI.Checked)
            {
                string[] workItems = txtWINames.Text.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                // If the count did not parse, num stays 0 and any names entered fail this check;
                // for example, count 2 with three non-empty lines fails.
                if (num != workItems.Length)
                {
                    message += "Number of WorkItems requested and Number of Names entered do not match!!\n\r";
                    result = false;
                }
            }

            lblError.Text = message;
            return result;
        }

        /// <summary>
        /// To clear all controls
        /// </summary>
        private void ClearFields()
        {
            // Checking manual first and then template makes sure rdTemplateWI's CheckedChanged
            // handler runs even when template mode was already selected, so txtWINames always ends
            // up disabled.
            this.rdManualWI.Checked = true;
            this.cmbLinkType.SelectedIndex = -1;
            this.cmbWIType.SelectedIndex = -1;
            this.txtWICount.Text = string.Empty;
            this.txtWINames.Text = string.Empty;
            this.rdTemplateWI.Checked = true;
            lblError.Text = string.Empty;
        }
    }
}
