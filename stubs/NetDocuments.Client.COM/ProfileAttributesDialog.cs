// Stand-in for the client library's profile attributes dialog, which cannot be had here: no
// window; the attributes that the call proposes are the choice.
using System;
using System.Linq;
using NetDocuments.Client.COM.Interfaces;

namespace NetDocuments.Client.COM
{
    public class ProfileAttributesDialog : DocumentComponent, IProfileAttributesDialog
    {
        public event Action<object, IProfileSelectionEventArg> ProfileSelectionResultEvent;

        /// <summary>No attributes given is a cancel.</summary>
        public void Show(string cabinetId, IProfileAttributesCollection attributes, bool showProfileTemplates, bool workspaceOrganizingAttributesOnly, object parentWindowHandle, bool raiseEvent)
        {
            SignedInUser();
            bool chosen = attributes != null && attributes.Any();
            var arg = new ResultEventArg
            {
                Result = (int)(chosen ? ExtensibilityResult.Success : ExtensibilityResult.Cancel),
                ProfileAttributes = chosen ? attributes : null
            };

            if (raiseEvent)
                ProfileSelectionResultEvent?.Invoke(this, arg);
        }
    }
}
