namespace DrariTro
{
	using System;
	using System.Windows.Forms;

	internal static class Program
	{
		/// <summary>
		/// Runs the bar. It starts minimized with its tray icon; the program ends when the tray
		/// "close" item closes the form.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new Form1());
		}
	}
}
