// Stand-in for the client library, which cannot be had here: the request and attribute models
// that the program builds.
using System.Collections.Generic;
using System.Linq;
using NetDocuments.Client.COM.Interfaces;

namespace NetDocuments.Client.COM.Models
{
    public class ImportDocumentRequest
    {
        public string LocalDocumentPath { get; set; }
        public string CabinetId { get; set; }
        public string ContainerId { get; set; }
        public string DocumentName { get; set; }
        public string DocumentId { get; set; }
        public int? DocumentVersion { get; set; }
        public bool CreateNewVersion { get; set; }
        public bool MakeOfficial { get; set; }
        public IProfileAttributesCollection ProfileAttributes { get; set; }
        public bool Checkout { get; set; }
        public bool AddToRecents { get; set; }

        public override string ToString()
        {
            return $"{LocalDocumentPath} (cabinet {CabinetId}, container {ContainerId}, name {DocumentName}, document {DocumentId}, version {DocumentVersion})";
        }
    }

    public class ImportDocumentsRequestCollection : List<ImportDocumentRequest>
    {
    }

    /// <summary>Profile attribute values by attribute id.</summary>
    public class ProfileAttributesCollection : Dictionary<string, string>, IProfileAttributesCollection
    {
        public override string ToString()
        {
            return string.Join("; ", this.Select(attribute => $"{attribute.Key}={attribute.Value}"));
        }
    }
}
