using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ConfiguratorHost;
using MeltaTor.Shared.Interfaces;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConfiguratorTests
{
    /// <summary>
    /// The configurator stand-in's window with the add-ins loaded, over fresh queue, service,
    /// DISM and install folders, the DISM stand-in as %windir%\sysnative\dism.exe.
    /// </summary>
    public class ConfiguratorTestEnvironment : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "configurator-tests-" + Guid.NewGuid().ToString("N"));
        public readonly ConfiguratorWindow Window;
        public readonly IConfigurationComponent Component;
        /// <summary>
        /// Each text the progress label takes, in order, filled by the handler set up in the
        /// constructor.
        /// </summary>
        public readonly List<string> Progress = new List<string>();

        public ConfiguratorTestEnvironment(string componentId, params string[] addIns)
        {
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(Folder, "windir", "sysnative"));
            File.Copy(Path.Combine(bin, "dism.exe"), Path.Combine(Folder, "windir", "sysnative", "dism.exe"));
            Environment.SetEnvironmentVariable("windir", Path.Combine(Folder, "windir"));
            Environment.SetEnvironmentVariable("DISM_STUB_STATE", Path.Combine(Folder, "features.txt"));
            Environment.SetEnvironmentVariable("MSMQ_STUB_ROOT", Path.Combine(Folder, "msmq"));
            Environment.SetEnvironmentVariable("SERVICES_STUB_ROOT", Path.Combine(Folder, "services"));
            Environment.SetEnvironmentVariable("CONFIGURATOR_INSTALL_PATH", Path.Combine(Folder, "install"));
            // false keeps a missing key from throwing; afterwards MsmqVersion returns null.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\MSMQ", false);

            Window = new ConfiguratorWindow(ConfiguratorWindow.LoadAddIns(addIns.Select(a => Path.Combine(bin, a))));
            // Exactly one loaded component must have the given id.
            Component = Window.Components.Single(c => c.Id == componentId);
            Window.ProgressText.TextChanged += (sender, e) => Progress.Add(Window.ProgressText.Text);
            Window.Show();
            // Waits until the initial refresh shows both in the progress text and in the
            // component's storage event, so tests start only after it ends.
            Pump(() => Window.ProgressText.Text.StartsWith("Done: REQUEST_REFRESHING_DATA") && Component.Storage.Event == "REQUEST_REFRESHING_DATA");
        }

        public string[] EnabledFeatures()
        {
            var state = Path.Combine(Folder, "features.txt");
            // Uppercased so that feature names compare regardless of case; empty when DISM has
            // written no state.
            return File.Exists(state) ? File.ReadAllLines(state).Select(f => f.ToUpperInvariant()).ToArray() : new string[0];
        }

        /// <summary>
        /// Runs an action while DISM cannot write its feature states, so that it fails.
        /// </summary>
        public void WithFailingDism(Action action)
        {
            var state = Path.Combine(Folder, "features.txt");
            var features = File.ReadAllLines(state);
            File.Delete(state);
            // A folder with the state file's name makes DISM's write fail; the old lines are put
            // back after the action returns.
            Directory.CreateDirectory(state);
            action();
            Directory.Delete(state);
            File.WriteAllLines(state, features);
        }

        public void Dism(string arguments)
        {
            var dism = Process.Start(new ProcessStartInfo("mono", Path.Combine(Folder, "windir", "sysnative", "dism.exe") + " " + arguments) { UseShellExecute = false });
            dism.WaitForExit();
        }

        public static string MsmqVersion()
        {
            using (var key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\MSMQ\Parameters"))
            {
                return key == null ? null : (string)key.GetValue("CurrentBuild");
            }
        }

        public static void Pump(Func<bool> condition, int seconds = 30)
        {
            var deadline = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < deadline, "timed out waiting");
                // DoEvents processes pending window messages, so the UI updates that the condition
                // depends on can happen while waiting.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Selects the tree node of a module of the component and returns its page.
        /// </summary>
        public Control OpenPage(string moduleDisplayName)
        {
            // Searches every tree level, but only nodes of this Component, so a module of another
            // component with the same name is not picked.
            var node = Nodes(Window.Tree.Nodes).First(n => n.Text == moduleDisplayName && n.Tag is IModule && ((IModule)n.Tag).Component == Component);
            Window.Tree.SelectedNode = node;
            Application.DoEvents();
            return Window.Page.Controls[0];
        }

        private static TreeNode[] Nodes(TreeNodeCollection nodes)
        {
            // Pre-order: a root A with children B (which holds C) and D gives A, B, C, D.
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes))).ToArray();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public void ClickCommand(string text)
        {
            // Command buttons are looked for only in FlowLayoutPanels placed directly on the
            // window; exactly one must have the text.
            Window.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Button>()).Single(b => b.Text == text).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Clicks a button of the dialog that the next action opens, once it is shown.
        /// </summary>
        public static void AnswerDialog(string dialogName, string buttonName)
        {
            // Call this before the action that shows a modal dialog. The timer still ticks while
            // the dialog is open, checks every 200 ms, and clicks once the dialog is visible.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == dialogName && f.Visible);
                if (dialog != null)
                {
                    timer.Stop();
                    Find<Button>(dialog, buttonName).PerformClick();
                }
            };
            timer.Start();
        }

        public virtual void Dispose()
        {
            // Stops the service a test may have started, before the window and the folder are
            // removed.
            MeltaTor.Shared.Helpers.WindowsHelper.StopService("SMSIntegrationService");
            Window.Dispose();
            Directory.Delete(Folder, true);
        }
    }
}
