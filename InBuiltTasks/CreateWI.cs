/*
 * Hosts one new work item in a form control and saves it with a link back to a parent item. The
 * caller sets the control's Item, LinkedWI and LinkType before showing the form, and SaveWorkItem
 * needs all three. The Save button goes through SaveWorkItem, and so does closing with unsaved
 * edits when the user answers Yes; any failure text goes to label1.
 */
using System;
using System.Windows.Forms;
using Microsoft.TeamFoundation.WorkItemTracking.Client;

namespace MultiTaskControl.InBuiltTasks
{
    public partial class CreateWI : Form
    {
        #region Private Variables

        /// <summary>
        /// Parent item: its Store resolves the link type, and its Id is the link target.
        /// </summary>
        WorkItem _workItem;
        /// <summary>
        /// Link type reference name, used as the key into the store's link types.
        /// </summary>
        string _LinkType;

        #endregion
        
        #region Constructor

        public CreateWI()
        {
            InitializeComponent();
        }

        #endregion

        #region Public properties

        public WorkItem LinkedWI
        {
            get { return _workItem; }
            set { _workItem = value; }
        }

        public string LinkType
        {
            get { return _LinkType; }
            set { _LinkType = value; }
        }
        #endregion

        private void btnSaveWI_Click(object sender, EventArgs e)
        {
            // Only a dirty or invalid item goes to SaveWorkItem; a clean, valid item is left as it
            // is.
            if (workItemFormControl1.Item.IsDirty || !workItemFormControl1.Item.IsValid())
                SaveWorkItem();
        }

        private void CreateWI_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (workItemFormControl1.Item.IsDirty)
            {
                // Yes saves, No discards the edits, and Cancel keeps the form open.
                switch (MessageBox.Show("Changes are made to the WorkItem \n\r Would you like to save changes", "Caution", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation))
                {
                    case DialogResult.Yes:
                        // A failed save keeps the form open, so the edits are kept and the error
                        // in label1 stays visible.
                        e.Cancel = !SaveWorkItem();
                        break;
                    case DialogResult.No:
                        if (workItemFormControl1.Item.IsDirty || !workItemFormControl1.Item.IsValid())
                        {
                            // Reset drops the unsaved edits before the form closes.
                            workItemFormControl1.Item.Reset();
                        }
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Save the WorkItem created
        /// </summary>
        private bool SaveWorkItem()
        {
            try
            {
                //Add Work Item link
                WorkItemLinkTypeEnd WILType = _workItem.Store.WorkItemLinkTypes.LinkTypeEnds[_workItem.Store.WorkItemLinkTypes[LinkType].ReverseEnd.Name];
                
                // The link is added on the new item through the reverse end, so the parent sees
                // the selected link type. The parent's Id must be nonzero. It is added once, though
                // an earlier save failed.
                if (workItemFormControl1.Item.Links.Count == 0)
                    workItemFormControl1.Item.Links.Add(new RelatedLink(WILType, _workItem.Id));
                workItemFormControl1.Item.Save();
                return true;
            }
            catch(Exception ex)
            {
                label1.Text = ex.Message;
                return false;
            }
        }
    }
}
