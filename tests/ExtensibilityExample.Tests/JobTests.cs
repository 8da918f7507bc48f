/*
 * Runs each of the program's calls through the client's executors against the in-memory document
 * store, and checks the text that reaches the event list, read back through Last, LastValue and
 * Events. The store is reached through static calls, so documents from other tests stay in it;
 * tests that search by path, cabinet or extension build that value from a new Guid so that only
 * their own documents match. Several tests feed one call's output into the next, such as an id
 * from a save or a file path from a check-out.
 */
using System;
using System.IO;
using System.Linq;
using NetDocuments.Client.COM.Models;
using Xunit;

namespace ExtensibilityExample.Tests
{
    /// <summary>The program's calls, one test each, through the executors and subscribers.</summary>
    public class JobTests : SignedInClient
    {
        /// <summary>
        /// Takes ids and values in turn: ("100", "Client A", "200", "Matter 7") gives 100 → Client
        /// A and 200 → Matter 7. An odd count throws on the missing value, and a repeated id keeps
        /// its last value.
        /// </summary>
        private static ProfileAttributesCollection Attributes(params string[] idsAndValues)
        {
            var attributes = new ProfileAttributesCollection();
            for (int i = 0; i < idsAndValues.Length; i += 2)
                attributes[idsAndValues[i]] = idsAndValues[i + 1];
            return attributes;
        }

        [Fact]
        public void SignInAgainEndsTheEarlierSession()
        {
            string first = this.Last;
            string firstLoginId = this.LastValue("LoginId");
            this.Client.AuthorizationExecutor.SendLoginRequest("Tests", "client", "secret", null);

            Assert.StartsWith("NdLoginResultEvent", first);
            Assert.Contains("Result - Success", first);
            Assert.Contains($"UserName - {Environment.UserName}", first);
            // Events[1] is the logout, so a second sign-in ends the first session before it opens
            // a new one with a different LoginId.
            Assert.StartsWith("LogoutEvent", this.Events[1]);
            Assert.StartsWith("NdLoginResultEvent", this.Last);
            Assert.NotEqual(firstLoginId, this.LastValue("LoginId"));
        }

        [Fact]
        public void SaveMakesADocumentThenANewVersionOfIt()
        {
            string path = this.NewFile("Report.txt", "one");
            // The first save finds no local copy of the path, so the service creates a document at
            // version 1 and records the path as its local copy; the second save finds that copy
            // and adds version 2.
            this.Client.ServiceExecutor.SendSaveRequest(path, false);
            Assert.Contains($"OriginalFileName - {path}", this.Last);
            // SavedFileName is the document name, without the .txt that FileName keeps.
            Assert.Contains("SavedFileName - Report", this.Last);
            Assert.Contains("FileName - Report.txt", this.Last);
            Assert.Contains("Version - 1", this.Last);

            this.Client.ServiceExecutor.SendSaveRequest(path, false);
            Assert.StartsWith("NdSaveResultEvent", this.Last);
            Assert.Contains("Version - 2", this.Last);
        }

        [Fact]
        public void CheckoutWritesTheVersionIntoAWorkingFile()
        {
            string id = this.SavedDocument("Plan.txt", "draft");
            // The service writes the found version into the document's working folder, marks the
            // document checked out, records that file as its local copy and reports its path as
            // FilePath.
            this.Client.ServiceExecutor.SendCheckoutRequest(id, null, false);

            string filePath = this.LastValue("FilePath");
            Assert.StartsWith("NdCheckOutResultEvent", this.Last);
            Assert.Contains($"Identifier - {id}", this.Last);
            Assert.Equal("draft", File.ReadAllText(filePath));
        }

        [Fact]
        public void CheckinMakesTheCheckedOutFileTheNewVersionOnce()
        {
            string id = this.SavedDocument("Minutes.txt", "v1");
            this.Client.ServiceExecutor.SendCheckoutRequest(id, null, false);
            string filePath = this.LastValue("FilePath");
            File.WriteAllText(filePath, "v2");

            // The first check-in adds version 2 and clears the check-out flag, so the second
            // check-in of the same file is refused with a failure.
            this.Client.ServiceExecutor.SendCheckinRequest(filePath);
            Assert.StartsWith("NdCheckInResultEvent", this.Last);
            Assert.Contains("Result - Success", this.Last);
            // Local document info reports the newest version, which equals the count of versions,
            // here 2.
            Assert.Equal(2, this.Client.ServiceExecutor.SendGetLocalDocumentInfoRequest(filePath).Version);

            this.Client.ServiceExecutor.SendCheckinRequest(filePath);
            Assert.Contains("Result - Failure", this.Last);
        }

