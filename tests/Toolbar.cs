using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DrariTro;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DrariTro.Tests
{
    /// <summary>
    /// Starts the bar as Program.Main does and reaches its private members by name. The system's
    /// viewer is a script that only writes down what it was asked to open, and the settings live
    /// in a folder of the test's own.
    /// </summary>
    internal static class Toolbar
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly string ViewerLog = Path.Combine(NewFolder(), "viewed.txt");

        static Toolbar()
        {
            string bin = NewFolder();
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$1\" >> \"" + ViewerLog + "\"\n");
            Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            Environment.SetEnvironmentVariable("PATH", bin + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", NewFolder());
        }

        public static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "DrariTro.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Points the copyboard at a new sheet of panels whose widths are 40, 41, ...</summary>
        public static void Panels(int count)
        {
            string folder = NewFolder();
            for (int i = 0; i < count; i++)
            {
                using (Bitmap panel = new Bitmap(40 + i, 30))
                {
                    panel.Save(Path.Combine(folder, "panel" + i + ".png"), ImageFormat.Png);
                }
            }
            Environment.SetEnvironmentVariable("COPYBOARD_PANELS", folder);
        }

        /// <summary>Starts from a new settings file that saves into the folder in the format.</summary>
        public static void Settings(string saveFolder, int savePrm, bool openImage = false)
        {
            string config = NewFolder();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            SettingFile setting = new SettingFile();
            setting.ImgSaveTo_FolderPath = saveFolder;
            setting.SavePrm = savePrm;
            setting.OpenImage = openImage;
            setting.Write(Path.Combine(config, "DrariTro", "Setting.xml"));
        }

        public static Form1 Start()
        {
            Form1 form = new Form1();
            form.Show();
            return form;
        }

        public static object Call(object target, string name, params object[] args)
        {
            Type type = target as Type ?? target.GetType();
            return type.GetMethod(name, Members).Invoke(target is Type ? null : target, args);
        }

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Members).GetValue(target);
        }

        public static bool IsConnected()
        {
            return (bool)Call(typeof(Form1).Assembly.GetType("DrariTro.Module1"), "IsConnected");
        }

        /// <summary>Raises a control's event through its protected On method, as a click or press would.</summary>
        public static void Raise(Control control, string onEvent, EventArgs e)
        {
            typeof(Control).GetMethod(onEvent, Members).Invoke(control, new object[] { e });
        }

        public static MouseEventArgs Mouse(MouseButtons button, int x, int y)
        {
            return new MouseEventArgs(button, 1, x, y, 0);
        }

        /// <summary>
        /// Runs the action; the dialog it opens is handed to answer, which closes it. A failed
        /// answer closes the dialog too and fails the test afterwards.
        /// </summary>
        public static void Answer(Action action, Action<Form> answer)
        {
            Exception failure = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null)
                {
                    return;
                }
                timer.Stop();
                try
                {
                    answer(dialog);
                }
                catch (Exception ex)
                {
                    failure = ex;
                    dialog.Close();
                }
            };
            timer.Start();
            action();
            timer.Dispose();
            if (failure != null)
            {
                throw failure;
            }
        }

        /// <summary>The text of the message box that the action shows, or null.</summary>
        public static string Message(Action action)
        {
            string text = null;
            Answer(action, box =>
            {
                text = (string)box.GetType().GetField("msgbox_text", Members).GetValue(box);
                box.Close();
            });
            return text;
        }

        /// <summary>What the system's viewer has been asked to open so far.</summary>
        public static string[] Viewed(int atLeast)
        {
            for (int i = 0; i < 50 && (!File.Exists(ViewerLog) || File.ReadAllLines(ViewerLog).Length < atLeast); i++)
            {
                Thread.Sleep(100);
            }
            return File.Exists(ViewerLog) ? File.ReadAllLines(ViewerLog) : new string[0];
        }
    }
}
