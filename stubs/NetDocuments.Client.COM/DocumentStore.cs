// Stand-in for the client library, which cannot be had here: a small in-memory document server,
// shared by the components of the process, with the event arguments and document info it reports.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using NetDocuments.Client.COM.Interfaces;
using NetDocuments.Client.COM.Models;

namespace NetDocuments.Client.COM
{
    internal class Document
    {
        public string Id, CabinetId, Container, Name, Extension, Description, CreatedBy;
        public ProfileAttributesCollection Attributes = new ProfileAttributesCollection();
        /// <summary>The content of version n is at index n - 1.</summary>
        public List<byte[]> Versions = new List<byte[]>();
        public int OfficialVersion = 1;
        public bool CheckedOut;
        public DateTime LastModified;

        public string FileName => string.IsNullOrEmpty(Extension) ? Name : Name + "." + Extension;

        /// <summary>Where the document's checked-out and opened copies are written.</summary>
        public string WorkingFolder => Path.Combine(DocumentStore.WorkFolder, Id);

        public int AddVersion(string file)
        {
            return SetVersion(Versions.Count + 1, file);
        }

        /// <summary>The file's content becomes that version, a new one when it is one past the newest.</summary>
        public int SetVersion(int version, string file)
        {
            if (version > Versions.Count)
                Versions.Add(null);
            Versions[version - 1] = File.ReadAllBytes(file);
            LastModified = DateTime.Now;
            return version;
        }

        /// <summary>Writes the version into the folder and returns the file's path.</summary>
        public string Write(int version, string folder)
        {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, FileName);
            File.WriteAllBytes(path, Versions[version - 1]);
            return path;
        }

        public IDocumentInfo Info(int version)
        {
            return new DocumentInfo
            {
                Cabinet = CabinetId,
                CreatedBy = CreatedBy,
                FileName = FileName,
                Identifier = Id,
                LastModified = LastModified,
                Version = version,
                IsOfficialVersion = version == OfficialVersion
            };
        }

        public void SetAttributes(IProfileAttributesCollection attributes)
        {
            foreach (var attribute in attributes ?? Enumerable.Empty<KeyValuePair<string, string>>())
            {
                Attributes[attribute.Key] = attribute.Value;
            }
        }
    }

    internal static class DocumentStore
    {
        private static readonly Dictionary<string, Document> documents = new Dictionary<string, Document>();
        private static readonly Dictionary<string, Document> localCopies = new Dictionary<string, Document>();

        /// <summary>The folder of the documents' working folders.</summary>
        public static readonly string WorkFolder = Path.Combine(Path.GetTempPath(), "NetDocuments.Client.COM");

        /// <summary>A new document whose first version is the file's content; name and extension default to the file's.</summary>
        public static Document Create(string cabinetId, string container, string file, string name, string extension, string user)
        {
            var document = new Document
            {
                Id = (documents.Count + 1).ToString("D4"),
                CabinetId = cabinetId,
                Container = container,
                Name = string.IsNullOrEmpty(name) ? Path.GetFileNameWithoutExtension(file) : name,
                Extension = (string.IsNullOrEmpty(extension) ? Path.GetExtension(file) : extension).TrimStart('.'),
                CreatedBy = user
            };
            document.AddVersion(file);
            documents.Add(document.Id, document);
            return document;
        }

        /// <summary>The document, when it has that version (the newest when version is null); else null.</summary>
        public static Document Find(string id, int? version, out int foundVersion)
        {
            Document document;
            foundVersion = 0;
            if (id == null || !documents.TryGetValue(id, out document))
                return null;

            foundVersion = version ?? document.Versions.Count;
            return foundVersion >= 1 && foundVersion <= document.Versions.Count ? document : null;
        }

        /// <summary>The documents whose container starts with navigationPath and whose extension is one of fileTypes (any, when empty), newest first.</summary>
        public static List<Document> FindAll(string navigationPath, string fileTypes)
        {
            var extensions = (fileTypes ?? "").Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(type => type.TrimStart('*', '.').ToLowerInvariant()).ToList();

            return documents.Values
                .Where(document => (document.Container ?? "").StartsWith(navigationPath ?? ""))
                .Where(document => extensions.Count == 0 || extensions.Contains((document.Extension ?? "").ToLowerInvariant()))
                .OrderByDescending(document => document.LastModified).ThenByDescending(document => document.Id)
                .ToList();
        }

        public static Document LocalCopy(string path)
        {
            Document document;
            return path != null && localCopies.TryGetValue(Path.GetFullPath(path), out document) ? document : null;
        }

        public static void SetLocalCopy(string path, Document document)
        {
            localCopies[Path.GetFullPath(path)] = document;
        }

        /// <summary>Sets the attributes on the document and reports its id and all its attributes.</summary>
        public static ResultEventArg EditProfile(string docId, IProfileAttributesCollection attributes)
        {
            var arg = new ResultEventArg { DocumentId = docId };
            int version;
            Document document = Find(docId, null, out version);
            if (document != null)
            {
                document.SetAttributes(attributes);
                arg.Result = (int)ExtensibilityResult.Success;
                arg.ProfileAttributes = document.Attributes;
            }

            return arg;
        }
    }

    internal class DocumentInfo : IDocumentInfo
    {
        public string Cabinet { get; set; }
        public string CreatedBy { get; set; }
        public string FileName { get; set; }
        public string Identifier { get; set; }
        public DateTime LastModified { get; set; }
        public int Version { get; set; }
        public bool IsOfficialVersion { get; set; }
    }

    internal class DocumentInfoCollection : List<IDocumentInfo>, IDocumentInfoCollection
    {
    }

    /// <summary>One argument type for every event; a result is a failure until the call succeeds.</summary>
    internal class ResultEventArg : ILoginEventArg, ILogoutEventArg, ISaveEventArg, ICheckInEventArg, IProcessDocumentEventArg, IDownloadEventArg,
        IDocumentImportedEventArg, IDocumentsImportFinishedEventArg, IEditProfileEventArg, ISelectEventArg, IContainerSelectionResultEventArg,
        IAddFavoriteWorkspaceResultEventArg, IProfileSelectionEventArg
    {
        public int Result { get; set; } = (int)ExtensibilityResult.Failure;
        public string LoginId { get; set; }
        public string UserName { get; set; }
        public string RefreshToken { get; set; }
        public string AccessToken { get; set; }
        public DateTime ExpirationDate { get; set; }
        public string OriginalFileName { get; set; }
        public string SavedFileName { get; set; }
        public IDocumentInfo DocumentInfo { get; set; }
        public string FilePath { get; set; }
        public string LocalFileName { get; set; }
        public ImportDocumentRequest ImportRequest { get; set; }
        public string ImportResult { get; set; }
        public string DocumentId { get; set; }
        public IProfileAttributesCollection ProfileAttributes { get; set; }
        public IDocumentInfoCollection SelectedDocuments { get; set; }
        public string CabinetId { get; set; }
        public string ContainerId { get; set; }
        public string ContainerPath { get; set; }
        public string WorkspaceId { get; set; }
        public IProfileAttributesCollection Attributes { get; set; }

        /// <summary>Marks the result a success with the document's info.</summary>
        public ResultEventArg Succeed(IDocumentInfo info)
        {
            Result = (int)ExtensibilityResult.Success;
            DocumentInfo = info;
            return this;
        }
    }
}
