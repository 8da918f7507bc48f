// Stand-in for the client library's containers dialog, which cannot be had here: no window; it
// selects the container that the call proposes.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using NetDocuments.Client.COM.Interfaces;

namespace NetDocuments.Client.COM
{
    public class ContainersDialog : DocumentComponent, IContainersDialog
    {
        public event Action<object, IContainerSelectionResultEventArg> ContainerSelectionResultEvent;
        public event Action<object, IAddFavoriteWorkspaceResultEventArg> AddFavoriteWorkspaceResultEvent;

        /// <summary>The container last selected in each cabinet, with its attributes.</summary>
        private readonly Dictionary<string, ResultEventArg> lastSelected = new Dictionary<string, ResultEventArg>();

        /// <summary>Selects the container at that path; the same cabinet and path always give the same container id.</summary>
        public void ShowContainerSelectionDialog(string dialogTitle, string selectButtonCaption, string cabinetId, IProfileAttributesCollection attributes,
            string initialNavigationPath, bool showProfileAttribute, int? parentWindowHandle, bool raiseEvent)
        {
            SignedInUser();
            byte[] hash;
            using (var md5 = MD5.Create())
                hash = md5.ComputeHash(Encoding.UTF8.GetBytes(cabinetId + "/" + initialNavigationPath));
            string containerId = BitConverter.ToString(hash, 0, 4).Replace("-", "");
            lastSelected[cabinetId ?? ""] = new ResultEventArg { ContainerId = containerId, ProfileAttributes = attributes };
            var arg = new ResultEventArg
            {
                Result = (int)ExtensibilityResult.Success,
                CabinetId = cabinetId,
                ContainerId = containerId,
                ContainerPath = initialNavigationPath,
                ProfileAttributes = showProfileAttribute ? attributes : null
            };

            if (raiseEvent)
                ContainerSelectionResultEvent?.Invoke(this, arg);
        }

        /// <summary>The container last selected in the cabinet becomes a favourite workspace; none yet is a cancel.</summary>
        public void ShowAddFavoriteWorkspaceDialog(string cabinetId, int? parentWindowHandle, bool raiseEvent)
        {
            SignedInUser();
            ResultEventArg selected;
            var arg = new ResultEventArg { Result = (int)ExtensibilityResult.Cancel };
            if (lastSelected.TryGetValue(cabinetId ?? "", out selected))
            {
                arg.Result = (int)ExtensibilityResult.Success;
                arg.WorkspaceId = selected.ContainerId;
                arg.Attributes = selected.ProfileAttributes;
            }

            if (raiseEvent)
                AddFavoriteWorkspaceResultEvent?.Invoke(this, arg);
        }
    }
}
