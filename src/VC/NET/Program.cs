/*
 * Entry point: runs the main window on an STA thread until it closes.
 */
using System;
using System.Windows.Forms;

namespace VC.NET
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new main());
		}
	}
}
