// Stand-in for the client library's edit profile dialog, which cannot be had here: no window; it
// sets the attributes that the call proposes on the document of the in-memory store.
using System;
using NetDocuments.Client.COM.Interfaces;

namespace NetDocuments.Client.COM
{
    public class EditProfileDialog : DocumentComponent, IEditProfileDialog
    {
        public event Action<object, IEditProfileEventArg> EditProfileResultEvent;

        public void Show(string docId, IProfileAttributesCollection attributes, object parentWindowHandle, bool raiseEvent)
        {
            SignedInUser();
            ResultEventArg arg = DocumentStore.EditProfile(docId, attributes);
            if (raiseEvent)
                EditProfileResultEvent?.Invoke(this, arg);
        }
    }
}
