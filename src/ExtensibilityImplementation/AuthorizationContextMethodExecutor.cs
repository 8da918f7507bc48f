/*
 * Wraps the login COM object as an IAuthorizationContext and starts interactive logins through it,
 * sending every call through a helper that turns any exception into an error message box.
 */
using System;
using System.Windows.Forms;
using ExtensibilityExample.Helpers;
using NetDocuments.Client.COM.Interfaces;

namespace ExtensibilityExample.ExtensibilityImplementation
{
   public class AuthorizationContextMethodExecutor
   {
      private const string EXTENSIBILITY_ERROR_MESSAGE_TITLE = "Extensibility error";

      private IAuthorizationContext authorizationContext;

      public AuthorizationContextMethodExecutor(dynamic loginCom)
      {
            authorizationContext = (IAuthorizationContext)loginCom;
      }

      /// <summary>
      /// Swallows exceptions after showing their message, so callers get no sign of failure beyond
      /// the dialog.
      /// </summary>
      private void ExecuteExtensibilityMethod(Action executeAction)
      {
         try
         {
            executeAction();
         }
         catch (Exception e)
         {
            MessageBox.Show(e.Message, EXTENSIBILITY_ERROR_MESSAGE_TITLE, MessageBoxButtons.OK, MessageBoxIcon.Error);
         }
      }
      

      public void SendLoginRequest(string title, string clientId, string clientSecret, int? parentWindowHandle)
      {
         this.ExecuteExtensibilityMethod(() =>
         {
            // parentWindowHandle may be null and is passed through unchanged.
            authorizationContext.Login(title, clientId, clientSecret, parentWindowHandle, true);
                
         });
      }
   }
}
