using System;
using ExtensibilityExample.ExtensibilityImplementation;
using ExtensibilityExample.Helpers;
using NetDocuments.Client.COM;
using NetDocuments.Client.COM.Interfaces;

namespace ExtensibilityExample
{
    /// <summary>
    /// Creates the seven client components, each with its executor and its events subscriber, and
    /// joins them: every subscriber's text comes out of EventAreaDataChanged, and each sign-in or
    /// sign-out hands the authorization context to the six other components.
    /// </summary>
    public class ExtensibilityClient
    {
        /// <summary>
        /// Raised with the text of any of the seven subscribers and with the local document info;
        /// with no handler joined, the text is dropped.
        /// </summary>
        public event Action<string> EventAreaDataChanged;

        public readonly AuthorizationContextMethodExecutor AuthorizationExecutor;
        public readonly ExtensibilityServiceMethodsExecutor ServiceExecutor;
        public readonly DocumentOpenDialogMethodsExcecutor OpenExecutor;
        public readonly DocumentSaveDialogMethodsExcecutor SaveExecutor;
        public readonly ContainerDialogMethodsExcecutor ContainerExecutor;
        public readonly ProfileAttributesDialogMethodsExcecutor ProfileAttributesExecutor;
        public readonly EditProfileDialogMethodsExcecutor EditProfileExecutor;

        /// <summary>
        /// The only subscriber kept in a field, since ShowLocalDocumentInfo pushes its text through
        /// it; the other six are reached only through the handlers joined below.
        /// </summary>
        private readonly ExtensibilityServiceEventsSubscriber serviceSubscriber;

        public ExtensibilityClient()
        {
            var loginCom = new AuthorizationContext();
            var serviceCom = new ExtensibilityService();
            var openCom = new DocumentOpenDialog();
            var saveCom = new DocumentSaveDialog();
            var containersCom = new ContainersDialog();
            var profileAttributesCom = new ProfileAttributesDialog();
            var editProfileCom = new EditProfileDialog();

            // Each executor and its subscriber are given the same COM object, so a call and its
            // result event meet on one component.
            this.AuthorizationExecutor = new AuthorizationContextMethodExecutor(loginCom);
            this.ServiceExecutor = new ExtensibilityServiceMethodsExecutor(serviceCom);
            this.OpenExecutor = new DocumentOpenDialogMethodsExcecutor(openCom);
            this.SaveExecutor = new DocumentSaveDialogMethodsExcecutor(saveCom);
            this.ContainerExecutor = new ContainerDialogMethodsExcecutor(containersCom);
            this.ProfileAttributesExecutor = new ProfileAttributesDialogMethodsExcecutor(profileAttributesCom);
            this.EditProfileExecutor = new EditProfileDialogMethodsExcecutor(editProfileCom);

            var authorizationSubscriber = new AuthorizationContextEventsSubscriber(loginCom);
            this.serviceSubscriber = new ExtensibilityServiceEventsSubscriber(serviceCom);
            authorizationSubscriber.EventAreaDataChanged += this.RaiseEventAreaDataChanged;
            this.serviceSubscriber.EventAreaDataChanged += this.RaiseEventAreaDataChanged;
            new DocumentOpenDialogEventsSubscriber(openCom).EventAreaDataChanged += this.RaiseEventAreaDataChanged;
            new DocumentSaveDialogEventsSubscriber(saveCom).EventAreaDataChanged += this.RaiseEventAreaDataChanged;
            new ContainerDialogEventsSubscriber(containersCom).EventAreaDataChanged += this.RaiseEventAreaDataChanged;
            new ProfileAttributesDialogEventsSubscriber(profileAttributesCom).EventAreaDataChanged += this.RaiseEventAreaDataChanged;
            new EditProfileDialogEventsSubscriber(editProfileCom).EventAreaDataChanged += this.RaiseEventAreaDataChanged;

            // On each state change, the context the subscriber now holds goes to the six other
            // components, so they all act for the same session. The authorization component is not
            // sent its own context.
            authorizationSubscriber.ObjectStateChange += () =>
            {
                IAuthorizationContext context = authorizationSubscriber.AuthorizationContext;
                this.ServiceExecutor.SendSetAuthorizationContext(context);
                this.OpenExecutor.SendSetAuthorizationContext(context);
                this.SaveExecutor.SendSetAuthorizationContext(context);
                this.ContainerExecutor.SendSetAuthorizationContext(context);
                this.ProfileAttributesExecutor.SendSetAuthorizationContext(context);
                this.EditProfileExecutor.SendSetAuthorizationContext(context);
            };
        }

        /// <summary>Pushes the local document info of the file, under a header line, through the service subscriber.</summary>
        public void ShowLocalDocumentInfo(string fullFileName)
        {
            // The pushed text starts with the header line "LocalDocumentInfo", which is what the
            // tests look for.
            IDocumentInfo info = this.ServiceExecutor.SendGetLocalDocumentInfoRequest(fullFileName);
            this.serviceSubscriber.PushEvent("LocalDocumentInfo" + Environment.NewLine + info.InfoToString());
        }

        private void RaiseEventAreaDataChanged(string data)
        {
            this.EventAreaDataChanged?.Invoke(data);
        }
    }
}
