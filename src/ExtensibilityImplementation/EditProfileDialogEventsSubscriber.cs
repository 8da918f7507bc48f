/*
 * Listens for the edit-profile result event on a COM object and turns each result into a block of
 * text for subscribers. The constructor attaches the handler through dynamic binding; the handler
 * builds lines for result, document id and attributes, ends with a separator line, and raises
 * EventAreaDataChanged with the whole block.
 */
using NetDocuments.Client.COM;
using NetDocuments.Client.COM.Interfaces;
using System;
using System.Text;

namespace ExtensibilityExample.ExtensibilityImplementation
{
    public class EditProfileDialogEventsSubscriber
    {
        private object comObject;
        private const string EVENT_SEPARATOR = "----------------------------------------------------------------------------";
        public event Action<string> EventAreaDataChanged;

        public EditProfileDialogEventsSubscriber(dynamic comObject)
        {
            this.comObject = comObject;
            //This is the way for subscribe on events in dynamic .net object
            comObject.EditProfileResultEvent += new Action<object, IEditProfileEventArg>(EditProfileResultEvent);
        }

        private void RaiseEventAreaDataChanged(string data)
        {
            // With no subscribers attached, the formatted text is simply dropped.
            if (EventAreaDataChanged != null)
            {
                EventAreaDataChanged(data);
            }
        }

        private void EditProfileResultEvent(object sender, IEditProfileEventArg arg)
        {
            StringBuilder textToShow = new StringBuilder();
            textToShow.AppendLine("EditProfileResultEvent");
            // Casting to ExtensibilityResult prints the member name; a value outside the enum
            // prints as its number.
            textToShow.AppendLine(string.Format("Result - {0}", (ExtensibilityResult)arg.Result));
            textToShow.AppendLine(string.Format("DocumentId - {0}", arg.DocumentId));
            textToShow.AppendLine(string.Format("Attributes - {0}", arg.ProfileAttributes));
            textToShow.AppendLine(EVENT_SEPARATOR);
            RaiseEventAreaDataChanged(textToShow.ToString());
        }
    }
}
