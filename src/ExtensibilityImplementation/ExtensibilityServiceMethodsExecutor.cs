/*
 * Wraps a COM object as IExtensibilityService and forwards each public request to the matching
 * service call. Every call goes through an ExecuteExtensibilityMethod helper that catches any
 * exception and shows its message in an error message box, so exceptions from these calls never
 * reach callers. A failed call that returns a value yields default(T) instead. The service
 * reference is cast once in the constructor and shared by every method after that.
 */
using NetDocuments.Client.COM.Interfaces;
using System;
using System.Windows.Forms;

namespace ExtensibilityExample.ExtensibilityImplementation
{
    public class ExtensibilityServiceMethodsExecutor
    {
        private const string EXTENSIBILITY_ERROR_MESSAGE_TITLE = "Extensibility error";
        private IExtensibilityService extensibilityService;

        public ExtensibilityServiceMethodsExecutor(object comObject)
        {
            // The cast runs outside the catching helper, so an object that does not implement
            // IExtensibilityService makes the constructor throw InvalidCastException.
            extensibilityService = (IExtensibilityService)comObject;
        }

        /// <summary>
        /// The action runs synchronously; on failure the user sees only ex.Message, and the caller
        /// carries on as if the call had returned normally.
        /// </summary>
        private void ExecuteExtensibilityMethod(Action executeAction)
        {
            try
            {
                executeAction();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EXTENSIBILITY_ERROR_MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// On an exception this shows the message and falls through to default(T), so a
        /// reference-typed result such as IDocumentInfo comes back null.
        /// </summary>
        private T ExecuteExtensibilityMethod<T>(Func<T> executeAction)
        {
            try
            {
                return executeAction();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, EXTENSIBILITY_ERROR_MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return default(T);
        }

        #region IExtensibilityService methods

        public void SendSetAuthorizationContext(IAuthorizationContext context)
        {
            ExecuteExtensibilityMethod(() => extensibilityService.SetAuthorizationContext(context));
        }

        public void SendSaveRequest(string fileName, bool addToRecents)
        {
            // The third argument is fixed at true, so callers cannot choose it.
            ExecuteExtensibilityMethod(() => extensibilityService.Save(fileName, addToRecents, true));
        }

        public void SendCheckinRequest(string filePath)
        {
            ExecuteExtensibilityMethod(() => extensibilityService.Checkin(filePath));
        }

        public void SendCheckoutRequest(string id, int? version, bool addToRecents)
        {
            // A null version is passed through unchanged as int?.
            ExecuteExtensibilityMethod(() => extensibilityService.Checkout(id, version, addToRecents));
        }

        public IDocumentInfo SendGetLocalDocumentInfoRequest(string fullFileName)
        {
            // A null return can mean either that the service returned null or that the call failed
            // and the helper substituted default(T).
            return ExecuteExtensibilityMethod(() => extensibilityService.GetLocalDocumentInfo(fullFileName));
        }

        public void SendDownloadRequest(string localFolderPath, string docId, int? version, bool addToRecents)
        {
            ExecuteExtensibilityMethod(() => extensibilityService.Download(localFolderPath, docId, version, addToRecents));
        }

        public void SendImportRequest(string fullFilePath, string cabinetId, string containerId, string documentName, string documentId, int? documentVersion, bool createNewVersion, bool makeOfficial, IProfileAttributesCollection profileAttributes, bool checkout, bool addToRecents)
        {
            // The collection holds exactly one request, so each call imports a single document.
            var requests = new NetDocuments.Client.COM.Models.ImportDocumentsRequestCollection();
            var req = new NetDocuments.Client.COM.Models.ImportDocumentRequest
            {
                LocalDocumentPath = fullFilePath,
                CabinetId = cabinetId,
                ContainerId = containerId,
                DocumentName = documentName,
                DocumentId = documentId,
                DocumentVersion = documentVersion,
                CreateNewVersion = createNewVersion,
                MakeOfficial = makeOfficial,
                ProfileAttributes = profileAttributes,
                Checkout = checkout,
                AddToRecents = addToRecents
            };

            requests.Add(req);

            // The lambda captures the filled collection; Import runs only when the helper invokes
            // it.
            ExecuteExtensibilityMethod(() => extensibilityService.Import(requests));
        }

        public void SendEditProfile(string docID, IProfileAttributesCollection attributes)
        {
            ExecuteExtensibilityMethod(() => extensibilityService.EditProfile(docID, attributes));
        }

        #endregion
    }
}
