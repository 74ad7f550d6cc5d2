using System.Windows.Forms;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Controls;

namespace MultiTaskControl
{
    /// <summary>
    /// Base of the custom controls: the work item form hands the control its WorkItem through
    /// WorkItemDatasource, and each change of that WorkItem's fields reaches OnFieldChanged
    /// </summary>
    public class MultiChildTaskBase : UserControl, IWorkItemControl
    {
        protected WorkItem _workItem;

        public object WorkItemDatasource
        {
            get { return _workItem; }
            set
            {
                if (_workItem != null)
                {
                    _workItem.FieldChanged -= OnFieldChanged;
                }
                _workItem = (WorkItem)value;
                if (_workItem != null)
                {
                    _workItem.FieldChanged += OnFieldChanged;
                }
            }
        }

        protected virtual void OnFieldChanged(object sender, WorkItemEventArgs e)
        {
        }
    }
}
