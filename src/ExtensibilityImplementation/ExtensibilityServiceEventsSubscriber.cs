/*
 * Turns notifications from a late-bound COM object into readable text blocks for a log or display
 * area. The constructor attaches seven handlers to the object's events. Each handler writes an
 * event name, the result cast to ExtensibilityResult and that event's own fields, one per line,
 * then closes with the separator line and passes the block out through EventAreaDataChanged.
 * PushEvent lets callers add their own text in the same block format. Blocks are raised only while
 * something is subscribed to EventAreaDataChanged; with no subscriber they are dropped.
 */
using ExtensibilityExample.Helpers;
using NetDocuments.Client.COM;
using NetDocuments.Client.COM.Interfaces;
using System;
using System.Runtime;
using System.Text;

namespace ExtensibilityExample.ExtensibilityImplementation
{
    public class ExtensibilityServiceEventsSubscriber
    {
        /// <summary>
        /// Each invocation carries one whole multi-line block, ending in the separator line and a
        /// newline, so a listener can append it straight onto its text.
        /// </summary>
        public event Action<string> EventAreaDataChanged;

        private void RaiseEventAreaDataChanged(string data)
        {
            // With no subscriber the formatted text is discarded instead of causing a null
            // delegate call.
            if (EventAreaDataChanged != null)
                EventAreaDataChanged(data);
        }

        private dynamic comObject;

        /// <summary>
        /// Ends every block so that consecutive entries stay visually apart once appended together.
        /// </summary>
        private const string EVENT_SEPARATOR = "----------------------------------------------------------------------------";

        /// <summary>
        /// Subscriptions are made once, here, so handlers fire from construction on for as long as
        /// the COM object keeps raising its events.
        /// </summary>
        public ExtensibilityServiceEventsSubscriber(dynamic comObject)
        {
            this.comObject = comObject;

            // Because comObject is dynamic, each += binds at run time; an event name or delegate
            // type that does not match what the object exposes fails when the constructor runs,
            // not at compile time.
            comObject.SaveResultEvent += new Action<dynamic, ISaveEventArg>(SaveResultEvent);
            comObject.CheckInResultEvent += new Action<dynamic, ICheckInEventArg>(CheckInResultEvent);
            comObject.CheckOutResultEvent += new Action<dynamic, IProcessDocumentEventArg>(CheckOutResultEvent);
            comObject.DownloadResultEvent += new Action<dynamic, IDownloadEventArg>(DownloadResultEvent);
            comObject.DocumentImportedEvent += new Action<dynamic, IDocumentImportedEventArg>(DocumentImportedEvent);
            comObject.DocumentsImportFinishedEvent += new Action<dynamic, IDocumentsImportFinishedEventArg>(DocumentsImportFinishedEvent);
            comObject.EditProfileResultEvent += new Action<dynamic, IEditProfileEventArg>(EditProfileResultEvent);
        }

        /// <summary>
        /// For example, PushEvent("Started") raises "Started", a newline, the separator and another
        /// newline, the same shape the event handlers produce.
        /// </summary>
        public void PushEvent(string data)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(data);
            stringBuilder.AppendLine(EVENT_SEPARATOR);

            RaiseEventAreaDataChanged(stringBuilder.ToString());
        }

        private void SaveResultEvent(dynamic sender, ISaveEventArg arg)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("NdSaveResultEvent");
            // The enum cast makes the format print the member name for known values; a number with
            // no matching member prints as the number itself.
            stringBuilder.AppendLine(string.Format("Result - {0}", (ExtensibilityResult)arg.Result));
            stringBuilder.AppendLine(string.Format("OriginalFileName - {0}", arg.OriginalFileName));
            stringBuilder.AppendLine(string.Format("SavedFileName - {0}", arg.SavedFileName));
            // InfoToString is null-safe, so an argument without document info adds an empty line.
            stringBuilder.AppendLine(arg.DocumentInfo.InfoToString());
            stringBuilder.AppendLine(EVENT_SEPARATOR);

            RaiseEventAreaDataChanged(stringBuilder.ToString());
        }

        /// <summary>
        /// Check-in reports only its result, so its block has just the name, the result and the
        /// separator.
        /// </summary>
        private void CheckInResultEvent(dynamic sender, ICheckInEventArg arg)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("NdCheckInResultEvent");
            stringBuilder.AppendLine(string.Format("Result - {0}", (ExtensibilityResult)arg.Result));
            stringBuilder.AppendLine(EVENT_SEPARATOR);

            RaiseEventAreaDataChanged(stringBuilder.ToString());
        }

        private void CheckOutResultEvent(dynamic sender, IProcessDocumentEventArg arg)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("NdCheckOutResultEvent");
            stringBuilder.AppendLine(string.Format("Result - {0}", (ExtensibilityResult)arg.Result));
            stringBuilder.AppendLine(string.Format("FilePath - {0}", arg.FilePath));
            stringBuilder.AppendLine(arg.DocumentInfo.InfoToString());
            stringBuilder.AppendLine(EVENT_SEPARATOR);

            RaiseEventAreaDataChanged(stringBuilder.ToString());
        }

        private void DownloadResultEvent(dynamic sender, IDownloadEventArg arg)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("DownloadResultEvent");
            stringBuilder.AppendLine(string.Format("Result - {0}", (ExtensibilityResult)arg.Result));
            stringBuilder.AppendLine(string.Format("FilePath - {0}", arg.FilePath));
            stringBuilder.AppendLine(arg.DocumentInfo.InfoToString());
            stringBuilder.AppendLine(EVENT_SEPARATOR);

            RaiseEventAreaDataChanged(stringBuilder.ToString());
        }

        private void DocumentImportedEvent(dynamic sender, IDocumentImportedEventArg arg)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("DocumentImportedEvent");
            stringBuilder.AppendLine(string.Format("Result - {0}", (ExtensibilityResult)arg.Result));
            stringBuilder.AppendLine(string.Format("LocalFileName - {0}", arg.LocalFileName));
            // ToString is called directly here, so ImportRequest must be non-null, whereas the
            // other fields go through string.Format, which renders null as empty text.
            stringBuilder.AppendLine(string.Format("ImportRequest - {0}", arg.ImportRequest.ToString()));
            stringBuilder.AppendLine(EVENT_SEPARATOR);
            RaiseEventAreaDataChanged(stringBuilder.ToString());
        }

        private void DocumentsImportFinishedEvent(dynamic sender, IDocumentsImportFinishedEventArg arg)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("DocumentsImportFinishedEvent");
            stringBuilder.AppendLine(string.Format("Result - {0}", (ExtensibilityResult)arg.Result));
            stringBuilder.AppendLine(string.Format("ImportRequests - {0}", arg.ImportResult));
            stringBuilder.AppendLine(EVENT_SEPARATOR);
            RaiseEventAreaDataChanged(stringBuilder.ToString());
        }

        private void EditProfileResultEvent(dynamic sender, IEditProfileEventArg arg)
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("EditProfileResultEvent");
            stringBuilder.AppendLine(string.Format("Result - {0}", (ExtensibilityResult)arg.Result));
            // The profile attributes object is written with its own string form, so what appears
            // depends on that type's ToString.
            stringBuilder.AppendLine(string.Format("DocumentId - {0}", arg.DocumentId));
            stringBuilder.AppendLine(string.Format("Attributes - {0}", arg.ProfileAttributes));
            stringBuilder.AppendLine(EVENT_SEPARATOR);

            RaiseEventAreaDataChanged(stringBuilder.ToString());
        }
    }
}
