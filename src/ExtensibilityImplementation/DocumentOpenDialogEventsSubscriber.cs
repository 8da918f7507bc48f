/*
 * Turns the open dialog's open and select result callbacks into formatted text blocks and hands
 * each block to EventAreaDataChanged listeners. The constructor attaches both handlers to the COM
 * object. Each handler then builds a multi-line report that ends in a separator line and passes it
 * through RaiseEventAreaDataChanged.
 */
using ExtensibilityExample.Helpers;
using NetDocuments.Client.COM;
using NetDocuments.Client.COM.Interfaces;
using System;
using System.Text;

namespace ExtensibilityExample.ExtensibilityImplementation
{
	public class DocumentOpenDialogEventsSubscriber
	{
		#region Public members

		public event Action<string> EventAreaDataChanged;

		#endregion Public members

		#region Private fields

		private const string EVENT_SEPARATOR = "----------------------------------------------------------------------------";

		/// <summary>
		/// Held as dynamic so the event subscriptions in the constructor bind at run time. An
		/// object without these events fails there with a binder exception, not at compile time.
		/// </summary>
		private dynamic comObject;

		#endregion Private fields

		#region Constructors

		public DocumentOpenDialogEventsSubscriber(object comObject)
		{
			this.comObject = comObject;

			this.comObject.OpenResultEvent += new Action<object, IProcessDocumentEventArg>(this.OpenResultEvent);
			this.comObject.SelectResultEvent += new Action<object, ISelectEventArg>(this.SelectResultEvent);
		}

		#endregion Constructors

		#region Private methods

		/// <summary>
		/// With no subscribers, the formatted report is simply dropped.
		/// </summary>
		private void RaiseEventAreaDataChanged(string data)
		{
			if (this.EventAreaDataChanged != null)
			{
				this.EventAreaDataChanged.Invoke(data);
			}
		}

		private void OpenResultEvent(object sender, IProcessDocumentEventArg arg)
		{
			var sb = new StringBuilder();

			sb.AppendLine("NdOpenResultEvent");
			sb.AppendLine(string.Format("Result - {0}", (ExtensibilityResult)arg.Result));
			sb.AppendLine(string.Format("FilePath - {0}", arg.FilePath));
			// InfoToString is null-safe, so an event with no DocumentInfo adds an empty line.
			sb.AppendLine(arg.DocumentInfo.InfoToString());
			sb.AppendLine(EVENT_SEPARATOR);

			this.RaiseEventAreaDataChanged(sb.ToString());
		}

		private void SelectResultEvent(object sender, ISelectEventArg arg)
		{
			var sb = new StringBuilder();

			sb.AppendLine("SelectResultEvent");
			sb.AppendLine(string.Format("Result - {0}", (ExtensibilityResult)arg.Result));
			// All selected documents are collapsed into one value on the same line as the label.
			sb.AppendLine(string.Format("SelectedDocuments - {0}", arg.SelectedDocuments.InfoCollectionToString()));
			sb.AppendLine(EVENT_SEPARATOR);

			this.RaiseEventAreaDataChanged(sb.ToString());
		}

		#endregion Private methods
	}
}
