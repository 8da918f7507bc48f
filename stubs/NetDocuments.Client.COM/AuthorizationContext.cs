// Stand-in for the client library's sign-in component, which cannot be had here: no window and no
// server; a client id and a secret open a session for the machine's user.
using System;
using System.Security.Cryptography;
using NetDocuments.Client.COM.Interfaces;

namespace NetDocuments.Client.COM
{
    public class AuthorizationContext : IAuthorizationContext
    {
        public event Action<object, ILoginEventArg> LoginResultEvent;
        public event Action<object, ILogoutEventArg> LogoutEvent;

        /// <summary>The open session's login result; null while no session is open.</summary>
        internal ResultEventArg Session { get; private set; }

        public void Login(string title, string clientId, string clientSecret, int? parentWindowHandle, bool raiseEvent)
        {
            var arg = new ResultEventArg();
            if (!string.IsNullOrEmpty(clientId) && !string.IsNullOrEmpty(clientSecret))
            {
                if (Session != null)
                {
                    Session = null;
                    if (raiseEvent)
                        LogoutEvent?.Invoke(this, new ResultEventArg());
                }

                arg.Result = (int)ExtensibilityResult.Success;
                arg.LoginId = Guid.NewGuid().ToString();
                arg.UserName = Environment.UserName;
                arg.AccessToken = NewToken();
                arg.RefreshToken = NewToken();
                arg.ExpirationDate = DateTime.Now.AddHours(1);
                Session = arg;
            }

            if (raiseEvent)
                LoginResultEvent?.Invoke(this, arg);
        }

        private static string NewToken()
        {
            var bytes = new byte[32];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(bytes);
            return Convert.ToBase64String(bytes);
        }
    }

    /// <summary>
    /// What the components behind the sign-in share: each call is refused until SetAuthorizationContext
    /// has handed over the sign-in component with a session open.
    /// </summary>
    public abstract class DocumentComponent
    {
        private AuthorizationContext authorizationContext;

        public void SetAuthorizationContext(IAuthorizationContext context)
        {
            authorizationContext = context as AuthorizationContext;
        }

        /// <summary>The signed-in user's name; throws while no session is open.</summary>
        protected string SignedInUser()
        {
            return authorizationContext?.Session?.UserName
                ?? throw new InvalidOperationException("Not signed in: sign in first.");
        }
    }
}
