/*
 * Subscribes to two result events on a COM object received as dynamic. Each event's arguments
 * become a labeled multi-line text block that ends in a separator line, and that text is passed on
 * through EventAreaDataChanged. The subscriptions happen in the constructor, so listeners must
 * attach to EventAreaDataChanged before any results arrive, or that text is lost.
 */
using System;
using System.Text;
using System.Windows.Forms;
using NetDocuments.Client.COM;
using NetDocuments.Client.COM.Interfaces;

namespace ExtensibilityExample.ExtensibilityImplementation
{
    public class ContainerDialogEventsSubscriber
    {
        private dynamic comObject;
        private const string EVENT_SEPARATOR = "----------------------------------------------------------------------------";

        public ContainerDialogEventsSubscriber(dynamic comObject)
        {
            this.comObject = comObject;
            // The handlers are wrapped in Action delegates with the exact event signatures because
            // a method group cannot be used directly in a dynamic operation; the binder attaches
            // them to the COM events at run time.
            comObject.ContainerSelectionResultEvent += new Action<object, IContainerSelectionResultEventArg>(ContainerSelectionResultEvent);
            comObject.AddFavoriteWorkspaceResultEvent += new Action<object, IAddFavoriteWorkspaceResultEventArg>(AddFavoriteWorkspaceResultEvent);
        }

        public event Action<string> EventAreaDataChanged;
        private void RaiseEventAreaDataChanged(string data)
        {
            // With no subscribers the formatted text is simply dropped instead of causing a
            // NullReferenceException.
            if (EventAreaDataChanged != null)
                EventAreaDataChanged(data);
        }

        private void ContainerSelectionResultEvent(object sender, IContainerSelectionResultEventArg arg)
        {
            StringBuilder result = new StringBuilder();
            result.AppendLine("ContainerSelectionResultEvent");
            // Casting Result to ExtensibilityResult makes this line show the enum member name
            // instead of the raw number, or the number itself when no member matches.
            result.AppendLine(string.Format("Result - {0}", (ExtensibilityResult)arg.Result));
            result.AppendLine(string.Format("CabinetId - {0}", arg.CabinetId));
            result.AppendLine(string.Format("ContainerId - {0}", arg.ContainerId));
            result.AppendLine(string.Format("ContainerPath - {0}", arg.ContainerPath));
            result.AppendLine(string.Format("ProfileAttributes - {0}", arg.ProfileAttributes));
            // The separator closes each block, so consecutive event reports stay visibly apart
            // when their texts are shown one after another.
            result.AppendLine(EVENT_SEPARATOR);
            RaiseEventAreaDataChanged(result.ToString());
        }

        private void AddFavoriteWorkspaceResultEvent(object sender, IAddFavoriteWorkspaceResultEventArg arg)
        {
            StringBuilder result = new StringBuilder();
            result.AppendLine("AddFavoriteWorkspaceResultEvent");
            result.AppendLine(string.Format("Result - {0}", (ExtensibilityResult)arg.Result));
            result.AppendLine(string.Format("WorkspaceId - {0}", arg.WorkspaceId));
            result.AppendLine(string.Format("Attributes - {0}", arg.Attributes));
            result.AppendLine(EVENT_SEPARATOR);
            RaiseEventAreaDataChanged(result.ToString());
        }
    }
}
