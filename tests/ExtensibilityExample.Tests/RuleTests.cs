/*
 * Checks the edge rules that the other tests lean on: missing info prints as empty text; an
 * unknown id, version or file fails and carries no info; nothing to pick is a cancel; and
 * importing into an existing document adds a version, replaces one, or fails.
 */
using System;
using System.IO;
using ExtensibilityExample.Helpers;
using NetDocuments.Client.COM.Interfaces;
using Xunit;

namespace ExtensibilityExample.Tests
{
    /// <summary>The rules that the jobs rest on: text of missing info, failures, cancels and imports into a document.</summary>
    public class RuleTests : SignedInClient
    {
        [Fact]
        public void MissingInfoIsEmptyText()
        {
            Assert.Equal("", ((IDocumentInfo)null).InfoToString());
            Assert.Equal("", ((IDocumentInfoCollection)null).InfoCollectionToString());

            // A file that was never saved has no local copy, so no info follows it and no
            // DocumentInfo: section is printed.
            this.Client.ShowLocalDocumentInfo(this.NewFile("Unknown.txt", "?"));
            Assert.StartsWith("LocalDocumentInfo", this.Last);
            Assert.DoesNotContain("DocumentInfo:", this.Last);
        }

        [Fact]
        public void AnUnknownDocumentVersionOrFileIsAFailureWithNoInfo()
        {
            string id = this.SavedDocument("Known.txt", "k");

            this.Client.ServiceExecutor.SendCheckoutRequest("no-such-id", null, false);
            Assert.Contains("Result - Failure", this.Last);
            Assert.DoesNotContain("DocumentInfo:", this.Last);
            // Known.txt has only version 1, so asking for version 2 finds nothing.
            this.Client.ServiceExecutor.SendDownloadRequest(this.Folder, id, 2, false);
            Assert.Contains("Result - Failure", this.Last);
            Assert.DoesNotContain("DocumentInfo:", this.Last);
            // With no file on disk, the service's Save skips the store and raises its event
            // without a success.
            this.Client.ServiceExecutor.SendSaveRequest(Path.Combine(this.Folder, "Missing.txt"), false);
            Assert.Contains("Result - Failure", this.Last);
            this.Client.EditProfileExecutor.SendEditProfile("no-such-id", null);
            Assert.Contains("Result - Failure", this.Last);
        }

        [Fact]
        public void NothingToChooseIsACancel()
        {
            this.Client.OpenExecutor.SendOpenRequest("/nowhere/" + Guid.NewGuid(), "", false, false, null);
            Assert.Contains("Result - Cancel", this.Last);
            this.Client.OpenExecutor.SendSelectRequest("Pick", "Select", "none" + Guid.NewGuid().ToString("N"), true, null);
            Assert.Contains("Result - Cancel", this.Last);
            this.Client.ProfileAttributesExecutor.SendShowRequest("CAB", null);
            Assert.Contains("Result - Cancel", this.Last);
        }

        [Fact]
        public void ImportIntoADocumentAddsOrReplacesAVersion()
        {
            string id = this.SavedDocument("Deed.txt", "v1");
            string update = this.NewFile("Update.txt", "v2");
            string folder = Path.Combine(this.Folder, "out");

            // CreateNewVersion makes the file version 2 (the count of versions plus one), and
            // MakeOfficial marks it official; a download with a null version then gets that newest
            // version.
            this.Client.ServiceExecutor.SendImportRequest(update, null, null, null, id, null, true, true, null, false, false);
            this.Client.ServiceExecutor.SendDownloadRequest(folder, id, null, false);
            Assert.Contains("Version - 2", this.Last);
            Assert.Contains("IsOfficialVersion - True", this.Last);

            File.WriteAllText(update, "v1 again");
            // Without CreateNewVersion, version 1 gets the file's content in place, so no third
            // version is made.
            this.Client.ServiceExecutor.SendImportRequest(update, null, null, null, id, 1, false, false, null, false, false);
            this.Client.ServiceExecutor.SendDownloadRequest(folder, id, 1, false);
            Assert.Equal("v1 again", File.ReadAllText(Path.Combine(folder, "Deed.txt")));

            // Version 7 is not found, so the request imports nothing, and the finished event
            // reports 0 of 1 as a failure because not every request was imported.
            this.Client.ServiceExecutor.SendImportRequest(update, null, null, null, id, 7, false, false, null, false, false);
            Assert.Contains("Result - Failure", this.Last);
            Assert.Contains("ImportRequests - 0 of 1 imported", this.Last);
        }
    }
}
