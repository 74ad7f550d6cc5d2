using Microsoft.TeamFoundation.WorkItemTracking.Client;

namespace MultiTaskControl.InBuiltTasks
{
    /// <summary>
    /// Saves the current WorkItem before new WorkItems are linked to it
    /// </summary>
    public class WorkItemHelper
    {
        /// <summary>
        /// Saves the WorkItem when it has unsaved changes, so that the links point at its stored state
        /// </summary>
        public void CreateWorkItem(ref WorkItem workItem)
        {
            if (workItem.IsDirty)
            {
                workItem.Save();
            }
        }
    }
}
