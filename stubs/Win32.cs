// Stand-in for the user32 and kernel32 calls that Module1 makes on Windows. Those libraries are
// not on this machine, so each call acts on the real WinForms window through its handle instead.
// The bitmap art for ids 102-125 is missing: LoadImageA hands back a blank placeholder. The shell32
// call ShellExecuteA opens a file with the system's viewer, xdg-open here. The gdi32 call
// DeleteObject frees the bitmap that LoadImageA handed back.

namespace DrariTro
{
	using System;
	using System.Diagnostics;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Windows.Forms;

	/// <summary>A window handle, as user32 declares it.</summary>
	public struct HWND__
	{
		public int unused;
	}

	/// <summary>A module handle, as kernel32 declares it.</summary>
	public struct HINSTANCE__
	{
		public int unused;
	}

	internal static unsafe partial class Module1
	{
		/// <summary>0 hides the window; 9 restores it from minimized and shows it.</summary>
		public static int ShowWindow(HWND__* hWnd, int nCmdShow)
		{
			Form form = (Form)Control.FromHandle((IntPtr)hWnd);
			bool wasVisible = form.Visible;
			if (nCmdShow == 0)
			{
				form.Hide();
			}
			else if (nCmdShow == 9)
			{
				form.WindowState = FormWindowState.Normal;
				form.Show();
			}
			return wasVisible ? 1 : 0;
		}

		/// <summary>Insert-after -1 makes the window topmost, -2 not; flag 64 shows it.</summary>
		public static int SetWindowPos(HWND__* hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags)
		{
			Form form = (Form)Control.FromHandle((IntPtr)hWnd);
			form.TopMost = hWndInsertAfter == -1;
			if ((uFlags & 64u) != 0)
			{
				form.Visible = true;
			}
			return 1;
		}

		/// <summary>0 asks for the program's own module.</summary>
		public static HINSTANCE__* GetModuleHandleA(int lpModuleName)
		{
			return (HINSTANCE__*)Marshal.GetHINSTANCE(typeof(Module1).Module).ToPointer();
		}

		/// <summary>
		/// The bitmap resource with the given id as an HBITMAP. The art is missing, so it is a blank
		/// bitmap of the button's size, filled with a grey whose level is the id.
		/// </summary>
		public static void* LoadImageA(HINSTANCE__* hInst, int name, uint type, int cx, int cy, uint fuLoad)
		{
			using (Bitmap bitmap = name < 110 ? new Bitmap(25, 13) : new Bitmap(48, 48))
			{
				using (Graphics graphics = Graphics.FromImage(bitmap))
				{
					graphics.Clear(Color.FromArgb(name, name, name));
				}
				return bitmap.GetHbitmap().ToPointer();
			}
		}

		/// <summary>Frees a bitmap from LoadImageA. Under Mono that handle is a GDI+ image.</summary>
		public static int DeleteObject(void* ho)
		{
			return GdipDisposeImage((IntPtr)ho) == 0 ? 1 : 0;
		}

		[DllImport("gdiplus")]
		private static extern int GdipDisposeImage(IntPtr image);

		/// <summary>
		/// Opens the file or folder with the system's viewer, as the shell's default verb does, and
		/// does not wait for it. Mono's Process.Start cannot open a document here, so xdg-open is run.
		/// </summary>
		public static int ShellExecuteA(HWND__* hwnd, sbyte* lpOperation, sbyte* lpFile, sbyte* lpParameters, sbyte* lpDirectory, int nShowCmd)
		{
			Process.Start(new ProcessStartInfo("xdg-open", "\"" + new string(lpFile) + "\"") { UseShellExecute = false });
			return 33;
		}

		public static uint GetLastError()
		{
			return (uint)Marshal.GetLastWin32Error();
		}

		public static void Sleep(uint dwMilliseconds)
		{
			Thread.Sleep((int)dwMilliseconds);
		}
	}
}
