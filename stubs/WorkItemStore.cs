// Stand-in for the work item tracking client API and its server, in memory: a store holds its
// projects, their work item types, the link types and the work items saved to it.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.TeamFoundation.WorkItemTracking.Client
{
    public class WorkItemStore
    {
        private readonly Dictionary<int, WorkItem> _saved = new Dictionary<int, WorkItem>();

        /// <summary>
        /// This stub builds a store without any server; the real WorkItemStore is constructed from
        /// a team project collection or a server address.
        /// </summary>
        public WorkItemStore()
        {
            Projects = new ProjectCollection();
            WorkItemLinkTypes = new WorkItemLinkTypeCollection();
        }

        public ProjectCollection Projects { get; private set; }

        public WorkItemLinkTypeCollection WorkItemLinkTypes { get; private set; }

        public Project AddProject(string name, params string[] workItemTypeNames)
        {
            var project = new Project(this, name, workItemTypeNames);
            Projects.Items.Add(name, project);
            return project;
        }

        public WorkItemLinkType AddLinkType(string referenceName, string forwardEndName, string reverseEndName)
        {
            var linkType = new WorkItemLinkType(referenceName, forwardEndName, reverseEndName);
            WorkItemLinkTypes.Items.Add(referenceName, linkType);
            WorkItemLinkTypes.LinkTypeEnds.Items[linkType.ForwardEnd.Name] = linkType.ForwardEnd;
            WorkItemLinkTypes.LinkTypeEnds.Items[linkType.ReverseEnd.Name] = linkType.ReverseEnd;
            return linkType;
        }

        public WorkItem GetWorkItem(int id)
        {
            // An id never saved throws KeyNotFoundException in this stub, where the real store
            // throws DeniedOrNotExistException.
            return _saved[id];
        }

        internal int Keep(WorkItem item)
        {
            int id = item.Id == 0 ? _saved.Count + 1 : item.Id;
            _saved[id] = item;
            return id;
        }
    }

    /// <summary>Items kept by name, enumerated in the order they were added.</summary>
    public class NamedCollection<T> : IEnumerable<T>
    {
        internal readonly Dictionary<string, T> Items = new Dictionary<string, T>();

        public T this[string name]
        {
            get { return Items[name]; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return Items.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ProjectCollection : NamedCollection<Project> { }

    public class WorkItemTypeCollection : NamedCollection<WorkItemType> { }

    public class WorkItemLinkTypeEndCollection : NamedCollection<WorkItemLinkTypeEnd> { }

    public class WorkItemLinkTypeCollection : NamedCollection<WorkItemLinkType>
    {
        public WorkItemLinkTypeCollection()
        {
            LinkTypeEnds = new WorkItemLinkTypeEndCollection();
        }

        public WorkItemLinkTypeEndCollection LinkTypeEnds { get; private set; }
    }

    public class Project
    {
        internal Project(WorkItemStore store, string name, string[] workItemTypeNames)
        {
            Store = store;
            Name = name;
            WorkItemTypes = new WorkItemTypeCollection();
            foreach (string typeName in workItemTypeNames)
            {
                WorkItemTypes.Items.Add(typeName, new WorkItemType(this, typeName));
            }
        }

        public WorkItemStore Store { get; private set; }

        public string Name { get; private set; }

        public WorkItemTypeCollection WorkItemTypes { get; private set; }
    }

    public class WorkItemType
    {
        internal WorkItemType(Project project, string name)
        {
            Project = project;
            Name = name;
        }

        public Project Project { get; private set; }

        public string Name { get; private set; }

        public WorkItem NewWorkItem()
        {
            return new WorkItem(this);
        }
    }

    public class WorkItemLinkType
    {
        internal WorkItemLinkType(string referenceName, string forwardEndName, string reverseEndName)
        {
            ReferenceName = referenceName;
            ForwardEnd = new WorkItemLinkTypeEnd(forwardEndName);
            // A link type whose two ends have one name has no direction: both ends are the same.
            ReverseEnd = reverseEndName == forwardEndName ? ForwardEnd : new WorkItemLinkTypeEnd(reverseEndName);
        }

        public string ReferenceName { get; private set; }

        /// <summary>
        /// ForwardEnd is internal in this stub, while the real WorkItemLinkType exposes it
        /// publicly.
        /// </summary>
        internal WorkItemLinkTypeEnd ForwardEnd { get; private set; }

        public WorkItemLinkTypeEnd ReverseEnd { get; private set; }
    }

    public class WorkItemLinkTypeEnd
    {
        internal WorkItemLinkTypeEnd(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
