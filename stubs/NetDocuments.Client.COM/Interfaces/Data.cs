// Stand-in for the client library, which cannot be had here: the data and event argument
// interfaces, with the members that the program reads.
using System;
using System.Collections.Generic;
using NetDocuments.Client.COM.Models;

namespace NetDocuments.Client.COM.Interfaces
{
    public interface IDocumentInfo
    {
        string Cabinet { get; }
        string CreatedBy { get; }
        string FileName { get; }
        string Identifier { get; }
        DateTime LastModified { get; }
        int Version { get; }
        bool IsOfficialVersion { get; }
    }

    public interface IDocumentInfoCollection
    {
        int Count { get; }
        IDocumentInfo this[int index] { get; }
    }

    /// <summary>Attribute id and value pairs.</summary>
    public interface IProfileAttributesCollection : IEnumerable<KeyValuePair<string, string>>
    {
    }

    public interface ILoginEventArg
    {
        int Result { get; }
        string LoginId { get; }
        string UserName { get; }
        string RefreshToken { get; }
        string AccessToken { get; }
        DateTime ExpirationDate { get; }
    }

    public interface ILogoutEventArg
    {
    }

    public interface ISaveEventArg
    {
        int Result { get; }
        string OriginalFileName { get; }
        string SavedFileName { get; }
        IDocumentInfo DocumentInfo { get; }
    }

    public interface ICheckInEventArg
    {
        int Result { get; }
    }

    public interface IProcessDocumentEventArg
    {
        int Result { get; }
        string FilePath { get; }
        IDocumentInfo DocumentInfo { get; }
    }

    public interface IDownloadEventArg
    {
        int Result { get; }
        string FilePath { get; }
        IDocumentInfo DocumentInfo { get; }
    }

    public interface IDocumentImportedEventArg
    {
        int Result { get; }
        string LocalFileName { get; }
        ImportDocumentRequest ImportRequest { get; }
    }

    public interface IDocumentsImportFinishedEventArg
    {
        int Result { get; }
        string ImportResult { get; }
    }

    public interface IEditProfileEventArg
    {
        int Result { get; }
        string DocumentId { get; }
        IProfileAttributesCollection ProfileAttributes { get; }
    }

    public interface ISelectEventArg
    {
        int Result { get; }
        IDocumentInfoCollection SelectedDocuments { get; }
    }

    public interface IContainerSelectionResultEventArg
    {
        int Result { get; }
        string CabinetId { get; }
        string ContainerId { get; }
        string ContainerPath { get; }
        IProfileAttributesCollection ProfileAttributes { get; }
    }

    public interface IAddFavoriteWorkspaceResultEventArg
    {
        int Result { get; }
        string WorkspaceId { get; }
        IProfileAttributesCollection Attributes { get; }
    }

    public interface IProfileSelectionEventArg
    {
        int Result { get; }
        IProfileAttributesCollection ProfileAttributes { get; }
    }
}
