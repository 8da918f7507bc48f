using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ExtensibilityExample.Tests
{
    /// <summary>A client joined as the main form joins it, signed in, with every text block it brings back and a folder of its own.</summary>
    public abstract class SignedInClient
    {
        protected readonly ExtensibilityClient Client = new ExtensibilityClient();
        protected readonly List<string> Events = new List<string>();
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "ExtensibilityExample.Tests", Guid.NewGuid().ToString("N"));

        protected SignedInClient()
        {
            Directory.CreateDirectory(this.Folder);
            this.Client.EventAreaDataChanged += this.Events.Add;
            this.Client.AuthorizationExecutor.SendLoginRequest("Tests", "client", "secret", null);
        }

        protected string Last => this.Events.Last();

        /// <summary>The value of the labelled line of the last text block.</summary>
        protected string LastValue(string label)
        {
            return this.Last.Split('\n').Single(line => line.StartsWith(label + " - ")).Substring(label.Length + 3).Trim();
        }

        protected string NewFile(string name, string content)
        {
            string path = Path.Combine(this.Folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>Saves a new file as a document and returns its id.</summary>
        protected string SavedDocument(string name, string content)
        {
            string path = this.NewFile(name, content);
            this.Client.ServiceExecutor.SendSaveRequest(path, false);
            return this.Client.ServiceExecutor.SendGetLocalDocumentInfoRequest(path).Identifier;
        }
    }
}
