/*
 * Subscribes to a COM object's ProfileSelectionResultEvent at construction and formats each event
 * into a text block. The block ends with a separator line and is passed on through the
 * EventAreaDataChanged event. Handlers attached to EventAreaDataChanged receive only events raised
 * after they attach.
 */
using NetDocuments.Client.COM;
using NetDocuments.Client.COM.Interfaces;
using System;
using System.Text;

namespace ExtensibilityExample.ExtensibilityImplementation
{
    public class ProfileAttributesDialogEventsSubscriber
    {
        private object comObject;
        private const string EVENT_SEPARATOR = "----------------------------------------------------------------------------";

        public ProfileAttributesDialogEventsSubscriber(object comObject)
        {
            this.comObject = comObject;
            ((dynamic)comObject).ProfileSelectionResultEvent += new Action<object, IProfileSelectionEventArg>(ProfileSelectionResultEvent);
        }

        public event Action<string> EventAreaDataChanged;

        private void RaiseEventAreaDataChanged(string data)
        {
            // With no subscribers the formatted text is dropped.
            if (EventAreaDataChanged != null)
            {
                EventAreaDataChanged(data);
            }
        }

        #region ProfileAttributesDialog events

        private void ProfileSelectionResultEvent(object sender, IProfileSelectionEventArg arg)
        {
            StringBuilder str = new StringBuilder();
            str.AppendLine("ProfileSelectionResultEvent");
            // Casting to ExtensibilityResult prints the enum member name; a value with no named
            // member prints as its number.
            str.AppendLine($"Result - {(ExtensibilityResult)arg.Result}");
            // The attributes object is rendered through its ToString.
            str.AppendLine($"Attributes - {arg.ProfileAttributes}");
            str.AppendLine(EVENT_SEPARATOR);

            RaiseEventAreaDataChanged(str.ToString());
        }

        #endregion
    }
}
