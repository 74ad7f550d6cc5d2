// Stand-in for the work item tracking controls: the work item form renderer, shown as a plain
// Title text box, and the interface through which the work item form hands a custom control
// its work item.
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.TeamFoundation.WorkItemTracking.Client;

namespace Microsoft.TeamFoundation.WorkItemTracking.Controls
{
    public interface IWorkItemControl
    {
        object WorkItemDatasource { get; set; }
    }

    public class WorkItemFormControl : UserControl
    {
        private readonly TextBox _title = new TextBox { Name = "txtTitle", Location = new Point(50, 8), Width = 400 };
        private WorkItem _item;

        public WorkItemFormControl()
        {
            Controls.Add(new Label { Text = "Title", Location = new Point(8, 11), AutoSize = true });
            Controls.Add(_title);
            _title.TextChanged += delegate
            {
                if (_item != null && _item.Title != _title.Text)
                {
                    _item.Title = _title.Text;
                }
            };
        }

        public WorkItem Item
        {
            get { return _item; }
            set
            {
                _item = value;
                _title.Text = value == null ? string.Empty : value.Title;
            }
        }

        public string FormDefinition { get; set; }

        public string LayoutTargetName { get; set; }

        public bool ReadOnly { get; set; }

        public IServiceProvider ServiceProvider { get; set; }

        public object StatusHandler { get; set; }

        public Color UserActionRequiredBackColor { get; set; }

        public Color UserActionRequiredForeColor { get; set; }
    }
}