        [Fact]
        public void LocalDocumentInfoIsPushedForAKnownFile()
        {
            string id = this.SavedDocument("Letter.txt", "dear");
            // SavedDocument leaves the file under Folder with its given name, as a local copy of
            // the saved document, so its info is pushed as a LocalDocumentInfo text.
            this.Client.ShowLocalDocumentInfo(Path.Combine(this.Folder, "Letter.txt"));

            Assert.StartsWith("LocalDocumentInfo", this.Last);
            Assert.Contains($"Identifier - {id}", this.Last);
            Assert.Contains("FileName - Letter.txt", this.Last);
        }

        [Fact]
        public void DownloadWritesTheGivenVersionIntoTheFolder()
        {
            string id = this.SavedDocument("Budget.txt", "first");
            // Rewriting the saved file and saving it again adds version 2, so the download of
            // version 1 must bring back the first text.
            File.WriteAllText(Path.Combine(this.Folder, "Budget.txt"), "second");
            this.Client.ServiceExecutor.SendSaveRequest(Path.Combine(this.Folder, "Budget.txt"), false);
            string folder = Path.Combine(this.Folder, "downloads");

            this.Client.ServiceExecutor.SendDownloadRequest(folder, id, 1, false);
            Assert.StartsWith("DownloadResultEvent", this.Last);
            Assert.Contains("Version - 1", this.Last);
            Assert.Equal("first", File.ReadAllText(Path.Combine(folder, "Budget.txt")));
        }

        [Fact]
        public void ImportReportsEachFileThenTheCount()
        {
            string path = this.NewFile("Scan.pdf", "scan");
            this.Client.ServiceExecutor.SendImportRequest(path, "CAB", "/imports", "Scanned", null, null, false, false, null, false, false);

            // Events[0] is the sign-in; each file's DocumentImportedEvent comes before the single
            // DocumentsImportFinishedEvent, whose "1 of 1 imported" is printed under the
            // ImportRequests label.
            Assert.StartsWith("DocumentImportedEvent", this.Events[1]);
            Assert.Contains($"LocalFileName - {path}", this.Events[1]);
            Assert.Contains("Result - Success", this.Events[1]);
            Assert.StartsWith("DocumentsImportFinishedEvent", this.Last);
            Assert.Contains("ImportRequests - 1 of 1 imported", this.Last);
        }

        [Fact]
        public void EditProfileThroughTheServiceSetsTheAttributes()
        {
            string id = this.SavedDocument("Contract.txt", "terms");
            this.Client.ServiceExecutor.SendEditProfile(id, Attributes("100", "Client A", "200", "Matter 7"));

            Assert.StartsWith("EditProfileResultEvent", this.Last);
            Assert.Contains($"DocumentId - {id}", this.Last);
            // The expected text is the pairs written as id=value and joined by "; ", the way the
            // attribute collection prints itself.
            Assert.Contains("Attributes - 100=Client A; 200=Matter 7", this.Last);
        }

        [Fact]
        public void OpenWritesTheNewestDocumentUnderThePath()
        {
            // A fresh path keeps other tests' documents out. Old.txt sits at the path and New.txt,
            // imported later, in a sub-path, so the later document is expected even one level
            // down.
            string navigationPath = "/open/" + Guid.NewGuid().ToString("N");
            this.Client.ServiceExecutor.SendImportRequest(this.NewFile("Old.txt", "old"), "CAB", navigationPath, null, null, null, false, false, null, false, false);
            this.Client.ServiceExecutor.SendImportRequest(this.NewFile("New.txt", "new"), "CAB", navigationPath + "/sub", null, null, null, false, false, null, false, false);

            this.Client.OpenExecutor.SendOpenRequest(navigationPath, "txt", false, false, null);
            Assert.StartsWith("NdOpenResultEvent", this.Last);
            Assert.Contains("FileName - New.txt", this.Last);
            Assert.Contains("Result - Success", this.Last);
        }

