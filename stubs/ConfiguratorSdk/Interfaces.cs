// Stand-in for the configurator SDK (MeltaTor.Shared.*) that the add-ins build on: only what they
// and the configurator stand-in (stubs/ConfiguratorHost) call.
using System.Collections.Generic;
using System.Windows.Forms;
using MeltaTor.Shared.Storages;

namespace MeltaTor.Shared.Interfaces
{
    /// <summary>
    /// A component of the configurator: its modules (pages), storage and services.
    /// </summary>
    public interface IConfigurationComponent
    {
        string DisplayName { get; }
        string Id { get; }
        BaseInfoStorage Storage { get; }
        bool IsInstalled { get; }
        IList<IModule> Modules { get; }
        List<double> ServiceOrderKeys { get; }
        void StartService(double orderKey);
        bool StopService(double orderKey);
        void Initialize(IComponentHost host);
        IOperationFlow CreateOperationFlow();
    }

    /// <summary>
    /// The configurator, as a component sees it.
    /// </summary>
    public interface IComponentHost
    {
        void RunOperationFlow();
    }

    /// <summary>
    /// A node of the configurator's tree, with the page it shows.
    /// </summary>
    public interface IModule
    {
        string Id { get; }
        string ParentId { get; }
        double Order { get; }
        string DisplayName { get; }
        IConfigurationComponent Component { get; set; }
        Control CreateUI();
    }

    public interface IModuleUI
    {
        void Bind(IConfigurationComponent component);
        void RefreshBindings();
    }

    /// <summary>
    /// Acts on a component's storage according to its Event.
    /// </summary>
    public interface IOperationFlow
    {
        void Run(BaseInfoStorage storage, IProgressObject progressObject);
    }

    public interface IProgressObject
    {
        void UpdateProgress(string text, int percent);
        IProgressObject ProgressObjectForSubflow();
    }
}

namespace MeltaTor.Shared.Delegates
{
    public delegate void Proc();
}

namespace MeltaTor.Shared.Enums
{
    public enum ActionButtonImagesEnum
    {
        Generic64Icon
    }
}

namespace MeltaTor.Shared.Attributes
{
    /// <summary>
    /// Names the display string (id, default text) shown while a step runs.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Method)]
    public class DisplayDescriptionAttr : System.Attribute
    {
        public DisplayDescriptionAttr(int stringId, string defaultText)
        {
            StringId = stringId;
            DefaultText = defaultText;
        }

        public int StringId { get; private set; }
        public string DefaultText { get; private set; }
    }
}
