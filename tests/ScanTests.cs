/*
 * Checks the scan and feed buttons end to end: each test writes a settings file and a panel sheet,
 * presses buttons through reflection, then inspects the saved files, the viewer log and any
 * message box. Panels made by Toolbar.Panels are 40, 41, ... pixels wide and 30 high, so a saved
 * width tells which panel was scanned.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;
using Xunit;
using static DrariTro.Tests.Toolbar;

namespace DrariTro.Tests
{
    public class ScanTests
    {
        /// <summary>
        /// A field initializer runs for each test instance, so every test saves into its own empty
        /// folder.
        /// </summary>
        private readonly string folder = NewFolder();

        private static void Press(Form1 form, string button)
        {
            Raise(Get<Button>(form, button), "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Image.FromFile keeps the file open until disposed; the using block releases it before
        /// the next read.
        /// </summary>
        private static int Width(string path)
        {
            using (Image image = Image.FromFile(path))
            {
                return image.Width;
            }
        }

        /// <summary>
        /// SavePrm 0 and 2 give PNG, 1 gives JPEG and 3 gives PDF.
        /// </summary>
        [Theory]
        [InlineData(0, ".png")]
        [InlineData(1, ".jpg")]
        [InlineData(2, ".png")]
        [InlineData(3, ".pdf")]
        public void ScanSavesThePanelInTheChosenFormatAndShowsTheBalloon(int savePrm, string extension)
        {
            Panels(1);
            Settings(folder, savePrm);
            using (Form1 form = Start())
            {
                bool balloon = false;
                Get<NotifyIcon>(form, "notifyIcon1").BalloonTipShown += (s, e) => balloon = true;
                Press(form, "button_usb_scan");

                // Single also checks that exactly one file was written.
                string saved = Directory.GetFiles(folder).Single();
                Assert.Equal(extension, Path.GetExtension(saved));
                if (savePrm == 3)
                {
                    // The page's XObject dictionary should hold one image, referenced indirectly;
                    // its 40 by 30 size is that of panel0 on the one-panel sheet.
                    PdfDocument pdf = PdfReader.Open(saved, PdfDocumentOpenMode.Import);
                    PdfDictionary images = pdf.Pages[0].Resources.Elements.GetDictionary("/XObject");
                    PdfDictionary image = (PdfDictionary)((PdfReference)images.Elements.Values.Single()).Value;
                    Assert.Equal(1, pdf.PageCount);
                    Assert.Equal(40, image.Elements.GetInteger("/Width"));
                    Assert.Equal(30, image.Elements.GetInteger("/Height"));
                }
                else
                {
                    using (Image image = Image.FromFile(saved))
                    {
                        Assert.Equal(new Size(40, 30), image.Size);
                        Assert.Equal(savePrm == 1 ? ImageFormat.Jpeg.Guid : ImageFormat.Png.Guid, image.RawFormat.Guid);
                    }
                }
                Assert.True(balloon);
                // The progress strip is expected back at zero width after a scan.
                Assert.Equal(0, Get<PictureBox>(form, "pictureBox_progress_bar").Width);
            }
        }

        [Fact]
        public void ScanFeedScanSavesTheNextPanelAndFeedWrapsRound()
        {
            Panels(2);
            // OpenImage is on, so each saved file should also reach the viewer.
            Settings(folder, 2, true);
            using (Form1 form = Start())
            {
                int viewedBefore = Viewed(0).Length;
                Press(form, "button_usb_scan");
                Press(form, "button_usb_feed");
                Press(form, "button_usb_scan");
                // With two panels, feed goes from 0 to 1 and then (1 + 1) % 2 = 0, so the third
                // scan repeats panel0.
                Press(form, "button_usb_feed");
                Press(form, "button_usb_scan");

                string[] saved = Directory.GetFiles(folder).OrderBy(File.GetLastWriteTimeUtc).ToArray();
                Assert.Equal(3, saved.Length);
                int[] widths = saved.Select(Width).ToArray();
                Assert.NotEqual(widths[0], widths[1]);
                Assert.Equal(widths[0], widths[2]);
                // Viewer processes may log out of order, so both sides are sorted before the paths
                // are compared.
                Assert.Equal(saved.OrderBy(f => f), Viewed(viewedBefore + 3).Skip(viewedBefore).OrderBy(f => f));
            }
        }

        [Fact]
        public void ScanAndFeedFailuresShowTheirMessagesAndSaveNothing()
        {
            Settings(folder, 1);
            // An empty panel folder makes the board count as detached.
            Environment.SetEnvironmentVariable("COPYBOARD_PANELS", NewFolder());
            using (Form1 form = Start())
            {
                Assert.Equal("The copyboard is not connected.", Message(() => Press(form, "button_usb_scan")));
                Assert.Equal("The copyboard is not connected.", Message(() => Press(form, "button_usb_feed")));

                string panels = Environment.GetEnvironmentVariable("COPYBOARD_PANELS");
                // A .png holding text makes the board attached again, so the scan returns data
                // that the test expects to fail to save.
                File.WriteAllText(Path.Combine(panels, "panel0.png"), "not an image");
                Assert.Equal("The image could not be saved.", Message(() => Press(form, "button_usb_scan")));

                // With bCommunicating set, a scan press is expected to show no message box, so
                // Message returns null.
                typeof(Form1).GetField("bCommunicating", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, true);
                Assert.Null(Message(() => Press(form, "button_usb_scan")));
            }
            Assert.Empty(Directory.GetFiles(folder));
            // Deleting the save folder checks the missing-folder message and that scanning does
            // not recreate the folder.
            Directory.Delete(folder);
            Panels(1);
            using (Form1 form = Start())
            {
                Assert.Equal("The save folder does not exist. Choose another folder in the settings.", Message(() => Press(form, "button_usb_scan")));
            }
            Assert.False(Directory.Exists(folder));
        }
    }
}
