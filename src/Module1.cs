namespace DrariTro
{
	using System.Runtime.InteropServices;

	/// <summary>
	/// The program's own module: the copyboard driver and the bar's window handle. The Windows calls
	/// it also makes stand in stubs/Win32.cs.
	/// </summary>
	internal static unsafe partial class Module1
	{
		private static HWND__* hWndToolbar;

		public static void DriverOpen()
		{
			Copyboard.Open();
		}

		public static void DriverClose()
		{
			Copyboard.Close();
		}

		/// <summary>True while the driver is open and the copyboard is attached.</summary>
		public static bool IsConnected()
		{
			return Copyboard.IsOpen && Copyboard.Attached;
		}

		/// <summary>Scans the copyboard's current panel: its image data, or null when the scan fails.</summary>
		public static byte[] Scan()
		{
			return Copyboard.Scan();
		}

		/// <summary>Advances the copyboard's sheet one panel.</summary>
		public static void Feed()
		{
			Copyboard.Feed();
		}

		/// <summary>Showing the bar makes a new window handle; the driver keeps the current one.</summary>
		public static void SetNewHandle(HWND__* hWnd)
		{
			hWndToolbar = hWnd;
		}

		/// <summary>A new C string holding the text, for the form's sbyte* fields.</summary>
		public static sbyte* ToAnsi(string text)
		{
			return (sbyte*)Marshal.StringToHGlobalAnsi(text).ToPointer();
		}
	}
}
