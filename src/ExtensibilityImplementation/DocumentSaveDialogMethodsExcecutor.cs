/*
 * Wraps a COM save-dialog object behind the IDocumentSaveDialog interface and forwards calls to
 * it, so each public Send method becomes one interface call run through a shared guard. The guard
 * catches any exception from the call and shows its message in an error box instead of letting it
 * reach the caller.
 */
using NetDocuments.Client.COM;
using NetDocuments.Client.COM.Interfaces;
using System;
using System.Windows.Forms;

namespace ExtensibilityExample.ExtensibilityImplementation
{
    public class DocumentSaveDialogMethodsExcecutor
    {
        private const string EXTENSIBILITY_ERROR_MESSAGE_TITLE = "Extensibility error";

        private IDocumentSaveDialog documentSaveDialog;

        public DocumentSaveDialogMethodsExcecutor(dynamic documentSaveCom)
        {
            // The cast runs outside the guard, so an object lacking the interface makes the
            // constructor itself throw.
            this.documentSaveDialog = (IDocumentSaveDialog)documentSaveCom;
        }

        private void ExecuteExtensibilityMethod(Action executeAction)
        {
            try
            {
                executeAction();
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, EXTENSIBILITY_ERROR_MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void SendSetAuthorizationContext(IAuthorizationContext context)
        {
            ExecuteExtensibilityMethod(() => { this.documentSaveDialog.SetAuthorizationContext(context); });
        }

        public void SendSaveAsRequest(string fullFilePath, string supportedExtensions, string selectedExtension, string initialNavigationPath, string cabinetId,
            IProfileAttributesCollection attributes, string documentName, bool checkin, bool makeOfficial, string descr, int? parentWindowHandle, bool showBrowseLocal)
        {
            ExecuteExtensibilityMethod(() =>
            {
                // The two literal flags, false right after parentWindowHandle and true at the end,
                // are fixed here and cannot be set by callers.
                this.documentSaveDialog.SaveAs(fullFilePath, supportedExtensions, selectedExtension, initialNavigationPath, cabinetId,
                    attributes, documentName, checkin, makeOfficial, descr, parentWindowHandle, false, showBrowseLocal, true);
            });
        }
    }
}