        [Fact]
        public void SelectListsTheDocumentsOfTheFileTypes()
        {
            // A random extension matches only the two files saved here; with multi-selection both
            // are listed, and without it exactly one FileName line is.
            string extension = "x" + Guid.NewGuid().ToString("N").Substring(0, 6);
            this.SavedDocument("First." + extension, "1");
            this.SavedDocument("Second." + extension, "2");

            this.Client.OpenExecutor.SendSelectRequest("Pick", "Select", extension, true, null);
            Assert.StartsWith("SelectResultEvent", this.Last);
            Assert.Contains("FileName - First." + extension, this.Last);
            Assert.Contains("FileName - Second." + extension, this.Last);

            this.Client.OpenExecutor.SendSelectRequest("Pick", "Select", extension, false, null);
            Assert.Single(this.Last.Split('\n'), line => line.Contains("FileName - "));
        }

        [Fact]
        public void SaveAsMakesANewDocumentWithTheGivenNameAndExtension()
        {
            string path = this.NewFile("notes.txt", "text");
            // "md" is chosen from "txt,md", so the new document is named Memo.md although the
            // source is notes.txt; afterwards the source path is known as a local copy.
            this.Client.SaveExecutor.SendSaveAsRequest(path, "txt,md", "md", "/memos", "CAB", Attributes("1", "a"), "Memo", false, false, "A memo", null, false);

            Assert.StartsWith("NdSaveAsResultEvent", this.Last);
            Assert.Contains("SavedFileName - Memo", this.Last);
            Assert.Contains("FileName - Memo.md", this.Last);
            Assert.Contains("Cabinet - CAB", this.Last);
            Assert.NotNull(this.Client.ServiceExecutor.SendGetLocalDocumentInfoRequest(path));
        }

        [Fact]
        public void ContainerSelectionGivesTheSameIdForTheSamePath()
        {
            this.Client.ContainerExecutor.SendShowContainerSelectionDialogRequest("Where", "Select", "CAB", Attributes("5", "x"), "/clients/acme", true, null);
            string first = this.Last;
            string containerId = this.LastValue("ContainerId");
            // The second call has no attributes and showProfileAttribute false, yet the same path
            // must give the same ContainerId.
            this.Client.ContainerExecutor.SendShowContainerSelectionDialogRequest("Where", "Select", "CAB", null, "/clients/acme", false, null);

            Assert.StartsWith("ContainerSelectionResultEvent", first);
            Assert.Contains("ContainerPath - /clients/acme", first);
            Assert.Contains("ProfileAttributes - 5=x", first);
            Assert.Equal(containerId, this.LastValue("ContainerId"));
        }

        [Fact]
        public void FavoriteWorkspaceIsTheLastSelectedContainer()
        {
            // A new cabinet has no selected container, so adding a favorite is a cancel until a
            // container is selected in it; after that, the favorite is that container with its
            // attributes.
            string cabinet = Guid.NewGuid().ToString("N");
            this.Client.ContainerExecutor.SendShowAddFavoriteWorkspaceDialogRequest(cabinet, null);
            Assert.Contains("Result - Cancel", this.Last);

            this.Client.ContainerExecutor.SendShowContainerSelectionDialogRequest("Where", "Select", cabinet, Attributes("9", "y"), "/work", false, null);
            string containerId = this.LastValue("ContainerId");
            this.Client.ContainerExecutor.SendShowAddFavoriteWorkspaceDialogRequest(cabinet, null);
            Assert.StartsWith("AddFavoriteWorkspaceResultEvent", this.Last);
            Assert.Contains($"WorkspaceId - {containerId}", this.Last);
            Assert.Contains("Attributes - 9=y", this.Last);
        }

        [Fact]
        public void ProfileAttributesDialogReturnsTheChoice()
        {
            // The dialog opens no window: non-empty attributes are taken as the choice and
            // returned with Success.
            this.Client.ProfileAttributesExecutor.SendShowRequest("CAB", Attributes("1", "one"));

            Assert.StartsWith("ProfileSelectionResultEvent", this.Last);
            Assert.Contains("Result - Success", this.Last);
            Assert.Contains("Attributes - 1=one", this.Last);
        }

        [Fact]
        public void EditProfileDialogAddsToTheAttributes()
        {
            string id = this.SavedDocument("Brief.txt", "brief");
            this.Client.EditProfileExecutor.SendEditProfile(id, Attributes("1", "a"));
            // The second edit keeps attribute 1 and adds 2, so edits merge into the profile rather
            // than replace it.
            this.Client.EditProfileExecutor.SendEditProfile(id, Attributes("2", "b"));

            Assert.StartsWith("EditProfileResultEvent", this.Last);
            Assert.Contains("Attributes - 1=a; 2=b", this.Last);
        }
    }
}
