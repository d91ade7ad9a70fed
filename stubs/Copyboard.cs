// Stand-in for the copyboard, a whiteboard that scans its sheet and sends the image over USB. The
// device is not on this machine: its sheet is a folder of panel images named by the environment
// variable COPYBOARD_PANELS, and it counts as attached while that folder holds images.

namespace DrariTro
{
	using System;
	using System.IO;
	using System.Linq;

	internal static class Copyboard
	{
		private static readonly string[] PanelExtensions = { ".bmp", ".gif", ".jpeg", ".jpg", ".png" };

		public static bool IsOpen { get; private set; }

		public static bool Attached
		{
			get { return Panels().Length > 0; }
		}

		public static void Open()
		{
			IsOpen = true;
		}

		public static void Close()
		{
			IsOpen = false;
		}

		/// <summary>The panel images, in name order.</summary>
		private static string[] Panels()
		{
			string folder = Environment.GetEnvironmentVariable("COPYBOARD_PANELS");
			if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
			{
				return new string[0];
			}
			return Directory.GetFiles(folder)
				.Where(f => PanelExtensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
				.OrderBy(f => f, StringComparer.Ordinal)
				.ToArray();
		}
	}
}
