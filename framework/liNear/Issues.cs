using System;
using System.Collections.Generic;

namespace liNear.Common.Issues
{
    public enum IssueState { Open = 0, InProgress = 1, Closed = 2 }

    public enum IssueType { Information = 0, Warning = 1, Error = 2 }

    /// <summary>One issue a module reports.</summary>
    public class IssueReport
    {
        public string Label { get; set; }

        public string Description { get; set; }

        public IssueType Type { get; set; }
    }

    /// <summary>Tells the issue list which issues of a group are out of date.</summary>
    public class IssuesInvalidatedEventArgs : EventArgs
    {
        public Guid GroupId { get; set; }

        public string[] FilterLabels { get; set; }

        public IssueState[] FilterIssueStates { get; set; }

        public IssueType[] FilterIssueTypes { get; set; }
    }

    public class IssuesReportedEventArgs : EventArgs
    {
        public Guid GroupId { get; set; }

        public List<IssueReport> Issues { get; set; }
    }

    public class IssueGroupRegisteredEventArgs : EventArgs
    {
        public Guid GroupId { get; set; }

        public string GroupDisplayName { get; set; }

        public string[] Disciplines { get; set; }
    }

    /// <summary>A module's source of issues.</summary>
    public interface IIssueReporter
    {
        event EventHandler<IssuesInvalidatedEventArgs> IssuesInvalidated;

        event EventHandler<IssuesReportedEventArgs> IssuesReported;

        event EventHandler<IssueGroupRegisteredEventArgs> IssueGroupRegistered;
    }
}
