/*
 * Relays login and logout notifications from a late-bound login COM object as text and
 * state-change events. The constructor stores the object and attaches handlers to its
 * LoginResultEvent and LogoutEvent. Each handler builds a block of lines ending in a separator,
 * raises EventAreaDataChanged with that text, then raises ObjectStateChange. The same stored
 * object is also exposed through the AuthorizationContext interface.
 */
using System;
using System.Dynamic;
using System.Text;
using ExtensibilityExample.Helpers;
using NetDocuments.Client.COM;
using NetDocuments.Client.COM.Interfaces;

namespace ExtensibilityExample.ExtensibilityImplementation
{
   public class AuthorizationContextEventsSubscriber
   {
      public event Action<string> EventAreaDataChanged;
      public event Action ObjectStateChange;
      private dynamic loginCom;

      private const string EVENT_SEPARATOR = "----------------------------------------------------------------------------";

      /// <summary>
      /// Casts the stored object on every read rather than keeping a typed reference, so the
      /// conversion happens again each time and fails at run time if the object does not implement
      /// the interface.
      /// </summary>
      public IAuthorizationContext AuthorizationContext => (IAuthorizationContext)loginCom;

      public AuthorizationContextEventsSubscriber(dynamic loginCom)
      {
         this.loginCom = loginCom;

         //* Subscription to standard events *//
         loginCom.LoginResultEvent += new Action<object, ILoginEventArg>(LoginResultEvent);
            // Handlers are attached through dynamic binding, so the event names are resolved only
            // at run time, not checked by the compiler.
            loginCom.LogoutEvent += new Action<object, ILogoutEventArg>(LogoutEvent);
      }


      private void RaiseEventAreaDataChanged(string data)
      {
         // Checked so that raising with no subscribers does nothing instead of throwing
         // NullReferenceException.
         if (this.EventAreaDataChanged != null)
         {
            EventAreaDataChanged(data);
         }
      }

      private void RaiseObjectStateChange()
      {
         if (ObjectStateChange != null)
         {
            ObjectStateChange();
         }
      }

      private void LoginResultEvent(object sender, ILoginEventArg arg)
      {
         StringBuilder loginResultEventData = new StringBuilder();

         loginResultEventData.AppendLine($"NdLoginResultEvent");
         loginResultEventData.AppendLine($"Result - {(ExtensibilityResult)arg.Result}");
         loginResultEventData.AppendLine($"LoginId - {arg.LoginId}");
         loginResultEventData.AppendLine($"UserName - {arg.UserName}");
         loginResultEventData.AppendLine($"RefreshToken - {arg.RefreshToken}");
         loginResultEventData.AppendLine($"AccessToken - {arg.AccessToken}");
         loginResultEventData.AppendLine($"ExpirationDate - {arg.ExpirationDate}");
         loginResultEventData.AppendLine(EVENT_SEPARATOR);

         this.RaiseEventAreaDataChanged(loginResultEventData.ToString());

         // Raised after the text so listeners receive the event entry before reacting to the new
         // login state.
         this.RaiseObjectStateChange();
      }

      private void LogoutEvent(object sender, ILogoutEventArg arg)
      {
         StringBuilder logoutEventData = new StringBuilder();

         logoutEventData.AppendLine("LogoutEvent");
         logoutEventData.AppendLine(EVENT_SEPARATOR);

         this.RaiseEventAreaDataChanged(logoutEventData.ToString());

         this.RaiseObjectStateChange();
      }
   }
}
