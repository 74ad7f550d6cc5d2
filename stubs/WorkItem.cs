// Stand-in for the work item tracking client API and its server, in memory: a work item, its
// links, and the save that the server would check, number, keep and log.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.TeamFoundation.WorkItemTracking.Client
{
    public delegate void WorkItemFieldChangeEventHandler(object sender, WorkItemEventArgs e);

    public class WorkItemEventArgs : EventArgs { }

    public class WorkItem
    {
        private string _title = string.Empty;
        private string _state = string.Empty;
        private string _savedTitle = string.Empty;
        private string _savedState = string.Empty;
        private List<Link> _savedLinks = new List<Link>();

        public WorkItem(WorkItemType type)
        {
            Type = type;
            Links = new LinkCollection(this);
            IsDirty = true;
        }

        public event WorkItemFieldChangeEventHandler FieldChanged;

        public int Id { get; private set; }

        public WorkItemType Type { get; private set; }

        public Project Project
        {
            get { return Type.Project; }
        }

        public WorkItemStore Store
        {
            get { return Type.Project.Store; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; Changed(); }
        }

        public string State
        {
            get { return _state; }
            set { _state = value; Changed(); }
        }

        public LinkCollection Links { get; private set; }

        public bool IsDirty { get; internal set; }

        public bool IsValid()
        {
            // Only an empty Title makes a work item invalid in this stub; the real IsValid checks
            // the rules of all its fields.
            return !string.IsNullOrEmpty(_title);
        }

        public void Save()
        {
            if (!IsValid())
            {
                // This stub throws InvalidOperationException here, where the real client throws
                // ValidationException for an invalid work item.
                throw new InvalidOperationException("The work item cannot be saved: the field 'Title' is empty.");
            }
            Id = Store.Keep(this);
            _savedTitle = _title;
            _savedState = _state;
            _savedLinks = Links.ToList();
            IsDirty = false;
            // This stub prints each save to the console, which the real Save does not do.
            Console.WriteLine("[server] saved work item {0} ({1}) '{2}' State={3} Links=[{4}]", Id, Type.Name, _title, _state,
                string.Join(", ", Links.OfType<RelatedLink>().Select(l => l.LinkTypeEnd.Name + " -> " + l.RelatedWorkItemId)));
            Raise();
        }

        public void Reset()
        {
            _title = _savedTitle;
            _state = _savedState;
            Links.Replace(_savedLinks);
            IsDirty = Id == 0;
        }

        private void Changed()
        {
            IsDirty = true;
            Raise();
        }

        private void Raise()
        {
            var handler = FieldChanged;
            if (handler != null)
            {
                handler(this, new WorkItemEventArgs());
            }
        }
    }

    public abstract class Link { }

    public class RelatedLink : Link
    {
        public RelatedLink(WorkItemLinkTypeEnd linkTypeEnd, int relatedWorkItemId)
        {
            LinkTypeEnd = linkTypeEnd;
            RelatedWorkItemId = relatedWorkItemId;
        }

        public WorkItemLinkTypeEnd LinkTypeEnd { get; private set; }

        public int RelatedWorkItemId { get; private set; }
    }

    public class LinkCollection : IEnumerable<Link>
    {
        private readonly WorkItem _owner;
        private readonly List<Link> _links = new List<Link>();

        internal LinkCollection(WorkItem owner)
        {
            _owner = owner;
        }

        public int Count
        {
            get { return _links.Count; }
        }

        public void Add(Link link)
        {
            _links.Add(link);
            _owner.IsDirty = true;
        }

        internal void Replace(IEnumerable<Link> links)
        {
            _links.Clear();
            _links.AddRange(links);
        }

        public IEnumerator<Link> GetEnumerator()
        {
            return _links.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
