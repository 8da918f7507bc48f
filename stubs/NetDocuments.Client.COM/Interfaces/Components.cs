// Stand-in for the client library, which cannot be had here: the components' interfaces, with the
// argument lists that the executors pass. raiseEvent says whether the call raises its result event.
using NetDocuments.Client.COM.Models;

namespace NetDocuments.Client.COM.Interfaces
{
    public interface IAuthorizationContext
    {
        void Login(string title, string clientId, string clientSecret, int? parentWindowHandle, bool raiseEvent);
    }

    public interface IExtensibilityService
    {
        void SetAuthorizationContext(IAuthorizationContext context);
        void Save(string fileName, bool addToRecents, bool raiseEvent);
        void Checkin(string filePath);
        void Checkout(string id, int? version, bool addToRecents);
        IDocumentInfo GetLocalDocumentInfo(string fullFileName);
        void Download(string localFolderPath, string docId, int? version, bool addToRecents);
        void Import(ImportDocumentsRequestCollection requests);
        void EditProfile(string docId, IProfileAttributesCollection attributes);
    }

    // The callers here always pass false as the flag after raiseEvent; the stand-in ignores it.
    public interface IDocumentOpenDialog
    {
        void SetAuthorizationContext(IAuthorizationContext context);
        void Open(string navigationPath, string fileTypes, bool showBrowseLocal, bool allowMultiSelection, int? parentWindowHandle, bool raiseEvent, bool flag);
        void Select(string dialogTitle, string selectButtonCaption, string fileTypes, bool supportMultiSelection, int? parentWindowHandle, bool raiseEvent, bool flag);
    }

    // The callers here always pass false as the flag after parentWindowHandle; the stand-in ignores it.
    public interface IDocumentSaveDialog
    {
        void SetAuthorizationContext(IAuthorizationContext context);
        void SaveAs(string fullFilePath, string supportedExtensions, string selectedExtension, string initialNavigationPath, string cabinetId,
            IProfileAttributesCollection attributes, string documentName, bool checkin, bool makeOfficial, string descr, int? parentWindowHandle, bool flag, bool showBrowseLocal, bool raiseEvent);
    }

    public interface IContainersDialog
    {
        void SetAuthorizationContext(IAuthorizationContext context);
        void ShowContainerSelectionDialog(string dialogTitle, string selectButtonCaption, string cabinetId, IProfileAttributesCollection attributes,
            string initialNavigationPath, bool showProfileAttribute, int? parentWindowHandle, bool raiseEvent);
        void ShowAddFavoriteWorkspaceDialog(string cabinetId, int? parentWindowHandle, bool raiseEvent);
    }

    public interface IProfileAttributesDialog
    {
        void SetAuthorizationContext(IAuthorizationContext context);
        void Show(string cabinetId, IProfileAttributesCollection attributes, bool showProfileTemplates, bool workspaceOrganizingAttributesOnly, object parentWindowHandle, bool raiseEvent);
    }

    public interface IEditProfileDialog
    {
        void SetAuthorizationContext(IAuthorizationContext context);
        void Show(string docId, IProfileAttributesCollection attributes, object parentWindowHandle, bool raiseEvent);
    }
}
