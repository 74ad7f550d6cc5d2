// The start: stands in for the team IDE's work item form, which creates a custom control by its
// class name, hands it the work item and shows it under the work item's fields.
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.TeamFoundation.WorkItemTracking.Client;
using Microsoft.TeamFoundation.WorkItemTracking.Controls;

namespace MultiTaskControl.Example
{
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            // A type is looked up only when exactly one argument is given, and only in the
            // assembly that holds MultiChildTaskBase; an unknown name gives null.
            Type controlType = args.Length == 1 ? typeof(MultiChildTaskBase).Assembly.GetType(args[0]) : null;
            // Null or a type without IWorkItemControl falls to the usage message, since the
            // control is handed the story through that interface.
            if (controlType == null || !typeof(IWorkItemControl).IsAssignableFrom(controlType))
            {
                Console.Error.WriteLine("usage: MultiTaskControl.Example.exe MultiTaskControl.InBuiltTasks.InBuiltTask|MultiTaskControl.MultiChildWorkItem.MultiChildWorkItem");
                return 2;
            }

            var store = new WorkItemStore();
            Project project = store.AddProject("Demo", "User Story", "Task", "Bug");
            store.AddLinkType("System.LinkTypes.Hierarchy", "Child", "Parent");
            store.AddLinkType("System.LinkTypes.Related", "Related", "Related");
            // The story starts unsaved with Id 0 and no title, so saving before a title is typed
            // fails.
            WorkItem story = project.WorkItemTypes["User Story"].NewWorkItem();

            var form = new Form { Text = "User Story", ClientSize = new Size(1120, 520) };
            var fields = new WorkItemFormControl { Item = story, Location = new Point(0, 36), Size = new Size(1120, 40) };
            var save = new Button { Text = "Save", Location = new Point(8, 6) };
            save.Click += delegate
            {
                try
                {
                    story.Save();
                }
                catch (Exception ex)
                {
                    // A failed save, such as one with an empty title, leaves the story unsaved and
                    // dirty.
                    MessageBox.Show(ex.Message, "Save failed");
                }
            };
            // The chosen type needs a public parameterless constructor and must derive from
            // Control, or these lines throw.
            var control = (Control)Activator.CreateInstance(controlType);
            ((IWorkItemControl)control).WorkItemDatasource = story;
            control.Location = new Point(0, 80);
            control.Size = new Size(1120, 420);
            form.Controls.AddRange(new Control[] { save, fields, control });
            Application.Run(form);
            return 0;
        }
    }
}
