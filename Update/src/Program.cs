/*
 * Enables visual styles, then runs an upcenter form as the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace Update
{
	static class Program
	{
		//应用程序的主入口点
		[STAThread]
		static void Main()
		{
			// This must run before any form is created.
			Application.EnableVisualStyles();
			Application.Run(new upcenter());
		}
	}
}
