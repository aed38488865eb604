using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace IXNOZA.Tests
{
    /// <summary>
    /// Runs the built launcher from a copy of its folder, and reaches the forms' private controls.
    /// </summary>
    static class Helpers
    {
        public static string Root
        {
            get
            {
                var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!File.Exists(Path.Combine(d.FullName, "IXNOZA.slnx")))
                    d = d.Parent;
                return d.FullName;
            }
        }

        public static string ShippedConf => Path.Combine(Root, "IXNOZA.Media.Launcher", "IXNOZAMediaLauncher.conf");

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ixnoza-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Starts the launcher with mono beside the given settings file; returns its folder and
        /// everything it printed.
        /// </summary>
        public static (string dir, string output) RunLauncher(string conf, string args)
        {
            var bin = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string launcherBin = Path.Combine(Root, "IXNOZA.Media.Launcher", "bin", bin.Parent.Name, bin.Name);
            string dir = TempDir();
            foreach (var f in Directory.GetFiles(launcherBin))
                File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            File.WriteAllText(Path.Combine(dir, "IXNOZAMediaLauncher.conf"), conf);
            File.WriteAllText(Path.Combine(dir, "log.sh"), "echo \"$*\" >> steps.log\n");
            var p = Process.Start(new ProcessStartInfo("mono", "IXNOZAMediaLauncher.exe " + args)
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
            p.WaitForExit();
            return (dir, output);
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static void SetText(object o, string name, string text)
        {
            Field<Control>(o, name).Text = text;
        }

        /// <summary>
        /// Hands the next dialog of type T to act once it is shown, so a test can fill and close a
        /// dialog that a click opens with ShowDialog.
        /// </summary>
        public static void OnDialog<T>(Action<T> act) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (dialog == null)
                    return;
                timer.Stop();
                act(dialog);
            };
            timer.Start();
        }

        /// <summary>
        /// Clicks a form's button as a user does: the button's DialogResult goes to the form, then
        /// its Click handler runs.
        /// </summary>
        public static void Click(object form, string button)
        {
            typeof(Button).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Field<Button>(form, button), new object[] { EventArgs.Empty });
        }
    }
}
