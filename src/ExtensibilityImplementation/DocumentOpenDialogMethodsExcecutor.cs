/*
 * Wraps an object cast to IDocumentOpenDialog and forwards authorization, open and select calls to
 * it. Every public method runs its call through ExecuteExtensibilityMethod. That method turns any
 * exception into a modal error box, so callers never see a failure and always return normally.
 */
using System;
using System.Windows.Forms;
using NetDocuments.Client.COM.Interfaces;

namespace ExtensibilityExample.ExtensibilityImplementation
{
    /// <summary>
    /// Executes every Document open dialog's method and shows error message box in case of any error.
    /// </summary>
    public class DocumentOpenDialogMethodsExcecutor
    {
        #region Private fields

        private const string EXTENSIBILITY_ERROR_MESSAGE_TITLE = "Extensibility error";

        private IDocumentOpenDialog documentOpenDialog;

        #endregion Private fields

        #region Constructors

        public DocumentOpenDialogMethodsExcecutor(object documentOpenCom)
        {
            // The cast throws if the object does not implement IDocumentOpenDialog.
            this.documentOpenDialog = (IDocumentOpenDialog)documentOpenCom;
        }

        #endregion Constructors

        #region Private methods

        /// <summary>
        /// Runs the action synchronously. On any exception only its Message is shown, with an OK
        /// button, and the exception type and stack trace are lost. The call returns once the user
        /// closes the box.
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

        #endregion Private methods

        #region Public methods

        /// <summary>
        /// A failed authorization only shows the error box, so nothing stops later open or select
        /// calls from going ahead.
        /// </summary>
        public void SendSetAuthorizationContext(IAuthorizationContext context)
        {
            this.ExecuteExtensibilityMethod(() =>
            {
                this.documentOpenDialog.SetAuthorizationContext(context);
            });
        }

        /// <summary>
        /// The last two arguments to Open are fixed as true and false, and callers cannot change
        /// them.
        /// </summary>
        public void SendOpenRequest(string navigationPath, string fileTypes, bool showBrowseLocal, bool allowMultiSelection, int? parentWindowHandle)
        {
            this.ExecuteExtensibilityMethod(() =>
            {
                this.documentOpenDialog.Open(navigationPath, fileTypes, showBrowseLocal, allowMultiSelection, parentWindowHandle, true, false);
            });
        }

        /// <summary>
        /// parentWindowHandle may be null and is passed through unchanged, followed by the same two
        /// fixed flags as in SendOpenRequest.
        /// </summary>
        public void SendSelectRequest(string dialogTitle, string selectButtonCaption, string fileTypes, bool supportMultiSelection, int? parentWindowHandle)
        {
            this.ExecuteExtensibilityMethod(() =>
            {
                this.documentOpenDialog.Select(dialogTitle, selectButtonCaption, fileTypes, supportMultiSelection, parentWindowHandle, true, false);
            });
        }

        #endregion Public methods
    }
}
