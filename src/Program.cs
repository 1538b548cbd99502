/*
 * Entry point that runs frmMain as the main window on a single-threaded apartment thread, as
 * Windows Forms requires.
 */
using System;
using System.Windows.Forms;

namespace IxdaFen
{
	internal static class Program
	{
		[STAThread]
		public static void Main()
		{
			Application.Run(new frmMain());
		}
	}
}
