/*
 * Wraps a COM object as IProfileAttributesDialog and forwards requests to it. Each call runs
 * inside a helper that catches any exception and shows its message in an error message box rather
 * than throwing. Only a void helper exists because both forwarded calls return nothing.
 */
using NetDocuments.Client.COM.Interfaces;
using System;
using System.Windows.Forms;

namespace ExtensibilityExample.ExtensibilityImplementation
{
    public class ProfileAttributesDialogMethodsExcecutor
    {
        private const string EXTENSIBILITY_ERROR_MESSAGE_TITLE = "Extensibility error";
        private IProfileAttributesDialog profileAttributesDialog;

        public ProfileAttributesDialogMethodsExcecutor(object profileAttributesDialog)
        {
            // This cast is not guarded, so a wrong object type throws from the constructor.
            this.profileAttributesDialog = (IProfileAttributesDialog) profileAttributesDialog;
        }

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

        #region IProfileAttributesDialog methods

        public void SendSetAuthorizationContext(IAuthorizationContext context)
        {
            ExecuteExtensibilityMethod(() => profileAttributesDialog.SetAuthorizationContext(context));
        }

        /// <summary>
        /// When left out, templates are hidden, only workspace-organizing attributes are requested
        /// and no parent window handle is passed.
        /// </summary>
        public void SendShowRequest(string cabinetId, IProfileAttributesCollection attributes, bool showProfileTemplates = false, bool workspaceOrganizingAttributesOnly = true, object parentWindowHandle = null)
        {
            // The sixth argument is fixed at true and cannot be set by callers.
            ExecuteExtensibilityMethod(() => profileAttributesDialog.Show(cabinetId, attributes, showProfileTemplates, workspaceOrganizingAttributesOnly, parentWindowHandle, true));
        }

        #endregion
    }
}
