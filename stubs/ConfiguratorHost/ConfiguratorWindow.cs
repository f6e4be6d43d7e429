// Stand-in for the configurator, the program that loads the add-ins: one window with the tree of
// each component's modules, the selected module's page, the progress text, and the commands
// Refresh, Start services, Stop services and Uninstall.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MeltaTor.Shared.Classes;
using MeltaTor.Shared.Interfaces;

namespace ConfiguratorHost
{
    /// <summary>
    /// Runs a component's operation flow on its storage, then refreshes the pages' bindings.
    /// </summary>
    public class ComponentHost : IComponentHost, IProgressObject
    {
        private readonly IConfigurationComponent _component;
        private readonly ConfiguratorWindow _window;

        public ComponentHost(IConfigurationComponent component, ConfiguratorWindow window)
        {
            _component = component;
            _window = window;
        }

        public void RunOperationFlow()
        {
            try
            {
                _component.CreateOperationFlow().Run(_component.Storage, this);
                UpdateProgress("Done: " + _component.Storage.Event, 100);
            }
            catch (Exception ex)
            {
                UpdateProgress("Failed: " + _component.Storage.Event + ": " + ex.Message, 100);
            }
            _window.RefreshPages();
        }

        public void UpdateProgress(string text, int percent)
        {
            _window.ProgressText.Text = string.Format("{0} ({1}%)", text, percent);
            Application.DoEvents();
        }

        public IProgressObject ProgressObjectForSubflow()
        {
            return this;
        }
    }

    public class ConfiguratorWindow : Form
    {
        public readonly TreeView Tree = new TreeView { Dock = DockStyle.Left, Width = 240, HideSelection = false };
        public readonly Panel Page = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
        public readonly Label ProgressText = new Label { Dock = DockStyle.Bottom, Height = 20 };
        public readonly List<IConfigurationComponent> Components;
        private readonly Dictionary<IConfigurationComponent, ComponentHost> _hosts = new Dictionary<IConfigurationComponent, ComponentHost>();
        private readonly Dictionary<IModule, Control> _pages = new Dictionary<IModule, Control>();

        public ConfiguratorWindow(IEnumerable<IConfigurationComponent> components)
        {
            Text = "Configurator";
            Width = 760;
            Height = 520;
            Components = components.ToList();
            var commands = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            commands.Controls.Add(Command("Refresh", () => RunForAll(EventsDictionaryBase.REQUEST_REFRESHING_DATA)));
            commands.Controls.Add(Command("Start services", StartServices));
            commands.Controls.Add(Command("Stop services", StopServices));
            commands.Controls.Add(Command("Uninstall", () => RunForAll(EventsDictionaryBase.UNINSTALLATION)));
            Controls.Add(Page);
            Controls.Add(Tree);
            Controls.Add(commands);
            Controls.Add(ProgressText);

            foreach (var component in Components)
            {
                _hosts[component] = new ComponentHost(component, this);
                component.Initialize(_hosts[component]);
                var root = Tree.Nodes.Add(component.DisplayName);
                AddModules(root.Nodes, component.Modules, m => component.Modules.All(p => p.Id != m.ParentId));
            }
            Tree.ExpandAll();
            Tree.AfterSelect += (sender, e) => ShowPage(e.Node.Tag as IModule);
            Shown += (sender, e) => RunForAll(EventsDictionaryBase.REQUEST_REFRESHING_DATA);
        }

        private static Button Command(string text, Action action)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += (sender, e) => action();
            return button;
        }

        private static void AddModules(TreeNodeCollection nodes, IList<IModule> modules, Func<IModule, bool> isChild)
        {
            foreach (var module in modules.Where(isChild).OrderBy(m => m.Order))
            {
                var node = nodes.Add(module.DisplayName);
                node.Tag = module;
                AddModules(node.Nodes, modules, m => m.ParentId == module.Id);
            }
        }

        public Control ShowPage(IModule module)
        {
            Page.Controls.Clear();
            if (module == null)
            {
                return null;
            }
            Control page;
            if (!_pages.TryGetValue(module, out page))
            {
                page = module.CreateUI();
                page.Dock = DockStyle.Fill;
                _pages[module] = page;
            }
            Page.Controls.Add(page);
            return page;
        }

        public void RefreshPages()
        {
            foreach (var page in _pages.Values.OfType<IModuleUI>())
            {
                page.RefreshBindings();
            }
        }

        public void RunForAll(string eventName)
        {
            foreach (var component in Components)
            {
                component.Storage.Event = eventName;
                _hosts[component].RunOperationFlow();
            }
        }

        public void StartServices()
        {
            foreach (var component in Components)
            {
                component.ServiceOrderKeys.ForEach(component.StartService);
            }
            ProgressText.Text = "Services started";
        }

        public void StopServices()
        {
            foreach (var component in Components)
            {
                component.ServiceOrderKeys.ForEach(key => component.StopService(key));
            }
            ProgressText.Text = "Services stopped";
        }

        /// <summary>
        /// Creates each component the add-in assemblies hold.
        /// </summary>
        public static List<IConfigurationComponent> LoadAddIns(IEnumerable<string> paths)
        {
            var folders = paths.Select(p => Path.GetDirectoryName(Path.GetFullPath(p))).ToList();
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
            {
                var file = folders.Select(f => Path.Combine(f, new AssemblyName(e.Name).Name + ".dll")).FirstOrDefault(File.Exists);
                return file == null ? null : Assembly.LoadFrom(file);
            };
            return paths.Select(p => Assembly.LoadFrom(Path.GetFullPath(p)))
                .SelectMany(a => a.GetTypes())
                .Where(t => typeof(IConfigurationComponent).IsAssignableFrom(t) && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
                .Select(t => (IConfigurationComponent)Activator.CreateInstance(t))
                .ToList();
        }

        [STAThread]
        public static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: ConfiguratorHost.exe ADDIN.dll [ADDIN.dll ...]");
                Environment.Exit(2);
            }
            Application.Run(new ConfiguratorWindow(LoadAddIns(args)));
        }
    }
}
