/*
 * Turns the save dialog's save-as result callback into a formatted text block and passes it to
 * EventAreaDataChanged listeners. The constructor attaches the handler to the COM object. Each
 * callback then yields one report: the result, the original and saved file names, the document
 * info, and a closing separator.
 */
using ExtensibilityExample.Helpers;
using NetDocuments.Client.COM;
using NetDocuments.Client.COM.Interfaces;
using System;
using System.Text;

namespace ExtensibilityExample.ExtensibilityImplementation
{
	public class DocumentSaveDialogEventsSubscriber
	{
		#region Public members

		public event Action<string> EventAreaDataChanged;

		#endregion Public members

		#region Private fields

		private const string EVENT_SEPARATOR = "----------------------------------------------------------------------------";

		/// <summary>
		/// Held as dynamic, so SaveAsResultEvent binds at run time and a missing event throws from
		/// the constructor.
		/// </summary>
		private dynamic comObject;

		#endregion Private fields

		#region Constructors

		public DocumentSaveDialogEventsSubscriber(object comObject)
		{
			this.comObject = comObject;

			this.comObject.SaveAsResultEvent += new Action<object, ISaveEventArg>(this.SaveAsResultEvent);
		}

		#endregion Constructors

		#region Private methods

		/// <summary>
		/// With no listener, the report is discarded.
		/// </summary>
		private void RaiseEventAreaDataChanged(string data)
		{
			if (this.EventAreaDataChanged != null)
			{
				this.EventAreaDataChanged.Invoke(data);
			}
		}

		private void SaveAsResultEvent(object sender, ISaveEventArg arg)
		{
			var sb = new StringBuilder();

			sb.AppendLine("NdSaveAsResultEvent");
			sb.AppendLine(string.Format("Result - {0}", (ExtensibilityResult)arg.Result));
			sb.AppendLine(string.Format("OriginalFileName - {0}", arg.OriginalFileName));
			sb.AppendLine(string.Format("SavedFileName - {0}", arg.SavedFileName));
			// InfoToString is null-safe, so an event with no DocumentInfo adds an empty line.
			sb.AppendLine(arg.DocumentInfo.InfoToString());
			sb.AppendLine(EVENT_SEPARATOR);

			this.RaiseEventAreaDataChanged(sb.ToString());
		}

		#endregion Private methods
	}
}
