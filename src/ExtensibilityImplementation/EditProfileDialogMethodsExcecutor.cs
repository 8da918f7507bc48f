/*
 * Forwards authorization and edit-profile requests to a COM dialog cast to IEditProfileDialog,
 * running each call through a guard that shows any exception in an error message box rather than
 * rethrowing it.
 */
using NetDocuments.Client.COM.Interfaces;
using System;
using System.Windows.Forms;

namespace ExtensibilityExample.ExtensibilityImplementation
{
    public class EditProfileDialogMethodsExcecutor
    {
        private const string EXTENSIBILITY_ERROR_MESSAGE_TITLE = "Extensibility error";
        private IEditProfileDialog editProfileDialog;

        public EditProfileDialogMethodsExcecutor(dynamic editProfileDialogCom)
        {
            // A failed cast here throws from the constructor, since it is not inside the guard.
            this.editProfileDialog = (IEditProfileDialog)editProfileDialogCom;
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
            ExecuteExtensibilityMethod(() => { this.editProfileDialog.SetAuthorizationContext(context); });
        }

        /// <summary>
        /// The defaults, a null parent handle and raiseEvent true, are passed straight through to
        /// Show unchanged.
        /// </summary>
        public void SendEditProfile(string docID, IProfileAttributesCollection attributes, object parentWindowHandle = null, bool raiseEvent = true)
        {
            ExecuteExtensibilityMethod(() => { this.editProfileDialog.Show(docID, attributes, parentWindowHandle, raiseEvent); });
        }
    }
}
