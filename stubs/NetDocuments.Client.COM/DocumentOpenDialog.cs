// Stand-in for the client library's open dialog, which cannot be had here: no window; it answers
// as a user who takes what the call proposes, from the in-memory document store.
using System;
using System.Linq;
using NetDocuments.Client.COM.Interfaces;

namespace NetDocuments.Client.COM
{
    public class DocumentOpenDialog : DocumentComponent, IDocumentOpenDialog
    {
        public event Action<object, IProcessDocumentEventArg> OpenResultEvent;
        public event Action<object, ISelectEventArg> SelectResultEvent;

        /// <summary>The newest fitting document is written to the working folder; none is a cancel.</summary>
        public void Open(string navigationPath, string fileTypes, bool showBrowseLocal, bool allowMultiSelection, int? parentWindowHandle, bool raiseEvent, bool flag)
        {
            SignedInUser();
            var arg = new ResultEventArg { Result = (int)ExtensibilityResult.Cancel };
            Document document = DocumentStore.FindAll(navigationPath, fileTypes).FirstOrDefault();
            if (document != null)
            {
                arg.FilePath = document.Write(document.Versions.Count, document.WorkingFolder);
                arg.Succeed(document.Info(document.Versions.Count));
            }

            if (raiseEvent)
                OpenResultEvent?.Invoke(this, arg);
        }

        /// <summary>Every fitting document, only the first without multi-selection; none is a cancel.</summary>
        public void Select(string dialogTitle, string selectButtonCaption, string fileTypes, bool supportMultiSelection, int? parentWindowHandle, bool raiseEvent, bool flag)
        {
            SignedInUser();
            var selected = new DocumentInfoCollection();
            selected.AddRange(DocumentStore.FindAll(null, fileTypes).Take(supportMultiSelection ? int.MaxValue : 1)
                .Select(document => document.Info(document.Versions.Count)));
            var arg = new ResultEventArg
            {
                Result = (int)(selected.Count > 0 ? ExtensibilityResult.Success : ExtensibilityResult.Cancel),
                SelectedDocuments = selected
            };

            if (raiseEvent)
                SelectResultEvent?.Invoke(this, arg);
        }
    }
}
