// Stand-in for the configurator SDK's base classes (see Interfaces.cs).
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MeltaTor.Shared.Controls;
using MeltaTor.Shared.Interfaces;
using MeltaTor.Shared.Storages;

namespace MeltaTor.Shared.Classes
{
    public class EventsDictionaryBase
    {
        public const string REQUEST_REFRESHING_DATA = "REQUEST_REFRESHING_DATA";
        public const string UNINSTALLATION = "UNINSTALLATION";
    }

    /// <summary>
    /// Service order keys the configurator starts and stops services by.
    /// </summary>
    public enum OrderKeys
    {
        SendText = 25
    }

    public abstract class OperationFlowBase<TStorage> : IOperationFlow
        where TStorage : BaseInfoStorage
    {
        public virtual uint FlowsCount(string functionName, string eventName)
        {
            return 1;
        }

        public virtual void FlowImpl(TStorage storage, IProgressObject progressObject)
        { }

        public void Run(BaseInfoStorage storage, IProgressObject progressObject)
        {
            FlowImpl((TStorage)storage, progressObject);
        }
    }

    public abstract class ComponentBase<TStorage, TOperationFlow> : IConfigurationComponent
        where TStorage : BaseInfoStorage, new()
        where TOperationFlow : IOperationFlow, new()
    {
        protected TStorage _storage = new TStorage();
        protected IComponentHost _host;
        private List<IModule> _modules;

        protected ComponentBase(string componentDisplayName, string id, double orderKey)
        {
            DisplayName = componentDisplayName;
            Id = id;
            OrderKey = orderKey;
        }

        public string DisplayName { get; private set; }
        public string Id { get; private set; }
        public double OrderKey { get; private set; }

        public BaseInfoStorage Storage
        {
            get { return _storage; }
        }

        public virtual bool IsInstalled
        {
            get { return _storage.IndicatorFileExists; }
        }

        public IList<IModule> Modules
        {
            get
            {
                if (_modules == null)
                {
                    _modules = new List<IModule>();
                    BuildModulesList(_modules);
                    _modules.ForEach(m => m.Component = this);
                }
                return _modules;
            }
        }

        public virtual List<double> ServiceOrderKeys
        {
            get { return new List<double>(); }
        }

        protected abstract void BuildModulesList(List<IModule> modules);

        public virtual void StartService(double orderKey)
        { }

        public virtual bool StopService(double orderKey)
        {
            return true;
        }

        public void Initialize(IComponentHost host)
        {
            _host = host;
        }

        public IOperationFlow CreateOperationFlow()
        {
            return new TOperationFlow();
        }
    }

    public abstract class ModuleBase<TUI> : IModule
        where TUI : Control, IModuleUI, new()
    {
        private readonly string _title;

        protected ModuleBase(string id, string parentId, double order, string title, string helpPage)
        {
            Id = id;
            ParentId = parentId;
            Order = order;
            _title = title;
        }

        public string Id { get; private set; }
        public string ParentId { get; private set; }
        public double Order { get; private set; }
        public IConfigurationComponent Component { get; set; }

        public virtual string DisplayName
        {
            get { return _title; }
        }

        public Control CreateUI()
        {
            var ui = new TUI();
            ui.Bind(Component);
            return ui;
        }
    }

    public abstract class BasePreRequisitesModule<TUI, TStorage> : ModuleBase<TUI>
        where TUI : Control, IModuleUI, new()
    {
        protected BasePreRequisitesModule(string id, string parentId, double order, string helpPage)
            : base(id, parentId, order, "Prerequisites", helpPage)
        { }
    }

    /// <summary>
    /// A module's page: bindingSource is bound to the component's storage.
    /// </summary>
    public class ModuleUIBase<TComponent, TStorage> : UserControl, IModuleUI
        where TComponent : class, IConfigurationComponent
    {
        protected BindingSource bindingSource = new BindingSource();
        protected TComponent _component;

        public void Bind(IConfigurationComponent component)
        {
            _component = (TComponent)component;
            bindingSource.DataSource = component.Storage;
        }

        public void RefreshBindings()
        {
            bindingSource.ResetBindings(false);
        }
    }

    /// <summary>
    /// A prerequisites page: its checks stand in the preRequisites panel.
    /// </summary>
    public class BasePreRequisitesModuleUI<TComponent, TStorage> : ModuleUIBase<TComponent, TStorage>
        where TComponent : class, IConfigurationComponent
    {
        protected PreRequisitesPanel preRequisites = new PreRequisitesPanel();

        public BasePreRequisitesModuleUI()
        {
            preRequisites.Dock = DockStyle.Fill;
            Controls.Add(preRequisites);
        }
    }
}
