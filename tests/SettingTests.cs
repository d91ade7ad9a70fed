/*
 * Checks the settings dialog: each test gets its own config folder, opens the dialog from the bar,
 * records what it shows, then saves or cancels a PNG choice; it also checks the folder button's
 * viewer launch and its missing-folder message.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static DrariTro.Tests.Toolbar;

namespace DrariTro.Tests
{
    public class SettingTests
    {
        public SettingTests()
        {
            // Toolbar.Settings writes Setting.xml under XDG_CONFIG_HOME, so a fresh folder starts
            // each test without a saved settings file.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", NewFolder());
        }

        /// <summary>Opens the settings dialog, notes what it shows, and answers it.</summary>
        private static string Open(Form1 form, out bool png, string newFolder, bool ok)
        {
            string shown = null;
            bool pngShown = false;
            Answer(() => Raise(Get<Button>(form, "button_setting_open"), "OnClick", EventArgs.Empty), dialog =>
            {
                FormSetting setting = (FormSetting)dialog;
                shown = setting.textBox_FilePath_SaveTo.Text;
                pngShown = setting.radioButton_FileExt_Png.Checked;
                // Here the defaults pair MyDocuments with JPEG, and every saved choice is PNG in
                // another folder, so JPEG is checked exactly when MyDocuments is shown.
                Assert.Equal(shown == Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), setting.radioButton_FileExt_Jpg.Checked);
                setting.textBox_FilePath_SaveTo.Text = newFolder;
                setting.radioButton_FileExt_Png.Checked = true;
                (ok ? setting.button_Setting_Save : setting.button_Setting_Cancel).PerformClick();
            });
            // A lambda cannot use an out parameter, so the value passes through a local.
            png = pngShown;
            return shown;
        }

        [Fact]
        public void DefaultsThenOkSurvivesARestartAndCancelKeepsThem()
        {
            string chosen = NewFolder();
            bool png;
            using (Form1 form = Start())
            {
                Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), Open(form, out png, chosen, true));
                Assert.False(png);
            }
            // A new Form1 should read back the folder and the PNG choice saved by the first one.
            using (Form1 restarted = Start())
            {
                Assert.Equal(chosen, Open(restarted, out png, NewFolder(), false));
                Assert.True(png);
                // Showing the chosen folder again shows that Cancel discarded the other folder.
                Assert.Equal(chosen, Open(restarted, out png, NewFolder(), false));
            }
        }

        [Fact]
        public void FolderButtonOpensTheSaveFolderAndAMissingOneShowsTheMessage()
        {
            string folder = NewFolder();
            Settings(folder, 1);
            using (Form1 form = Start())
            {
                Button button = Get<Button>(form, "button_folder_open");
                int before = Viewed(0).Length;
                Raise(button, "OnClick", EventArgs.Empty);
                Assert.Equal(folder, Viewed(before + 1)[before]);

                Directory.Delete(folder);
                Assert.Equal("The save folder does not exist. Choose another folder in the settings.",
                    Message(() => Raise(button, "OnClick", EventArgs.Empty)));
                // The viewer runs asynchronously, so the pause gives a stray launch time to be
                // logged before the count is checked.
                Thread.Sleep(500);
                Assert.Equal(before + 1, Viewed(0).Length);
            }
        }
    }
}
