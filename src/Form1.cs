/*
 * Runs a small borderless toolbar that works a copyboard through Module1's Scan and Feed calls,
 * opens the save folder, edits settings and shows help, and hides to a tray icon. Form1_Load reads
 * Setting.xml from the user's application-data folder. The first time it runs, it also reads the
 * message texts from Message.txt beside the exe, and every run then opens the driver. The
 * session-switch handler and Dispose later close or reopen the driver. A scan click checks the
 * connection and folder, calls Module1.Scan, hands the bytes to SaveScan, and steps progress_save
 * through RenewProgress, which grows the form to reveal a strip. Each button's mouse handlers swap
 * its picture for a bitmap resource chosen by the mouse event and, for scan and feed, by whether
 * the device is connected.
 */
#pragma warning disable 1591

namespace DrariTro
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.IO;
	using System.Windows.Forms;
	using Microsoft.Win32;
	using PdfSharp.Drawing;
	using PdfSharp.Pdf;

	public partial class Form1 : Form
	{
		private int HeaderInf_Height;
		private int HeaderInf_Width;
		private int FooterInf_Height;
		private int FooterInf_Width;
		private unsafe sbyte* cModelType;
		/// <summary>
		/// Set by button_usb_scan_Click before it calls Module1.Scan and cleared once the save has
		/// finished or failed; while it is set, another scan click returns at once.
		/// </summary>
		private bool bCommunicating;
		/// <summary>
		/// The save folder as a byte string; every use turns it back with new string(sbyte*), which
		/// reads up to the first zero byte.
		/// </summary>
		private unsafe sbyte* Setting_ImgSaveTo_FolderPath;
		/// <summary>
		/// Index 0 to 3 into both the settings dialog's format radio buttons and SaveScan's
		/// extension array, so those two orders must match.
		/// </summary>
		private int Setting_SavePrm;
		private bool Setting_OpenImage;
		private bool Setting_ShowBalloon;
		private unsafe sbyte* Setting_FolderPath;
		private unsafe sbyte* Setting_FilePath;
		private unsafe sbyte* Loc_FolderPath;
		private unsafe sbyte* Loc_FilePath;
		private unsafe sbyte* Help_FilePath;
		/// <summary>
		/// Created on the first settings click and reused afterwards; its fields are reloaded from
		/// the current settings before each showing.
		/// </summary>
		private FormSetting FormSettingObj;
		/// <summary>
		/// Overwritten with Module1.GetModuleHandleA(0) at the start of every button image handler,
		/// then used as the module that LoadImageA reads bitmaps from.
		/// </summary>
		private unsafe HINSTANCE__* ghInst;
		/// <summary>
		/// Scan progress in percent, read by RenewProgress; button_usb_scan_Click sets it to 10,
		/// 50, and then 100 on success or 0 on failure.
		/// </summary>
		private int progress_save;
		/// <summary>
		/// Becomes true once Message.txt has been read, so later runs of Form1_Load skip reading it
		/// again.
		/// </summary>
		private bool loc_flg;
		private string message_imagesave;
		private string message_detectcb;
		private string message_detectcb_device;
		private string message_detectcb_drive;
		private string message_savefail;
		/// <summary>
		/// Of the message fields, Form1_Load fills message_badfolder, message_savefail,
		/// msg_notusbconnect and msg_execscanerr from Message.txt, and these are the ones the
		/// handlers here show.
		/// </summary>
		private unsafe sbyte* message_badfolder;
		private unsafe sbyte* msg_usbopenerr;
		private unsafe sbyte* msg_detatcherr;
		private unsafe sbyte* msg_writeerr;
		private unsafe sbyte* msg_notusbconnect;
		private unsafe sbyte* msg_cmderr;
		private unsafe sbyte* msg_initscanerr;
		private unsafe sbyte* msg_execscanerr;
		private unsafe sbyte* msg_filesaveerr;
		private unsafe sbyte* msg_updatefileerr;
		private unsafe sbyte* msg_confirmation;
		private unsafe sbyte* msg_usbreturnerr;
		private unsafe sbyte* msg_captureerr;
		private unsafe sbyte* msg_autodetecterr;
		private unsafe sbyte* msg_printerr;
		private unsafe sbyte* msg_filenotsave;
		private unsafe sbyte* msg_filenotsaveapp;
		private unsafe sbyte* msg_statusbusy;
		private unsafe sbyte* msg_statusstandby;
		private unsafe sbyte* msg_statusfeed;
		private unsafe sbyte* msg_statusscanpc;
		private unsafe sbyte* msg_statustransimage;
		private unsafe sbyte* msg_complete;
		private unsafe sbyte* msg_errore1;
		private unsafe sbyte* msg_errore2;
		private unsafe sbyte* msg_errore3;
		private unsafe sbyte* msg_errore4;
		private unsafe sbyte* msg_errore5;
		private unsafe sbyte* msg_errore6;
		private unsafe sbyte* msg_errorus;
		private unsafe sbyte* msg_errorfl;
		private unsafe sbyte* msg_errorel;
		private unsafe sbyte* msg_errorother;
		/// <summary>
		/// The mouse position inside pictureBox_title at the moment the left button went down, used
		/// as the drag anchor.
		/// </summary>
		private Point mousePoint;
		private Button button_usb_scan;
		private Button button_usb_feed;
		private Button button_folder_open;
		private Button button_help;
		private Button button_close;
		private NotifyIcon notifyIcon1;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem ToolStripMenuItem_showToolbar;
		private ToolStripMenuItem ToolStripMenuItem_help;
		private ToolStripSeparator ToolStripMenuItem_line1;
		private ToolStripSeparator ToolStripMenuItem_line2;
		private ToolStripMenuItem ToolStripMenuItem_close;
		private PictureBox pictureBox_title;
		private ToolTip toolTip1;
		private PictureBox pictureBox_progress_bg;
		private PictureBox pictureBox_progress_bar;
		private Button button_setting_open;
		private IContainer components;

		private void button_help_Click(object sender, EventArgs e)
		{
			ShowHelp();
		}

		/// <summary>
		/// Hides the toolbar instead of closing it; the tray icon stays, and the program keeps
		/// running until the tray menu's close item is chosen.
		/// </summary>
		unsafe private void button_close_Click(object sender, EventArgs e)
		{
			// ShowInTaskbar is changed before Handle is read, because changing it gives the form a
			// new handle and ShowWindow must get the current one.
			base.ShowInTaskbar = false;
			Module1.ShowWindow((HWND__*)this.Handle.ToPointer(), 0);
		}

		/// <summary>
		/// Also wired to the tray menu's "show toolbar" item, so a left press on either one brings
		/// the toolbar back.
		/// </summary>
		unsafe private void notifyIcon1_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Set first so that Handle, read on the next line, is the new handle the property
				// change produces.
				base.ShowInTaskbar = true;
				HWND__* handle = (HWND__*)this.Handle.ToPointer();
				// The window's z-order is set twice in a row with two different values, and its
				// show state then gets two ShowWindow calls with different values. SetNewHandle is
				// called last, after these calls, and is passed that same current handle.
				Module1.SetWindowPos(handle, -1, 0, 0, 0, 0, 67u);
				Module1.SetWindowPos(handle, -2, 0, 0, 0, 0, 67u);
				Module1.ShowWindow(handle, 0);
				Module1.ShowWindow(handle, 9);
				Module1.SetNewHandle(handle);
			}
		}

		private void ToolStripMenuItem_help_Click(object sender, EventArgs e)
		{
			ShowHelp();
		}

		private void ToolStripMenuItem_close_Click(object sender, EventArgs e)
		{
			// Unlike button_close_Click, this closes the form itself, which ends in Dispose and
			// ReleaseComponents closing the driver.
			this.Close();
		}

		/// <summary>
		/// Runs again whenever the form gets a new handle (ShowInTaskbar makes one), so each step
		/// here may run more than once.
		/// </summary>
		unsafe private void Form1_Load(object sender, EventArgs e)
		{
			string exeFolder = AppDomain.CurrentDomain.BaseDirectory;
			// Resolved against the exe's folder, not the working directory, so help opens from
			// wherever the program is started.
			this.Help_FilePath = Module1.ToAnsi(Path.Combine(exeFolder, "Help.html"));
			// The settings live in a DrariTro folder under the user's application-data folder.
			this.Setting_FolderPath = Module1.ToAnsi(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "DrariTro"));
			// The folder path is turned back from its byte string to build the file path inside
			// it.
			this.Setting_FilePath = Module1.ToAnsi(Path.Combine(new string(this.Setting_FolderPath), "Setting.xml"));
			// Settings are read again on every load, so changes written by the settings dialog are
			// picked up after the handle is recreated.
			SettingFile setting = SettingFile.Read(new string(this.Setting_FilePath));
			this.Setting_ImgSaveTo_FolderPath = Module1.ToAnsi(setting.ImgSaveTo_FolderPath);
			this.Setting_SavePrm = setting.SavePrm;
			this.Setting_ShowBalloon = setting.ShowBalloon;
			this.Setting_OpenImage = setting.OpenImage;
			// The messages come from the language file beside the exe, one name=text line each.
			if (!this.loc_flg)
			{
				this.Loc_FolderPath = Module1.ToAnsi(exeFolder);
				this.Loc_FilePath = Module1.ToAnsi(Path.Combine(exeFolder, "Message.txt"));
				foreach (string line in File.ReadAllLines(new string(this.Loc_FilePath)))
				{
					// A split count of 2 keeps every '=' after the first one inside the text, so
					// for example "msg_execscanerr=a=b" gives the text "a=b".
					string[] pair = line.Split(new char[] { '=' }, 2);
					// Names not listed here are skipped, so extra lines in the file do nothing; a
					// name listed twice leaves the later text in place.
					switch (pair[0])
					{
					case "message_badfolder":
						this.message_badfolder = Module1.ToAnsi(pair[1]);
						break;
					case "message_savefail":
						this.message_savefail = pair[1];
						break;
					case "msg_notusbconnect":
						this.msg_notusbconnect = Module1.ToAnsi(pair[1]);
						break;
					case "msg_execscanerr":
						this.msg_execscanerr = Module1.ToAnsi(pair[1]);
						break;
					}
				}
				// Set only after the whole file is read; if reading throws, the next load tries
				// again.
				this.loc_flg = true;
			}
			// Runs on every load, not only the first one.
			Module1.DriverOpen();
		}

		/// <summary>
		/// Called from Dispose: the program is ending, so the driver is closed as well.
		/// </summary>
		private void ReleaseComponents()
		{
			// Runs before the base Dispose, so the driver is closed while the form's controls
			// still exist.
			Module1.DriverClose();
			// Mono does not add the tray icon to components, so it is disposed here itself;
			// otherwise its finalizer touches the closed display and the program never ends.
			if (this.notifyIcon1 != null)
			{
				this.notifyIcon1.Dispose();
			}
			if (this.components != null)
			{
				// This container holds the tooltip and context menu created with it in
				// InitializeComponent.
				this.components.Dispose();
			}
		}

		/// <summary>
		/// Opens the help file with the system's viewer.
		/// </summary>
		unsafe private void ShowHelp()
		{
			// The path is passed as its byte string, and the shell picks the program that opens
			// it.
			Module1.ShellExecuteA(null, null, this.Help_FilePath, null, null, 1);
		}

		/// <summary>
		/// The bar has no caption, so the title strip drags it: the left button's grab point is kept
		/// in mousePoint and the bar follows the mouse from there.
		/// </summary>
		private void pictureBox_title_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// Only the left button sets the anchor, matching the left-button check in
				// MouseMove.
				this.mousePoint = new Point(e.X, e.Y);
			}
		}

		private void pictureBox_title_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				// e.X is relative to the strip, so the form moves by how far the mouse has moved
				// from the anchor; for example, grabbing at x 10 and moving to x 25 moves the form
				// 15 pixels right.
				this.Location = new Point(this.Left + e.X - this.mousePoint.X, this.Top + e.Y - this.mousePoint.Y);
			}
		}

		/// <summary>
		/// Shows the settings dialog with the current save folder and format. OK keeps the new
		/// values and writes the settings file; Cancel changes nothing.
		/// </summary>
		unsafe private void button_setting_open_Click(object sender, EventArgs e)
		{
			if (this.FormSettingObj == null)
			{
				this.FormSettingObj = new FormSetting();
			}
			FormSetting dialog = this.FormSettingObj;
			// Setting_SavePrm follows the radio buttons' tab order.
			RadioButton[] formats = { dialog.radioButton_FileExt_notcare, dialog.radioButton_FileExt_Jpg, dialog.radioButton_FileExt_Png, dialog.radioButton_FileExt_Pdf };
			dialog.textBox_FilePath_SaveTo.Text = new string(this.Setting_ImgSaveTo_FolderPath);
			// Setting_SavePrm picks the radio button to check; for example, 2 checks the Png
			// button.
			formats[this.Setting_SavePrm].Checked = true;
			// The dialog's own textbox and radio buttons may now hold edits, but on any result
			// other than OK they are thrown away, because the next opening reloads them from the
			// fields.
			if (dialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			// Only after OK is the typed folder copied into the field that scans and the folder
			// button read.
			this.Setting_ImgSaveTo_FolderPath = Module1.ToAnsi(dialog.textBox_FilePath_SaveTo.Text);
			// The chosen format becomes the index of the checked radio button in the same array,
			// so it round-trips with the check done above.
			this.Setting_SavePrm = Array.FindIndex(formats, radio => radio.Checked);
			// A new SettingFile is filled from every field, so ShowBalloon and OpenImage are
			// written back unchanged beside the new folder and format.
			SettingFile setting = new SettingFile();
			setting.ImgSaveTo_FolderPath = dialog.textBox_FilePath_SaveTo.Text;
			setting.SavePrm = this.Setting_SavePrm;
			setting.ShowBalloon = this.Setting_ShowBalloon;
			setting.OpenImage = this.Setting_OpenImage;
			setting.Write(new string(this.Setting_FilePath));
		}

		/// <summary>
		/// Opens the save folder with the system's viewer; a missing folder shows message_badfolder.
		/// </summary>
		unsafe private void button_folder_open_Click(object sender, EventArgs e)
		{
			// The folder is checked on every click, so a folder deleted after it was set shows
			// message_badfolder rather than being opened.
			if (!Directory.Exists(new string(this.Setting_ImgSaveTo_FolderPath)))
			{
				MessageBox.Show(new string(this.message_badfolder));
				return;
			}
			Module1.ShellExecuteA(null, null, this.Setting_ImgSaveTo_FolderPath, null, null, 1);
		}

		/// <summary>
		/// Scans the copyboard's current panel and saves the image as a new file in the save folder,
		/// with the progress strip shown meanwhile. A press while a scan runs does nothing.
		/// </summary>
		unsafe private void button_usb_scan_Click(object sender, EventArgs e)
		{
			// Checked first, so a press while a scan runs shows no message at all.
			if (this.bCommunicating)
			{
				return;
			}
			// The connection is checked before the folder, so with neither in order only
			// msg_notusbconnect appears.
			if (!Module1.IsConnected())
			{
				MessageBox.Show(new string(this.msg_notusbconnect));
				return;
			}
			// Read once here and passed to SaveScan, so the save goes into the folder that was
			// checked.
			string folder = new string(this.Setting_ImgSaveTo_FolderPath);
			if (!Directory.Exists(folder))
			{
				MessageBox.Show(new string(this.message_badfolder));
				return;
			}
			this.bCommunicating = true;
			this.progress_save = 10;
			this.RenewProgress();
			// Refresh paints the strip now, since Module1.Scan is called on this same thread and
			// the form is not repainted until the click handler returns.
			this.Refresh();
			// A null result is the failure case; any other result is taken as the encoded image
			// bytes.
			byte[] data = Module1.Scan();
			string path = null;
			if (data == null)
			{
				MessageBox.Show(new string(this.msg_execscanerr));
			}
			else
			{
				this.progress_save = 50;
				this.RenewProgress();
				this.Refresh();
				// Any exception from decoding or writing is shown as message_savefail and leaves
				// path null, so the steps after it still run.
				try
				{
					path = this.SaveScan(data, folder);
				}
				catch (Exception)
				{
					MessageBox.Show(this.message_savefail);
				}
			}
			// With 100, RenewProgress briefly shows a full bar and then resets; with 0, it hides
			// the strip at once.
			this.progress_save = path == null ? 0 : 100;
			this.RenewProgress();
			// Cleared before the balloon and viewer steps, so a new scan can start while the saved
			// file opens.
			this.bCommunicating = false;
			if (path == null)
			{
				return;
			}
			if (this.Setting_ShowBalloon)
			{
				// The balloon shows the tray icon's fixed BalloonTipText with a 3000 ms timeout.
				this.notifyIcon1.ShowBalloonTip(3000);
			}
			if (this.Setting_OpenImage)
			{
				// Opens the saved file itself, not the folder; the path is turned into a byte
				// string for ShellExecuteA.
				Module1.ShellExecuteA(null, null, Module1.ToAnsi(path), null, null, 1);
			}
		}

		/// <summary>
		/// Saves the image data in Setting_SavePrm's format (0 as the copyboard sent it) as a new
		/// file in the folder: a name already taken gets a number, so no earlier scan is overwritten.
		/// </summary>
		private string SaveScan(byte[] data, string folder)
		{
			// The bytes are decoded even when they are saved as they came, because format 0 needs
			// RawFormat to pick an extension; data GDI+ cannot read throws here.
			using (Image image = Image.FromStream(new MemoryStream(data)))
			{
				// Format 0 has no fixed extension, so its entry is null and is taken from the
				// image's own format below.
				string[] extensions = { null, ".jpg", ".png", ".pdf" };
				string extension = extensions[this.Setting_SavePrm];
				if (extension == null)
				{
					// The decoder matching the image's own format gives the extension. For JPEG
					// data its list "*.JPG;*.JPEG;..." gives "*.JPG", then ".JPG" after the first
					// character is cut, then ".jpg" in lower case.
					ImageCodecInfo codec = Array.Find(ImageCodecInfo.GetImageDecoders(), c => c.FormatID == image.RawFormat.Guid);
					extension = codec.FilenameExtension.Split(';')[0].Substring(1).ToLowerInvariant();
				}
				// The base name is the current local time to the second, so two scans in one
				// second share a base name.
				string name = Path.Combine(folder, DateTime.Now.ToString("yyyyMMdd_HHmmss"));
				string path = name + extension;
				// Numbers are tried from 1 until a name is free; for example, with a base name N,
				// if N.png and N_1.png exist, the file becomes N_2.png.
				for (int i = 1; File.Exists(path); i++)
				{
					path = name + "_" + i + extension;
				}
				// Cases 1 and 2 re-encode the decoded image, case 3 wraps it in a PDF, and format
				// 0 writes the original bytes untouched.
				switch (this.Setting_SavePrm)
				{
				case 1:
					image.Save(path, ImageFormat.Jpeg);
					break;
				case 2:
					image.Save(path, ImageFormat.Png);
					break;
				case 3:
					using (MemoryStream png = new MemoryStream())
					using (PdfDocument document = new PdfDocument())
					{
						// The image is first encoded as PNG in memory, and the PDF page is built
						// from that PNG.
						image.Save(png, ImageFormat.Png);
						PdfPage page = document.AddPage();
						using (XImage picture = XImage.FromStream(png))
						{
							// The page is sized to the image's size in points, so drawing it at
							// 0,0 fills the page exactly.
							page.Width = XUnit.FromPoint(picture.PointWidth);
							page.Height = XUnit.FromPoint(picture.PointHeight);
							using (XGraphics graphics = XGraphics.FromPdfPage(page))
							{
								graphics.DrawImage(picture, 0, 0);
							}
						}
						// The document is saved inside its using block, before the PNG stream and
						// the document are disposed.
						document.Save(path);
					}
					break;
				default:
					File.WriteAllBytes(path, data);
					break;
				}
				// The full path of the written file is returned so the caller can open it.
				return path;
			}
		}

		/// <summary>
		/// Advances the copyboard's sheet to the next panel.
		/// </summary>
		unsafe private void button_usb_feed_Click(object sender, EventArgs e)
		{
			// Unlike a scan, a feed has no busy check and no progress strip.
			if (!Module1.IsConnected())
			{
				MessageBox.Show(new string(this.msg_notusbconnect));
				return;
			}
			Module1.Feed();
		}

		/// <summary>
		/// The scan button shows resource 113 on MouseUp and MouseLeave, 110 on MouseDown and 111
		/// on MouseHover while connected; while disconnected it shows 112 for every mouse event.
		/// </summary>
		unsafe private void button_usb_scan_MouseUp(object sender, MouseEventArgs e)
		{
			Bitmap bitmap;
			// The module handle is fetched again on each event, and a null result skips the image
			// change entirely.
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 113, 0u, 0, 0, 64u);
					// The error code is read and then discarded; nothing here depends on it.
					Module1.GetLastError();
					// The current image is kept so that it can be disposed once the button holds
					// its replacement.
					Image previous = this.button_usb_scan.Image;
					// FromHbitmap makes a managed bitmap from the handle, and the clone is what
					// the button keeps, so the loaded bitmap and the handle can both be freed
					// right away.
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_usb_scan.Image = (Image)loaded.Clone();
					// Both branches of this method and of every handler below end the same way,
					// freeing the loaded bitmap, its handle and the old image.
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 112, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_usb_scan.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_usb_scan.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		/// <summary>
		/// Same choice as MouseUp: 113 while connected, 112 otherwise.
		/// </summary>
		unsafe private void button_usb_scan_MouseLeave(object sender, EventArgs e)
		{
			Bitmap bitmap;
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 113, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_usb_scan.Image;
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_usb_scan.Image = (Image)loaded.Clone();
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 112, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_usb_scan.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_usb_scan.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		/// <summary>
		/// Connected picks 110 here; disconnected keeps 112, so a press gives no visible change
		/// without a device.
		/// </summary>
		unsafe private void button_usb_scan_MouseDown(object sender, MouseEventArgs e)
		{
			Bitmap bitmap;
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 110, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_usb_scan.Image;
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_usb_scan.Image = (Image)loaded.Clone();
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 112, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_usb_scan.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_usb_scan.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		/// <summary>
		/// Connected picks 111 on hover; disconnected again uses 112.
		/// </summary>
		unsafe private void button_usb_scan_MouseHover(object sender, EventArgs e)
		{
			Bitmap bitmap;
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 111, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_usb_scan.Image;
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_usb_scan.Image = (Image)loaded.Clone();
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 112, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_usb_scan.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_usb_scan.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		/// <summary>
		/// The feed button follows the scan pattern with its own IDs: 117 on MouseUp and
		/// MouseLeave, 114 on MouseDown, 115 on MouseHover, and 116 for every event while
		/// disconnected.
		/// </summary>
		unsafe private void button_usb_feed_MouseUp(object sender, MouseEventArgs e)
		{
			Bitmap bitmap;
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 117, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_usb_feed.Image;
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_usb_feed.Image = (Image)loaded.Clone();
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 116, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_usb_feed.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_usb_feed.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		unsafe private void button_usb_feed_MouseLeave(object sender, EventArgs e)
		{
			Bitmap bitmap;
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 117, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_usb_feed.Image;
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_usb_feed.Image = (Image)loaded.Clone();
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 116, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_usb_feed.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_usb_feed.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		unsafe private void button_usb_feed_MouseDown(object sender, MouseEventArgs e)
		{
			Bitmap bitmap;
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 114, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_usb_feed.Image;
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_usb_feed.Image = (Image)loaded.Clone();
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 116, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_usb_feed.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_usb_feed.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		unsafe private void button_usb_feed_MouseHover(object sender, EventArgs e)
		{
			Bitmap bitmap;
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 115, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_usb_feed.Image;
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_usb_feed.Image = (Image)loaded.Clone();
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 116, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_usb_feed.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_usb_feed.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		/// <summary>
		/// For the folder button, both branches load the same ID (121 here, 118 on MouseDown, 119
		/// on MouseHover), so the connection check does not change what it shows.
		/// </summary>
		unsafe private void button_folder_open_MouseUp(object sender, MouseEventArgs e)
		{
			Bitmap bitmap;
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 121, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_folder_open.Image;
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_folder_open.Image = (Image)loaded.Clone();
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 121, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_folder_open.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_folder_open.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		unsafe private void button_folder_open_MouseLeave(object sender, EventArgs e)
		{
			Bitmap bitmap;
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 121, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_folder_open.Image;
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_folder_open.Image = (Image)loaded.Clone();
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 121, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_folder_open.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_folder_open.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		unsafe private void button_folder_open_MouseDown(object sender, MouseEventArgs e)
		{
			Bitmap bitmap;
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 118, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_folder_open.Image;
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_folder_open.Image = (Image)loaded.Clone();
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 118, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_folder_open.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_folder_open.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		unsafe private void button_folder_open_MouseHover(object sender, EventArgs e)
		{
			Bitmap bitmap;
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 119, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_folder_open.Image;
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_folder_open.Image = (Image)loaded.Clone();
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 119, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_folder_open.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_folder_open.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		/// <summary>
		/// The settings button uses 125 on MouseUp and MouseLeave, 122 on MouseDown and 123 on
		/// MouseHover, the same in both branches.
		/// </summary>
		unsafe private void button_setting_open_MouseUp(object sender, MouseEventArgs e)
		{
			Bitmap bitmap;
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 125, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_setting_open.Image;
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_setting_open.Image = (Image)loaded.Clone();
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 125, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_setting_open.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_setting_open.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		unsafe private void button_setting_open_MouseLeave(object sender, EventArgs e)
		{
			Bitmap bitmap;
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 125, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_setting_open.Image;
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_setting_open.Image = (Image)loaded.Clone();
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 125, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_setting_open.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_setting_open.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		unsafe private void button_setting_open_MouseDown(object sender, MouseEventArgs e)
		{
			Bitmap bitmap;
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 122, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_setting_open.Image;
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_setting_open.Image = (Image)loaded.Clone();
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 122, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_setting_open.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_setting_open.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		unsafe private void button_setting_open_MouseHover(object sender, EventArgs e)
		{
			Bitmap bitmap;
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 123, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_setting_open.Image;
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_setting_open.Image = (Image)loaded.Clone();
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 123, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_setting_open.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_setting_open.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		/// <summary>
		/// The help button uses 106 on MouseUp and MouseLeave, 107 on MouseDown and 108 on
		/// MouseHover, the same in both branches.
		/// </summary>
		unsafe private void button_help_MouseUp(object sender, MouseEventArgs e)
		{
			Bitmap bitmap;
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 106, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_help.Image;
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_help.Image = (Image)loaded.Clone();
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 106, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_help.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_help.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		unsafe private void button_help_MouseLeave(object sender, EventArgs e)
		{
			Bitmap bitmap;
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 106, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_help.Image;
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_help.Image = (Image)loaded.Clone();
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 106, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_help.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_help.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		unsafe private void button_help_MouseDown(object sender, MouseEventArgs e)
		{
			Bitmap bitmap;
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 107, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_help.Image;
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_help.Image = (Image)loaded.Clone();
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 107, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_help.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_help.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		unsafe private void button_help_MouseHover(object sender, EventArgs e)
		{
			Bitmap bitmap;
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 108, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_help.Image;
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_help.Image = (Image)loaded.Clone();
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 108, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_help.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_help.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		/// <summary>
		/// The close button uses 102 on MouseUp and MouseLeave, 103 on MouseDown and 104 on
		/// MouseHover, the same in both branches.
		/// </summary>
		unsafe private void button_close_MouseUp(object sender, MouseEventArgs e)
		{
			Bitmap bitmap;
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 102, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_close.Image;
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_close.Image = (Image)loaded.Clone();
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 102, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_close.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_close.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		unsafe private void button_close_MouseLeave(object sender, EventArgs e)
		{
			Bitmap bitmap;
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 102, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_close.Image;
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_close.Image = (Image)loaded.Clone();
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 102, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_close.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_close.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		unsafe private void button_close_MouseDown(object sender, MouseEventArgs e)
		{
			Bitmap bitmap;
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 103, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_close.Image;
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_close.Image = (Image)loaded.Clone();
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 103, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_close.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_close.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		unsafe private void button_close_MouseHover(object sender, EventArgs e)
		{
			Bitmap bitmap;
			this.ghInst = Module1.GetModuleHandleA(0);
			if (Module1.IsConnected())
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 104, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_close.Image;
					Bitmap loaded = Image.FromHbitmap((IntPtr)handle);
					this.button_close.Image = (Image)loaded.Clone();
					ReleaseSwap(loaded, handle, previous);
				}
			}
			else
			{
				HINSTANCE__* instance = this.ghInst;
				if (instance != null)
				{
					void* handle = Module1.LoadImageA(instance, 104, 0u, 0, 0, 64u);
					Module1.GetLastError();
					Image previous = this.button_close.Image;
					bitmap = Image.FromHbitmap((IntPtr)handle);
					this.button_close.Image = (Image)bitmap.Clone();
					ReleaseSwap(bitmap, handle, previous);
				}
			}
		}

		/// <summary>
		/// Frees what a button image swap leaves behind: the loaded bitmap, its handle and the
		/// image the button showed before.
		/// </summary>
		unsafe private static void ReleaseSwap(Bitmap loaded, void* handle, Image previous)
		{
			// Safe to dispose only because the button was given a clone, not this bitmap.
			loaded.Dispose();
			// FromHbitmap leaves the GDI handle to the caller, so it is deleted here.
			Module1.DeleteObject(handle);
			// The first swap disposes the image InitializeComponent loaded from resources; the
			// null check covers a button with no image.
			previous?.Dispose();
		}

		/// <summary>
		/// Shows scan progress by growing the form from 80 to 86 pixels high to reveal the strip
		/// placed at y 80, and sizes the bar from progress_save.
		/// </summary>
		protected void RenewProgress()
		{
			// At 100 or more the bar is drawn full at 213 pixels and held for about 200 ms via
			// Module1.Sleep. progress_save is then set to 0, so the hide branch below runs in the
			// same call.
			if (this.progress_save >= 100)
			{
				this.pictureBox_progress_bar.Width = 213;
				this.pictureBox_progress_bar.BackColor = Color.Blue;
				Module1.Sleep(200u);
				this.progress_save = 0;
			}
			// Zero or less, including the reset just above, hides the strip and returns the form
			// to its 80-pixel height.
			if (this.progress_save <= 0)
			{
				this.pictureBox_progress_bg.BackColor = Color.Transparent;
				this.Height = 80;
				this.pictureBox_progress_bar.Width = 0;
				return;
			}
			this.pictureBox_progress_bg.BackColor = Color.White;
			this.Height = 86;
			// The width moves in steps of 5 pixels because of integer division; for example, 10
			// gives 2130 / 500 = 4, times 5 = 20 pixels, and 50 gives 10650 / 500 = 21, times 5 =
			// 105 pixels.
			this.pictureBox_progress_bar.Width = this.progress_save * 213 / 500 * 5;
			this.pictureBox_progress_bar.BackColor = Color.Blue;
		}

		/// <summary>
		/// With disposing true, the form's own components are released first. base.Dispose(true)
		/// sits in finally, so it still runs if that release throws. The finalizer path (false) only
		/// calls the base.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					this.ReleaseComponents();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		/// <summary>
		/// progress_save and loc_flg start at zero and false, so the strip starts hidden and the
		/// first load reads Message.txt.
		/// </summary>
		public Form1()
		{
			this.progress_save = 0;
			this.loc_flg = false;
			try
			{
				this.InitializeComponent();
				// The handler is static, so this subscription to the static SystemEvents holds no
				// reference to the form.
				SystemEvents.SessionSwitch += new SessionSwitchEventHandler(Form1.SystemEvents_SessionSwitch);
			}
			catch
			{
				// If building the controls or subscribing throws, whatever was already created is
				// disposed before the exception goes on to the caller.
				base.Dispose(true);
				throw;
			}
		}

		/// <summary>
		/// Opens the driver when the console session connects and closes it when it disconnects;
		/// other reasons do nothing.
		/// </summary>
		private static void SystemEvents_SessionSwitch(object sender, SessionSwitchEventArgs e)
		{
			switch (e.Reason)
			{
			case SessionSwitchReason.ConsoleConnect:
				Module1.DriverOpen();
				return;
			case SessionSwitchReason.ConsoleDisconnect:
				Module1.DriverClose();
				return;
			default:
				return;
			}
		}

		/// <summary>
		/// Builds a borderless 217 by 80 form that starts minimized and out of the taskbar. The
		/// scan, feed, folder and settings buttons sit in a row of 48-pixel squares at y 27, with
		/// help and close small at the top right. The 158-pixel title strip serves for dragging,
		/// and the two progress boxes sit just below the client area. It also sets up the tray icon
		/// with its menu, binds every handler, and wires Load last.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Form1));
			this.button_usb_feed = new Button();
			this.button_usb_scan = new Button();
			this.button_folder_open = new Button();
			this.button_setting_open = new Button();
			this.button_help = new Button();
			this.button_close = new Button();
			this.notifyIcon1 = new NotifyIcon(this.components);
			this.contextMenuStrip1 = new ContextMenuStrip(this.components);
			this.ToolStripMenuItem_showToolbar = new ToolStripMenuItem();
			this.ToolStripMenuItem_line1 = new ToolStripSeparator();
			this.ToolStripMenuItem_help = new ToolStripMenuItem();
			this.ToolStripMenuItem_line2 = new ToolStripSeparator();
			this.ToolStripMenuItem_close = new ToolStripMenuItem();
			this.pictureBox_title = new PictureBox();
			this.toolTip1 = new ToolTip(this.components);
			this.pictureBox_progress_bg = new PictureBox();
			this.pictureBox_progress_bar = new PictureBox();
			this.contextMenuStrip1.SuspendLayout();
			((ISupportInitialize)this.pictureBox_title).BeginInit();
			((ISupportInitialize)this.pictureBox_progress_bg).BeginInit();
			((ISupportInitialize)this.pictureBox_progress_bar).BeginInit();
			base.SuspendLayout();
			this.button_usb_feed.FlatStyle = FlatStyle.Flat;
			this.button_usb_feed.ForeColor = SystemColors.Control;
			this.button_usb_feed.Image = (Image)componentResourceManager.GetObject("button_usb_feed.Image");
			this.button_usb_feed.Location = new Point(58, 27);
			this.button_usb_feed.Margin = new Padding(0);
			this.button_usb_feed.Name = "button_usb_feed";
			this.button_usb_feed.Size = new Size(48, 48);
			this.button_usb_feed.TabIndex = 2;
			this.button_usb_feed.TabStop = false;
			this.button_usb_feed.UseVisualStyleBackColor = true;
			this.button_usb_feed.Click += new EventHandler(this.button_usb_feed_Click);
			this.button_usb_feed.MouseDown += new MouseEventHandler(this.button_usb_feed_MouseDown);
			this.button_usb_feed.MouseLeave += new EventHandler(this.button_usb_feed_MouseLeave);
			this.button_usb_feed.MouseHover += new EventHandler(this.button_usb_feed_MouseHover);
			this.button_usb_feed.MouseUp += new MouseEventHandler(this.button_usb_feed_MouseUp);
			this.button_usb_scan.FlatStyle = FlatStyle.Flat;
			this.button_usb_scan.ForeColor = SystemColors.Control;
			this.button_usb_scan.Image = (Image)componentResourceManager.GetObject("button_usb_scan.Image");
			this.button_usb_scan.Location = new Point(5, 27);
			this.button_usb_scan.Margin = new Padding(0);
			this.button_usb_scan.Name = "button_usb_scan";
			this.button_usb_scan.Size = new Size(48, 48);
			this.button_usb_scan.TabIndex = 1;
			this.button_usb_scan.TabStop = false;
			this.button_usb_scan.UseVisualStyleBackColor = true;
			this.button_usb_scan.Click += new EventHandler(this.button_usb_scan_Click);
			this.button_usb_scan.MouseDown += new MouseEventHandler(this.button_usb_scan_MouseDown);
			this.button_usb_scan.MouseLeave += new EventHandler(this.button_usb_scan_MouseLeave);
			this.button_usb_scan.MouseHover += new EventHandler(this.button_usb_scan_MouseHover);
			this.button_usb_scan.MouseUp += new MouseEventHandler(this.button_usb_scan_MouseUp);
			this.button_folder_open.FlatStyle = FlatStyle.Flat;
			this.button_folder_open.ForeColor = SystemColors.Control;
			this.button_folder_open.Image = (Image)componentResourceManager.GetObject("button_folder_open.Image");
			this.button_folder_open.Location = new Point(111, 27);
			this.button_folder_open.Margin = new Padding(0);
			this.button_folder_open.Name = "button_folder_open";
			this.button_folder_open.Size = new Size(48, 48);
			this.button_folder_open.TabIndex = 3;
			this.button_folder_open.TabStop = false;
			this.button_folder_open.UseVisualStyleBackColor = true;
			this.button_folder_open.Click += new EventHandler(this.button_folder_open_Click);
			this.button_folder_open.MouseDown += new MouseEventHandler(this.button_folder_open_MouseDown);
			this.button_folder_open.MouseLeave += new EventHandler(this.button_folder_open_MouseLeave);
			this.button_folder_open.MouseHover += new EventHandler(this.button_folder_open_MouseHover);
			this.button_folder_open.MouseUp += new MouseEventHandler(this.button_folder_open_MouseUp);
			this.button_setting_open.FlatStyle = FlatStyle.Flat;
			this.button_setting_open.ForeColor = SystemColors.Control;
			this.button_setting_open.Image = (Image)componentResourceManager.GetObject("button_setting_open.Image");
			this.button_setting_open.Location = new Point(164, 27);
			this.button_setting_open.Margin = new Padding(0);
			this.button_setting_open.Name = "button_setting_open";
			this.button_setting_open.Size = new Size(48, 48);
			this.button_setting_open.TabIndex = 4;
			this.button_setting_open.TabStop = false;
			this.button_setting_open.UseVisualStyleBackColor = true;
			this.button_setting_open.Click += new EventHandler(this.button_setting_open_Click);
			this.button_setting_open.MouseDown += new MouseEventHandler(this.button_setting_open_MouseDown);
			this.button_setting_open.MouseLeave += new EventHandler(this.button_setting_open_MouseLeave);
			this.button_setting_open.MouseHover += new EventHandler(this.button_setting_open_MouseHover);
			this.button_setting_open.MouseUp += new MouseEventHandler(this.button_setting_open_MouseUp);
			this.button_help.BackgroundImage = (Image)componentResourceManager.GetObject("button_help.BackgroundImage");
			this.button_help.BackgroundImageLayout = ImageLayout.None;
			this.button_help.FlatAppearance.BorderColor = Color.FromArgb(248, 159, 182);
			this.button_help.FlatAppearance.BorderSize = 0;
			this.button_help.FlatAppearance.MouseDownBackColor = Color.FromArgb(233, 74, 99);
			this.button_help.FlatAppearance.MouseOverBackColor = Color.FromArgb(238, 115, 134);
			this.button_help.FlatStyle = FlatStyle.Flat;
			this.button_help.ForeColor = Color.FromArgb(248, 159, 182);
			this.button_help.Image = (Image)componentResourceManager.GetObject("button_help.Image");
			this.button_help.Location = new Point(164, 2);
			this.button_help.Margin = new Padding(0);
			this.button_help.Name = "button_help";
			this.button_help.Size = new Size(25, 13);
			this.button_help.TabIndex = 5;
			this.button_help.TabStop = false;
			this.button_help.UseVisualStyleBackColor = true;
			this.button_help.Click += new EventHandler(this.button_help_Click);
			this.button_help.MouseDown += new MouseEventHandler(this.button_help_MouseDown);
			this.button_help.MouseLeave += new EventHandler(this.button_help_MouseLeave);
			this.button_help.MouseHover += new EventHandler(this.button_help_MouseHover);
			this.button_help.MouseUp += new MouseEventHandler(this.button_help_MouseUp);
			this.button_close.BackgroundImage = (Image)componentResourceManager.GetObject("button_close.BackgroundImage");
			this.button_close.BackgroundImageLayout = ImageLayout.None;
			this.button_close.FlatAppearance.BorderColor = Color.FromArgb(248, 159, 182);
			this.button_close.FlatAppearance.BorderSize = 0;
			this.button_close.FlatAppearance.MouseDownBackColor = Color.FromArgb(233, 74, 99);
			this.button_close.FlatAppearance.MouseOverBackColor = Color.FromArgb(238, 115, 134);
			this.button_close.FlatStyle = FlatStyle.Flat;
			this.button_close.ForeColor = Color.FromArgb(248, 159, 182);
			this.button_close.Image = (Image)componentResourceManager.GetObject("button_close.Image");
			this.button_close.Location = new Point(190, 2);
			this.button_close.Margin = new Padding(0);
			this.button_close.Name = "button_close";
			this.button_close.Size = new Size(25, 13);
			this.button_close.TabIndex = 6;
			this.button_close.TabStop = false;
			this.button_close.UseVisualStyleBackColor = true;
			this.button_close.Click += new EventHandler(this.button_close_Click);
			this.button_close.MouseDown += new MouseEventHandler(this.button_close_MouseDown);
			this.button_close.MouseLeave += new EventHandler(this.button_close_MouseLeave);
			this.button_close.MouseHover += new EventHandler(this.button_close_MouseHover);
			this.button_close.MouseUp += new MouseEventHandler(this.button_close_MouseUp);
			this.notifyIcon1.BalloonTipText = "Image file saved.";
			this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
			this.notifyIcon1.Icon = (Icon)componentResourceManager.GetObject("notifyIcon1.Icon");
			this.notifyIcon1.Text = "Brightmark Copyboard Connect";
			this.notifyIcon1.Visible = true;
			this.notifyIcon1.MouseDown += new MouseEventHandler(this.notifyIcon1_MouseDown);
			this.contextMenuStrip1.Items.AddRange(new ToolStripItem[]
			{
				this.ToolStripMenuItem_showToolbar,
				this.ToolStripMenuItem_line1,
				this.ToolStripMenuItem_help,
				this.ToolStripMenuItem_line2,
				this.ToolStripMenuItem_close
			});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new Size(150, 82);
			this.ToolStripMenuItem_showToolbar.Name = "ToolStripMenuItem_showToolbar";
			this.ToolStripMenuItem_showToolbar.Size = new Size(149, 22);
			this.ToolStripMenuItem_showToolbar.Text = "show toolbar";
			this.ToolStripMenuItem_showToolbar.MouseDown += new MouseEventHandler(this.notifyIcon1_MouseDown);
			this.ToolStripMenuItem_line1.Name = "ToolStripMenuItem_line1";
			this.ToolStripMenuItem_line1.Size = new Size(146, 6);
			this.ToolStripMenuItem_help.Name = "ToolStripMenuItem_help";
			this.ToolStripMenuItem_help.Size = new Size(149, 22);
			this.ToolStripMenuItem_help.Text = "help";
			this.ToolStripMenuItem_help.Click += new EventHandler(this.ToolStripMenuItem_help_Click);
			this.ToolStripMenuItem_line2.Name = "ToolStripMenuItem_line2";
			this.ToolStripMenuItem_line2.Size = new Size(146, 6);
			this.ToolStripMenuItem_close.Name = "ToolStripMenuItem_close";
			this.ToolStripMenuItem_close.Size = new Size(149, 22);
			this.ToolStripMenuItem_close.Text = "close";
			this.ToolStripMenuItem_close.Click += new EventHandler(this.ToolStripMenuItem_close_Click);
			this.pictureBox_title.BackColor = Color.Transparent;
			this.pictureBox_title.Location = new Point(0, 0);
			this.pictureBox_title.Name = "pictureBox_title";
			this.pictureBox_title.Size = new Size(158, 15);
			this.pictureBox_title.TabIndex = 7;
			this.pictureBox_title.TabStop = false;
			this.pictureBox_title.MouseDown += new MouseEventHandler(this.pictureBox_title_MouseDown);
			this.pictureBox_title.MouseMove += new MouseEventHandler(this.pictureBox_title_MouseMove);
			this.pictureBox_progress_bg.BackColor = Color.Transparent;
			this.pictureBox_progress_bg.Location = new Point(2, 80);
			this.pictureBox_progress_bg.Name = "pictureBox_progress_bg";
			this.pictureBox_progress_bg.Size = new Size(213, 5);
			this.pictureBox_progress_bg.TabIndex = 8;
			this.pictureBox_progress_bg.TabStop = false;
			this.pictureBox_progress_bar.BackColor = Color.Transparent;
			this.pictureBox_progress_bar.Location = new Point(2, 80);
			this.pictureBox_progress_bar.Name = "pictureBox_progress_bar";
			this.pictureBox_progress_bar.Size = new Size(213, 5);
			this.pictureBox_progress_bar.TabIndex = 9;
			this.pictureBox_progress_bar.TabStop = false;
			base.AutoScaleDimensions = new SizeF(6f, 11f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.BackColor = SystemColors.Control;
			this.BackgroundImage = (Image)componentResourceManager.GetObject("$this.BackgroundImage");
			this.BackgroundImageLayout = ImageLayout.None;
			base.ClientSize = new Size(217, 80);
			base.Controls.Add(this.pictureBox_progress_bar);
			base.Controls.Add(this.pictureBox_progress_bg);
			base.Controls.Add(this.pictureBox_title);
			base.Controls.Add(this.button_close);
			base.Controls.Add(this.button_help);
			base.Controls.Add(this.button_setting_open);
			base.Controls.Add(this.button_folder_open);
			base.Controls.Add(this.button_usb_scan);
			base.Controls.Add(this.button_usb_feed);
			base.Font = new Font("ＭＳ ゴシック", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 128);
			this.ForeColor = SystemColors.ActiveCaptionText;
			this.FormBorderStyle = FormBorderStyle.None;
			this.HelpButton = true;
			this.Icon = (Icon)componentResourceManager.GetObject("$this.Icon");
			this.Margin = new Padding(2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			base.Name = "Form1";
			this.RightToLeft = RightToLeft.No;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Brightmark Copyboard Connect";
			this.WindowState = FormWindowState.Minimized;
			base.Load += new EventHandler(this.Form1_Load);
			this.contextMenuStrip1.ResumeLayout(false);
			((ISupportInitialize)this.pictureBox_title).EndInit();
			((ISupportInitialize)this.pictureBox_progress_bg).EndInit();
			((ISupportInitialize)this.pictureBox_progress_bar).EndInit();
			base.ResumeLayout(false);
		}
	}
}
