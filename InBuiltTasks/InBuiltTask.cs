/*
 * A user control that creates several child work items linked to the inherited _workItem. On load
 * it fills the type and link combo boxes from the parent's store. The create button is enabled
 * only while the parent has a nonzero Id. After ValidateDataEntry passes, template mode opens one
 * CreateWI dialog per requested item, and manual mode saves one Active item per entered title;
 * ClearFields then resets the inputs.
 */
using System;
using System.Windows.Forms;
using Microsoft.TeamFoundation.WorkItemTracking.Controls;
using Microsoft.TeamFoundation.WorkItemTracking.Client;


namespace MultiTaskControl.InBuiltTasks
{
    public partial class InBuiltTask : MultiChildTaskBase
    {
        #region Constructors

        public InBuiltTask()
        {
            InitializeComponent();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Overriden methods

        /// <summary>
        /// Runs on every field change, so the button's enabled state follows the parent's Id as it
        /// changes.
        /// </summary>
        protected override void OnFieldChanged(object sender, WorkItemEventArgs e)
        {
            if (_workItem != null && _workItem.Id != 0)
            {
                btnCreateSubTask.Enabled = true;
            }
            else if (_workItem.Id == 0)
            {
                btnCreateSubTask.Enabled = false;
            }
        }

        #endregion

        #region Control events


        private void btnCreateSubTask_Click(object sender, EventArgs e)
        {
            if (ValidateDataEntry() == true)
            {
                if (_workItem != null && _workItem.Id != 0)
                {
                    if (rdTemplateWI.Checked == true)
                    {
                        // ValidateDataEntry has already checked the count, so parsing cannot fail
                        // here; for example, "3" opens three dialogs in turn.
                        for (int WINumber = 1; WINumber <= int.Parse(txtWICount.Text); ++WINumber)
                        {
                            WorkItemType wit = _workItem.Project.WorkItemTypes[cmbWIType.SelectedItem.ToString()];
                            CreateWI wiDialog = new CreateWI();

                            // The control is found by its designer Name, which works because it is
                            // a direct child of the form.
                            WorkItemFormControl fc = (WorkItemFormControl)wiDialog.Controls["workItemFormControl1"];
                            fc.Item = wit.NewWorkItem();
                            wiDialog.LinkedWI = _workItem;
                            wiDialog.LinkType = cmbLinkType.SelectedItem.ToString();
                            // The dialog is modal, so the next one opens only after the user
                            // closes this one.
                            wiDialog.ShowDialog();
                            // A form shown with ShowDialog is not disposed when it closes, so it
                            // is disposed here.
                            wiDialog.Dispose();

                        }
                    }
                    else if ( rdManualWI.Checked == true)
                    {
                        // Splitting on both characters and removing empty entries turns "A\r\nB"
                        // into two titles, the same count that ValidateDataEntry compared.
                        string[] WINames = txtWINames.Text.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                        WorkItemHelper objWIHelper = new WorkItemHelper();
                        // Passed by reference, so the loop links to whatever item the helper
                        // leaves in _workItem.
                        objWIHelper.CreateWorkItem(ref _workItem);
                        for (int WINumber = 0; WINumber < int.Parse(txtWICount.Text); ++WINumber)
                        {
                            //Get the selected WorkItem Type to create the WorkItem. Get the specified Link type end to add the work item link
                            WorkItemType wit = _workItem.Project.WorkItemTypes[cmbWIType.SelectedItem.ToString()];
                            // The reverse end goes on the child, so from the parent the link reads
                            // as the chosen type.
                            WorkItemLinkTypeEnd WILType = _workItem.Store.WorkItemLinkTypes.LinkTypeEnds[_workItem.Store.WorkItemLinkTypes[cmbLinkType.SelectedItem.ToString()].ReverseEnd.Name];
                            //Create a new WI and set its attributes
                            WorkItem objWI = new WorkItem(wit);
                            objWI.Title = WINames[WINumber];
                            objWI.State = "Active";
                            // Each child is saved on its own. A Save that throws ends the loop and
                            // skips ClearFields, but children saved before it stay saved.
                            objWI.Links.Add(new RelatedLink(WILType, _workItem.Id));
                            objWI.Save();
                        }
                    }
                }
                // Runs even when the parent has no Id, so the inputs are reset whenever validation
                // passed.
                ClearFields();
            }
        }

        private void FillWorkItemType(WorkItem workItem)
        {
            cmbWIType.Items.Clear();
            // Types come from the parent's project, and their names are later used as keys into
            // Project.WorkItemTypes.
            foreach (WorkItemType wt in workItem.Store.Projects[workItem.Project.Name].WorkItemTypes)
            {
                cmbWIType.Items.Add(wt.Name);
            }
        }

        private void FillWorkItemLinks(WorkItem workItem)
        {
            cmbLinkType.Items.Clear();
            foreach (WorkItemLinkType wl in workItem.Store.WorkItemLinkTypes)
            {
                // Reference names are listed because the create code looks link types up by this
                // same string.
                cmbLinkType.Items.Add(wl.ReferenceName);
            }
        }
        /// <summary>
        /// The On-Load Event
        /// </summary>
        private void InBuiltTask_Load(object sender, EventArgs e)
        {
            if (_workItem != null && _workItem.Id != 0)
            {
                btnCreateSubTask.Enabled = true;
            }
            else if (_workItem == null || _workItem.Id == 0)
            {
                btnCreateSubTask.Enabled = false;
            }
            // Resets the selections before filling the lists; with a null _workItem the lists stay
            // empty, so validation later fails.
            ClearFields();
            if (_workItem != null)
            {
                FillWorkItemType(_workItem);
                FillWorkItemLinks(_workItem);
            }
        }

        /// <summary>
        /// Only manual mode uses typed titles, so the names box is enabled only while that mode is
        /// selected.
        /// </summary>
        private void rdTemplateWI_CheckedChanged(object sender, EventArgs e)
        {
            if (rdTemplateWI.Checked == true)
                txtWINames.Enabled = false;
            else
                txtWINames.Enabled = true;
        }

        private void rdManualWI_CheckedChanged(object sender, EventArgs e)
        {
            if (rdManualWI.Checked == true)
                txtWINames.Enabled = true;
            else
                txtWINames.Enabled = false;
        }
        #endregion

        private bool ValidateDataEntry()
        {
            bool ValidEntry = true;
            string ErrorMessage = string.Empty;
            int parsedValue;
            int numOfWI = 0;
            // With the designer's MaxLength of 1, a typed count is one character, so valid counts
            // run from 0 to 9.
            if (int.TryParse(txtWICount.Text.Trim(), out parsedValue))
            {
                numOfWI = int.Parse(txtWICount.Text);
            }
            else
            {
                ErrorMessage += "Work Item count is not a valid number \n\r";
                ValidEntry = false;
            }
            if (cmbLinkType.SelectedIndex < 0)
            {
                ErrorMessage += "Link Type is not selected \n\r";
                ValidEntry = false;
            }
            if (cmbWIType.SelectedIndex < 0)
            {
                ErrorMessage += "WorkItem Type is not selected \n\r";
                ValidEntry = false;
            }
            // Names are checked only in manual mode; for example, a count of 2 with three nonblank
            // lines fails.
            if (rdManualWI.Checked == true)
            {
                string[] WINames = txtWINames.Text.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);

                if (numOfWI != WINames.Length)
                {
                    ErrorMessage += "Number of WorkItems requested and Number of Names entered do not match!!\n\r";
                    ValidEntry = false;
                }
            }
            // Messages accumulate, so every problem shows at once, and an empty string clears
            // earlier errors.
            lblError.Text = ErrorMessage;
            return ValidEntry;
        }

        private void ClearFields()
        {
            // Checking manual first and then template leaves template selected and fires
            // CheckedChanged even if template was already selected, so the names box always ends
            // disabled.
            rdManualWI.Checked = true;
            cmbLinkType.SelectedIndex = -1;
            cmbWIType.SelectedIndex = -1;
            txtWICount.Text = string.Empty;
            txtWINames.Text = string.Empty;
            rdTemplateWI.Checked = true;
            lblError.Text = string.Empty;
        }
    }
}
