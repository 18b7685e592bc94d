/*
 * Declares the callbacks a main form offers hosted ucBase controls: paired Begin/End context info
 * per control, exception display, confirmation answered through an out flag, menu and language
 * refresh, full-sized showing and closing, plus a closing event carrying
 * UserControlClosingEventArgs.
 */
using System;
using System.Windows.Forms;
using SOLRALOR.Q7.Base;

namespace SOLRALOR.Q7.ReportWinformsBase
{
	public delegate void UserControlClosingEventHandler(object sender, UserControlClosingEventArgs e);

	public interface IMainFormFunctions
	{
		event UserControlClosingEventHandler UserControlClosing;

		void BeginShowContextInfo(Control contextControl, string contextInfo);
		void EndShowContextInfo(Control contextControl);
		void ShowException(Exception exception);
		void CloseUserControl(ucBase userControl);
		/// <summary>
		/// The user's answer comes back in accept, not as a return value.
		/// </summary>
		void ConfirmActionCallback(string message, out bool accept);
		void UpdateMenu();
		void ProviderBaseCreated(ProviderBase providerBase);
		void ShowUserControlFullSized(ucBase userControl, string caption);
		void CloseFullSizedUserControl();
		void CloseCurrentLoggingWindow();
		void CurrentLanguageWasChanged();
	}
}
