/*
 * Event data naming the ucBase control a closing notification concerns.
 */
using System;

namespace SOLRALOR.Q7.ReportWinformsBase
{
	public class UserControlClosingEventArgs : EventArgs
	{
		public ucBase ucBase { get; set; }
	}
}
