// Stand-in for the client library's extensibility service, which cannot be had here: it works on
// the in-memory document store.
using System;
using System.IO;
using NetDocuments.Client.COM.Interfaces;
using NetDocuments.Client.COM.Models;

namespace NetDocuments.Client.COM
{
    public class ExtensibilityService : DocumentComponent, IExtensibilityService
    {
        public event Action<object, ISaveEventArg> SaveResultEvent;
        public event Action<object, ICheckInEventArg> CheckInResultEvent;
        public event Action<object, IProcessDocumentEventArg> CheckOutResultEvent;
        public event Action<object, IDownloadEventArg> DownloadResultEvent;
        public event Action<object, IDocumentImportedEventArg> DocumentImportedEvent;
        public event Action<object, IDocumentsImportFinishedEventArg> DocumentsImportFinishedEvent;
        public event Action<object, IEditProfileEventArg> EditProfileResultEvent;

        /// <summary>A known local copy gets a new version of its document; any other file becomes a new document.</summary>
        public void Save(string fileName, bool addToRecents, bool raiseEvent)
        {
            string user = SignedInUser();
            var arg = new ResultEventArg { OriginalFileName = fileName };
            if (File.Exists(fileName))
            {
                Document document = DocumentStore.LocalCopy(fileName);
                int version = 1;
                if (document == null)
                    document = DocumentStore.Create(null, null, fileName, null, null, user);
                else
                    version = document.AddVersion(fileName);
                DocumentStore.SetLocalCopy(fileName, document);
                arg.SavedFileName = document.Name;
                arg.Succeed(document.Info(version));
            }

            if (raiseEvent)
                SaveResultEvent?.Invoke(this, arg);
        }

        /// <summary>The local copy of a checked-out document becomes its new version, and the check-out ends.</summary>
        public void Checkin(string filePath)
        {
            SignedInUser();
            var arg = new ResultEventArg();
            Document document = DocumentStore.LocalCopy(filePath);
            if (document != null && document.CheckedOut && File.Exists(filePath))
            {
                arg.Succeed(document.Info(document.AddVersion(filePath)));
                document.CheckedOut = false;
            }

            CheckInResultEvent?.Invoke(this, arg);
        }

        public void Checkout(string id, int? version, bool addToRecents)
        {
            SignedInUser();
            var arg = new ResultEventArg();
            int found;
            Document document = DocumentStore.Find(id, version, out found);
            if (document != null)
            {
                arg.FilePath = document.Write(found, document.WorkingFolder);
                document.CheckedOut = true;
                DocumentStore.SetLocalCopy(arg.FilePath, document);
                arg.Succeed(document.Info(found));
            }

            CheckOutResultEvent?.Invoke(this, arg);
        }

        /// <summary>The info of the document whose local copy the file is, else null.</summary>
        public IDocumentInfo GetLocalDocumentInfo(string fullFileName)
        {
            SignedInUser();
            Document document = DocumentStore.LocalCopy(fullFileName);
            return document?.Info(document.Versions.Count);
        }

        public void Download(string localFolderPath, string docId, int? version, bool addToRecents)
        {
            SignedInUser();
            var arg = new ResultEventArg();
            int found;
            Document document = DocumentStore.Find(docId, version, out found);
            if (document != null)
            {
                arg.FilePath = document.Write(found, localFolderPath);
                arg.Succeed(document.Info(found));
            }

            DownloadResultEvent?.Invoke(this, arg);
        }

        /// <summary>
        /// Each file becomes a new document, or with DocumentId a new version of it (CreateNewVersion)
        /// or the content of its given (or newest) version.
        /// </summary>
        public void Import(ImportDocumentsRequestCollection requests)
        {
            string user = SignedInUser();
            int imported = 0;
            foreach (ImportDocumentRequest request in requests)
            {
                var arg = new ResultEventArg { LocalFileName = request.LocalDocumentPath, ImportRequest = request };
                Document document = null;
                int version = 1;
                if (File.Exists(request.LocalDocumentPath))
                {
                    if (string.IsNullOrEmpty(request.DocumentId))
                    {
                        document = DocumentStore.Create(request.CabinetId, request.ContainerId, request.LocalDocumentPath, request.DocumentName, null, user);
                    }
                    else
                    {
                        document = DocumentStore.Find(request.DocumentId, request.DocumentVersion, out version);
                        if (document != null)
                            version = document.SetVersion(request.CreateNewVersion ? document.Versions.Count + 1 : version, request.LocalDocumentPath);
                    }
                }

                if (document != null)
                {
                    document.SetAttributes(request.ProfileAttributes);
                    if (request.MakeOfficial)
                        document.OfficialVersion = version;
                    if (request.Checkout)
                    {
                        document.CheckedOut = true;
                        DocumentStore.SetLocalCopy(request.LocalDocumentPath, document);
                    }

                    arg.Result = (int)ExtensibilityResult.Success;
                    imported++;
                }

                DocumentImportedEvent?.Invoke(this, arg);
            }

            DocumentsImportFinishedEvent?.Invoke(this, new ResultEventArg
            {
                Result = (int)(imported == requests.Count ? ExtensibilityResult.Success : ExtensibilityResult.Failure),
                ImportResult = $"{imported} of {requests.Count} imported"
            });
        }

        public void EditProfile(string docId, IProfileAttributesCollection attributes)
        {
            SignedInUser();
            EditProfileResultEvent?.Invoke(this, DocumentStore.EditProfile(docId, attributes));
        }
    }
}
