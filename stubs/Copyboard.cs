// Stand-in for the copyboard, a whiteboard that scans its sheet and sends the image over USB. The
// device is not on this machine: its sheet is a folder of panel images named by the environment
// variable COPYBOARD_PANELS, and it counts as attached while that folder holds images. A scan hands
// back the current panel's image file as the board's image data; feed moves on to the next panel.

namespace DrariTro
{
	using System;
	using System.IO;
	using System.Linq;

	internal static class Copyboard
	{
		private static readonly string[] PanelExtensions = { ".bmp", ".gif", ".jpeg", ".jpg", ".png" };

		private static int panel;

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

		/// <summary>The current panel's image data, or null when the sheet has no panels.</summary>
		public static byte[] Scan()
		{
			string[] panels = Panels();
			return panels.Length == 0 ? null : File.ReadAllBytes(panels[panel % panels.Length]);
		}

		/// <summary>Moves the sheet on one panel, back to the first after the last.</summary>
		public static void Feed()
		{
			panel = (panel + 1) % Math.Max(Panels().Length, 1);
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
