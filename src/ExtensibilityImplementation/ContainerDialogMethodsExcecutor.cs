/*
 * Wraps a containers dialog COM object behind its IContainersDialog interface and forwards three
 * calls to it: setting the authorization context, showing the container selection dialog, and
 * showing the add-favorite-workspace dialog. Each call runs through ExecuteExtensibilityMethod, so
 * any exception is shown in an error message box instead of reaching the caller.
 */
using System;
using NetDocuments.Client.COM.Interfaces;
using System.Windows.Forms;

namespace ExtensibilityExample.ExtensibilityImplementation
{
    public class ContainerDialogMethodsExcecutor
    {
        private const string EXTENSIBILITY_ERROR_MESSAGE_TITLE = "Extensibility error";
        private IContainersDialog containerDialog;

        public ContainerDialogMethodsExcecutor(dynamic containerDialogCom)
        {
            // The cast happens once, here, so an object that does not implement IContainersDialog
            // fails when this class is constructed rather than on a later call.
            this.containerDialog = (IContainersDialog)containerDialogCom;
        }

        private void ExecuteExtensibilityMethod(Action executeAction)
        {
            try
            {
                executeAction();
            }
            catch (Exception e)
            {
                // Only the exception message is shown, and nothing is returned or rethrown, so
                // callers cannot tell whether the forwarded call succeeded.
                MessageBox.Show(e.Message, EXTENSIBILITY_ERROR_MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void SendSetAuthorizationContext(IAuthorizationContext context)
        {
            ExecuteExtensibilityMethod(() =>
            {
                containerDialog.SetAuthorizationContext(context);
            });
        }

        /// <summary>
        /// Every argument is forwarded unchanged, including a null parentWindowHandle.
        /// </summary>
        public void SendShowContainerSelectionDialogRequest(string dialogTitle, string selectButtonCaption, string cabinetId,
            IProfileAttributesCollection attributes, string initialNavigationPath, bool showProfileAttribute, int? parentWindowHandle)
        {
            ExecuteExtensibilityMethod(() =>
            {
                containerDialog.ShowContainerSelectionDialog(dialogTitle, selectButtonCaption, cabinetId, attributes,
                    initialNavigationPath, showProfileAttribute, parentWindowHandle, true);
            });
        }

        public void SendShowAddFavoriteWorkspaceDialogRequest(string cabinetId, int? parentWindowHandle)
        {
            ExecuteExtensibilityMethod(() =>
            {
                containerDialog.ShowAddFavoriteWorkspaceDialog(cabinetId, parentWindowHandle, true);
            });
        }
    }
}
