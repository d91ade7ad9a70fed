using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using static DrariTro.Tests.Toolbar;

namespace DrariTro.Tests
{
    public class BarTests
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test starts with a one-panel sheet even
        /// after another test emptied COPYBOARD_PANELS.
        /// </summary>
        public BarTests()
        {
            Panels(1);
        }

        [Fact]
        public void MainStartsWithTrayMenuAndDriverAndTrayCloseEndsIt()
        {
            bool inTray = false, connected = false;
            int menuItems = 0;
            // This WinForms timer ticks on the message loop that Main starts, so the checks run
            // inside the live program; it must be started first because Main blocks until the form
            // closes.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                Form1 form = (Form1)Application.OpenForms[0];
                NotifyIcon tray = Get<NotifyIcon>(form, "notifyIcon1");
                inTray = tray.Visible;
                menuItems = tray.ContextMenuStrip.Items.Count;
                connected = IsConnected();
                // Closing through the tray item ends Application.Run, which lets the Invoke below
                // return.
                Get<ToolStripMenuItem>(form, "ToolStripMenuItem_close").PerformClick();
            };
            timer.Start();

            typeof(Form1).Assembly.EntryPoint.Invoke(null, null);

            Assert.True(inTray);
            Assert.Equal(5, menuItems);
            Assert.True(connected);
            Assert.Empty(Application.OpenForms);
            Assert.False(IsConnected());
        }

        [Fact]
        public void TrayLeftPressShowsBarInTaskbarAndCloseButtonHidesIt()
        {
            using (Form1 form = Start())
            {
                NotifyIcon tray = Get<NotifyIcon>(form, "notifyIcon1");
                // A right press must leave the bar out of the taskbar; only the left press below
                // shows it, restored from minimized.
                Call(form, "notifyIcon1_MouseDown", tray, Mouse(MouseButtons.Right, 0, 0));
                Assert.False(form.ShowInTaskbar);

                Call(form, "notifyIcon1_MouseDown", tray, Mouse(MouseButtons.Left, 0, 0));
                Assert.True(form.Visible);
                Assert.True(form.ShowInTaskbar);
                Assert.Equal(FormWindowState.Normal, form.WindowState);

                Raise(Get<Button>(form, "button_close"), "OnClick", EventArgs.Empty);
                Assert.False(form.Visible);
                Assert.False(form.ShowInTaskbar);
                Assert.True(tray.Visible);
            }
        }

        [Fact]
        public void HelpButtonAndTrayHelpOpenTheShippedHelpFile()
        {
            using (Form1 form = Start())
            {
                // The viewer log is shared by every test in the process, so counting first lets
                // the test look only at the lines its own clicks add.
                int before = Viewed(0).Length;
                Raise(Get<Button>(form, "button_help"), "OnClick", EventArgs.Empty);
                Get<ToolStripMenuItem>(form, "ToolStripMenuItem_help").PerformClick();

                // xdg-open is not waited for, so Viewed polls until both new lines arrive or about
                // five seconds pass.
                string[] viewed = Viewed(before + 2);
                Assert.Equal(before + 2, viewed.Length);
                Assert.Equal(viewed[before], viewed[before + 1]);
                Assert.Equal("Help.html", Path.GetFileName(viewed[before]));
                Assert.True(File.Exists(viewed[before]));
            }
        }

        [Fact]
        public void TitleStripDragsTheBarWithTheLeftButtonOnly()
        {
            using (Form1 form = Start())
            {
                form.Location = new Point(100, 100);
                PictureBox title = Get<PictureBox>(form, "pictureBox_title");
                // Pressing at (10, 5) and moving to (40, 25) drags by (30, 20), so (100, 100)
                // becomes (130, 120).
                Raise(title, "OnMouseDown", Mouse(MouseButtons.Left, 10, 5));
                Raise(title, "OnMouseMove", Mouse(MouseButtons.Left, 40, 25));
                Assert.Equal(new Point(130, 120), form.Location);

                Raise(title, "OnMouseMove", Mouse(MouseButtons.None, 90, 90));
                Assert.Equal(new Point(130, 120), form.Location);
            }
        }

        [Fact]
        public void ScanAndFeedImagesFollowTheConnection()
        {
            using (Form1 form = Start())
            {
                Button scan = Get<Button>(form, "button_usb_scan");
                Button feed = Get<Button>(form, "button_usb_feed");
                // Expected levels are bitmap ids: 110 pressed and 111 hovered while attached, and
                // 117 for feed released.
                Raise(scan, "OnMouseDown", Mouse(MouseButtons.Left, 1, 1));
                Assert.Equal(110, ((Bitmap)scan.Image).GetPixel(0, 0).R);
                Image pressed = scan.Image;
                Raise(scan, "OnMouseHover", EventArgs.Empty);
                Assert.Equal(111, ((Bitmap)scan.Image).GetPixel(0, 0).R);
                // A disposed GDI+ image throws ArgumentException on Width, so the pressed image
                // must have been disposed when the hover image replaced it.
                Assert.Throws<ArgumentException>(() => pressed.Width);
                Raise(feed, "OnMouseUp", Mouse(MouseButtons.Left, 1, 1));
                Assert.Equal(117, ((Bitmap)feed.Image).GetPixel(0, 0).R);

                // An empty panel folder detaches the board, and the buttons switch to ids 112 and
                // 116.
                Environment.SetEnvironmentVariable("COPYBOARD_PANELS", NewFolder());
                Assert.False(IsConnected());
                Raise(scan, "OnMouseDown", Mouse(MouseButtons.Left, 1, 1));
                Assert.Equal(112, ((Bitmap)scan.Image).GetPixel(0, 0).R);
                Raise(feed, "OnMouseLeave", EventArgs.Empty);
                Assert.Equal(116, ((Bitmap)feed.Image).GetPixel(0, 0).R);
                Raise(Get<Button>(form, "button_close"), "OnMouseHover", EventArgs.Empty);
                Assert.Equal(new Size(25, 13), Get<Button>(form, "button_close").Image.Size);
            }
        }

        [Fact]
        public void ConsoleDisconnectClosesTheDriverAndConnectOpensIt()
        {
            using (Form1 form = Start())
            {
                // The handler is static, so Call receives the type and passes a null sender; a
                // lock after a disconnect leaves the driver closed.
                Call(typeof(Form1), "SystemEvents_SessionSwitch", null, new SessionSwitchEventArgs(SessionSwitchReason.ConsoleDisconnect));
                Assert.False(IsConnected());
                Call(typeof(Form1), "SystemEvents_SessionSwitch", null, new SessionSwitchEventArgs(SessionSwitchReason.SessionLock));
                Assert.False(IsConnected());
                Call(typeof(Form1), "SystemEvents_SessionSwitch", null, new SessionSwitchEventArgs(SessionSwitchReason.ConsoleConnect));
                Assert.True(IsConnected());
            }
        }
    }
}
