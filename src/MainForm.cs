using System;
using System.Linq;
using System.Windows.Forms;
using NetDocuments.Client.COM.Interfaces;
using NetDocuments.Client.COM.Models;

namespace ExtensibilityExample
{
    /// <summary>
    /// Joins the client to one set of inputs, a button for each call and one event area. Each
    /// control is named after its label.
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Two columns, label then box, so each Input call fills one row; the box column takes the
        /// width left over.
        /// </summary>
        private readonly TableLayoutPanel inputs = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Top, AutoSize = true };
        private readonly FlowLayoutPanel options = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
        /// <summary>
        /// Tests find this box by the name "Event area".
        /// </summary>
        private readonly TextBox eventArea = new TextBox { Name = "Event area", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false };

        private readonly TextBox title, clientId, clientSecret, filePath, documentId, version, localFolder, cabinetId, containerId,
            documentName, navigationPath, fileTypes, selectedExtension, description, selectButtonCaption, profileAttributes;
        private readonly CheckBox addToRecents, showBrowseLocal, multipleSelection, createNewVersion, makeOfficial, checkOut, checkIn,
            showProfileAttribute, showProfileTemplates, workspaceOrganizingAttributesOnly;

        public MainForm()
        {
            this.Text = "Extensibility example";
            this.ClientSize = new System.Drawing.Size(1200, 740);
            var left = new Panel { Dock = DockStyle.Left, Width = 560, AutoScroll = true };
            // Docked controls are laid out from the last added to the first, so inputs end up at
            // the top, then options, then buttons.
            left.Controls.AddRange(new Control[] { this.buttons, this.options, this.inputs });
            // The Fill control must come first in the collection so it is docked last and takes
            // only what the left panel leaves.
            this.Controls.AddRange(new Control[] { this.eventArea, left });
            this.inputs.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.inputs.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));

            this.title = this.Input("Title", "Extensibility example");
            this.clientId = this.Input("Client id");
            this.clientSecret = this.Input("Client secret");
            this.filePath = this.Input("File path");
            this.documentId = this.Input("Document id");
            this.version = this.Input("Version");
            this.localFolder = this.Input("Local folder");
            this.cabinetId = this.Input("Cabinet id");
            this.containerId = this.Input("Container id");
            this.documentName = this.Input("Document name");
            this.navigationPath = this.Input("Navigation path");
            this.fileTypes = this.Input("File types");
            this.selectedExtension = this.Input("Selected extension");
            this.description = this.Input("Description");
            this.selectButtonCaption = this.Input("Select button caption", "Select");
            this.profileAttributes = this.Input("Profile attributes");

            this.addToRecents = this.Option("Add to recents");
            this.showBrowseLocal = this.Option("Show browse local");
            this.multipleSelection = this.Option("Multiple selection");
            this.createNewVersion = this.Option("Create new version");
            this.makeOfficial = this.Option("Make official");
            this.checkOut = this.Option("Check out");
            this.checkIn = this.Option("Check in");
            this.showProfileAttribute = this.Option("Show profile attribute");
            this.showProfileTemplates = this.Option("Show profile templates");
            this.workspaceOrganizingAttributesOnly = this.Option("Workspace organizing attributes only");

            // One client for the form's whole life; every button handler below captures it.
            var client = new ExtensibilityClient();
            client.EventAreaDataChanged += this.AppendEvent;

            this.Button("Sign in", () => client.AuthorizationExecutor.SendLoginRequest(this.title.Text, this.clientId.Text, this.clientSecret.Text, this.WindowHandle));
            this.Button("Save", () => client.ServiceExecutor.SendSaveRequest(this.filePath.Text, this.addToRecents.Checked));
            // Version is null for any text int.TryParse rejects, such as "v2", not only for empty
            // text.
            this.Button("Check out", () => client.ServiceExecutor.SendCheckoutRequest(this.documentId.Text, this.Version, this.addToRecents.Checked));
            this.Button("Check in", () => client.ServiceExecutor.SendCheckinRequest(this.filePath.Text));
            this.Button("Local document info", () => client.ShowLocalDocumentInfo(this.filePath.Text));
            this.Button("Download", () => client.ServiceExecutor.SendDownloadRequest(this.localFolder.Text, this.documentId.Text, this.Version, this.addToRecents.Checked));
            this.Button("Import", () => client.ServiceExecutor.SendImportRequest(this.filePath.Text, this.cabinetId.Text, this.containerId.Text, this.documentName.Text,
                this.documentId.Text, this.Version, this.createNewVersion.Checked, this.makeOfficial.Checked, this.Attributes, this.checkOut.Checked, this.addToRecents.Checked));
            this.Button("Edit profile", () => client.ServiceExecutor.SendEditProfile(this.documentId.Text, this.Attributes));
            this.Button("Open", () => client.OpenExecutor.SendOpenRequest(this.navigationPath.Text, this.fileTypes.Text, this.showBrowseLocal.Checked, this.multipleSelection.Checked, this.WindowHandle));
            this.Button("Select", () => client.OpenExecutor.SendSelectRequest(this.title.Text, this.selectButtonCaption.Text, this.fileTypes.Text, this.multipleSelection.Checked, this.WindowHandle));
            this.Button("Save as", () => client.SaveExecutor.SendSaveAsRequest(this.filePath.Text, this.fileTypes.Text, this.selectedExtension.Text, this.navigationPath.Text, this.cabinetId.Text,
                this.Attributes, this.documentName.Text, this.checkIn.Checked, this.makeOfficial.Checked, this.description.Text, this.WindowHandle, this.showBrowseLocal.Checked));
            this.Button("Select container", () => client.ContainerExecutor.SendShowContainerSelectionDialogRequest(this.title.Text, this.selectButtonCaption.Text, this.cabinetId.Text,
                this.Attributes, this.navigationPath.Text, this.showProfileAttribute.Checked, this.WindowHandle));
            this.Button("Add favorite workspace", () => client.ContainerExecutor.SendShowAddFavoriteWorkspaceDialogRequest(this.cabinetId.Text, this.WindowHandle));
            this.Button("Profile attributes", () => client.ProfileAttributesExecutor.SendShowRequest(this.cabinetId.Text, this.Attributes,
                this.showProfileTemplates.Checked, this.workspaceOrganizingAttributesOnly.Checked, this.WindowHandle));
            this.Button("Edit profile dialog", () => client.EditProfileExecutor.SendEditProfile(this.documentId.Text, this.Attributes, this.WindowHandle));
        }

        /// <summary>
        /// Reading Handle creates the window handle if there is none yet, so this value is never
        /// null.
        /// </summary>
        private int? WindowHandle => this.Handle.ToInt32();

        /// <summary>Empty is null.</summary>
        private int? Version => int.TryParse(this.version.Text, out int number) ? number : (int?)null;

        /// <summary>Typed as "id=value; id=value"; empty is null.</summary>
        private IProfileAttributesCollection Attributes
        {
            get
            {
                // Whitespace-only text gives null rather than an empty collection.
                if (string.IsNullOrWhiteSpace(this.profileAttributes.Text))
                    return null;

                var attributes = new ProfileAttributesCollection();
                // Pieces are split on ';' with blank ones skipped, then each on its first '='
                // only: "100=Client A; 200; 3=a=b" gives 100="Client A", 200="", 3="a=b". A
                // repeated id keeps its last value.
                foreach (string[] pair in this.profileAttributes.Text.Split(';').Where(pair => pair.Trim() != "").Select(pair => pair.Split(new[] { '=' }, 2)))
                {
                    attributes[pair[0].Trim()] = pair.Length > 1 ? pair[1].Trim() : "";
                }

                return attributes;
            }
        }

        private void AppendEvent(string data)
        {
            // AppendText adds no separator, so events run together unless their text ends with a
            // line break.
            this.eventArea.AppendText(data);
        }

        private TextBox Input(string label, string text = "")
        {
            // The label text is also the control's name, which tests pass to Controls.Find.
            var input = new TextBox { Name = label, Text = text, Dock = DockStyle.Fill };
            this.inputs.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
            this.inputs.Controls.Add(input);
            return input;
        }

        private CheckBox Option(string label)
        {
            var option = new CheckBox { Name = label, Text = label, AutoSize = true };
            this.options.Controls.Add(option);
            return option;
        }

        private void Button(string caption, Action click)
        {
            // Buttons are named by caption too. "Check out" and "Check in" are also check box
            // names, so a Find by those names returns two controls.
            var button = new Button { Name = caption, Text = caption, AutoSize = true };
            button.Click += (sender, e) => click();
            this.buttons.Controls.Add(button);
        }
    }
}
