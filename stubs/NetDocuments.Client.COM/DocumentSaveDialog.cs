// Stand-in for the client library's save dialog, which cannot be had here: no window; it saves the
// file as a new document of the in-memory store where the call proposes.
using System;
using System.IO;
using NetDocuments.Client.COM.Interfaces;

namespace NetDocuments.Client.COM
{
    public class DocumentSaveDialog : DocumentComponent, IDocumentSaveDialog
    {
        public event Action<object, ISaveEventArg> SaveAsResultEvent;

        /// <summary>Without checkin the new document stays checked out, with the file as its local copy.</summary>
        public void SaveAs(string fullFilePath, string supportedExtensions, string selectedExtension, string initialNavigationPath, string cabinetId,
            IProfileAttributesCollection attributes, string documentName, bool checkin, bool makeOfficial, string descr, int? parentWindowHandle, bool flag, bool showBrowseLocal, bool raiseEvent)
        {
            string user = SignedInUser();
            var arg = new ResultEventArg { OriginalFileName = fullFilePath };
            if (File.Exists(fullFilePath))
            {
                Document document = DocumentStore.Create(cabinetId, initialNavigationPath, fullFilePath, documentName, selectedExtension, user);
                document.Description = descr;
                document.SetAttributes(attributes);
                if (!checkin)
                {
                    document.CheckedOut = true;
                    DocumentStore.SetLocalCopy(fullFilePath, document);
                }

                arg.SavedFileName = document.Name;
                arg.Succeed(document.Info(1));
            }

            if (raiseEvent)
                SaveAsResultEvent?.Invoke(this, arg);
        }
    }
}
