// Stand-in for NI's host framework and its other plug-ins (DAQmx, PXI, remote systems, real-time): the types
// the CompactRIO plug-in calls from them, written from its calls.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesign.SystemModel
{
    /// <summary>The DAQmx plug-in's system model.</summary>
    public static class DAQmxSystemModel
    {
        public const string SystemModelNamespace = "http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel";
    }

    /// <summary>A DAQmx C Series module, which fits a CompactDAQ or CompactRIO slot.</summary>
    [ExportKind(typeof(CompactDAQModuleKind))]
    public class CompactDAQModuleKind : ModuleKind
    {
        public static readonly KindName Name = KindName.Get("Process.CompactDAQModule", DAQmxSystemModel.SystemModelNamespace);
    }

    /// <summary>The connector of a C Series module, which a CompactDAQ definition slot takes.</summary>
    public sealed class CSeriesSlotConnectorInfo : SlotConnectorInfo
    {
        public CSeriesSlotConnectorInfo()
            : base("Module Connector", XName.Get("CompactDAQDefinition", DAQmxSystemModel.SystemModelNamespace))
        {
        }
    }

    /// <summary>The DAQmx plug-in's C Series module item, as the host's DAQmx part gives it.</summary>
    [ExportItemToCatalog(typeof(CompactDAQModuleCatalogItem))]
    public sealed class CompactDAQModuleCatalogItem : ICatalogItemExport<CompactDAQModuleKind>
    {
        public static readonly XName Name = XName.Get("CSeriesModule", DAQmxSystemModel.SystemModelNamespace);

        public void Build(ICatalogItemBuilder builder)
        {
            var helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var module = helper.CreateRoot(CompactDAQModuleKind.Name, "Mod", Name.LocalName, null, 0);
            helper.AddModuleConnector(module, new CSeriesSlotConnectorInfo());
        }
    }
}

namespace NationalInstruments.DAQmx.SystemDesign.SystemDiagram
{
    /// <summary>The palette category of PXI modules.</summary>
    public sealed class PXIModulesPaletteCategory : NationalInstruments.SystemDiagram.SourceModel.IPaletteCategoryExport
    {
        public static readonly XName Name = XName.Get("PXI_Modules", "http://www.ni.com/SystemDiagram");
    }
}

namespace NationalInstruments.Pxi.SystemModel
{
    /// <summary>The PXIe peripheral connector.</summary>
    public static class PxiePeripheralConnectorCatalogItem
    {
        public static readonly XName Name = XName.Get("PxiePeripheralConnector", "http://www.ni.com/Pxi/SystemModel");
    }
}

namespace NationalInstruments.SystemManagement.Property
{
    /// <summary>Names the connector catalog item a module plugs into.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class WithModuleMetadataAttribute : Attribute
    {
        public WithModuleMetadataAttribute(Type connectorCatalogItem)
        {
            ModuleConnector = connectorCatalogItem;
        }

        public Type ModuleConnector { get; }
    }
}

namespace NationalInstruments.SystemDesigner
{
    /// <summary>The USB connector of the host's catalog.</summary>
    public static class UsbConnectorCatalogItem
    {
        public static readonly XName Name = XName.Get("UsbConnector", "http://www.ni.com/SystemModel");
        public const string DisplayName = "USB";
    }

    /// <summary>Symbols of network configuration.</summary>
    public static class NetworkConfigurationSymbols
    {
        public static readonly DynamicPropertySymbol<bool> SupportsConfiguration = DynamicPropertySymbol.CreateBuilder<bool>("Process.SupportsNetworkConfiguration", "http://www.ni.com/SystemModel").ToSymbol();
    }
}

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>The schema of a namespace that the host can parse.</summary>
    public abstract class NamespaceSchema
    {
        protected NamespaceSchema(System.Reflection.Assembly assembly)
        {
            Assembly = assembly;
        }

        public System.Reflection.Assembly Assembly { get; }

        public Version Version { get; protected set; }

        public Version OldestCompatibleVersion { get; protected set; }

        public abstract string FeatureSetName { get; }

        public abstract string NamespaceName { get; }
    }

    /// <summary>Exports a namespace schema.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ParsableNamespaceSchemaAttribute : ExportAttribute
    {
        public ParsableNamespaceSchemaAttribute(string namespaceName, string version)
            : base(typeof(NamespaceSchema))
        {
            NamespaceName = namespaceName;
            Version = version;
        }

        public string NamespaceName { get; }

        public string Version { get; }
    }
}

namespace NationalInstruments.DynamicProperties
{
    /// <summary>Reads NI version strings such as 8.1.0f1 (major.minor.fix, then a phase letter and a build).</summary>
    public static class VersionExtensions
    {
        public static Version Parse(string text)
        {
            var match = Regex.Match(text, @"^(\d+)\.(\d+)\.(\d+)(?:[a-z](\d+))?$");
            if (!match.Success)
            {
                throw new FormatException("Not a version: " + text);
            }
            int Part(int i) => match.Groups[i].Success ? int.Parse(match.Groups[i].Value) : 0;
            return new Version(Part(1), Part(2), Part(3), Part(4));
        }
    }
}

namespace NationalInstruments.VI.SystemModel
{
    /// <summary>The system designer's own system model.</summary>
    public static class SystemDesignerSystemModel
    {
        public const string SystemModelNamespace = "http://www.ni.com/SystemDesigner/SystemModel";
    }
}

namespace NationalInstruments.ModelEntityDesign
{
    /// <summary>Content of the system document's software/hardware table.</summary>
    public interface ISystemDocumentSctContentService
    {
        ProcessKind Kind { get; }
    }

    /// <summary>The table content of hardware of a kind.</summary>
    public sealed class HardwareSctContentService : ISystemDocumentSctContentService
    {
        private HardwareSctContentService(ProcessKind kind)
        {
            Kind = kind;
        }

        public ProcessKind Kind { get; }

        public static HardwareSctContentService Create(ProcessKind kind) => new HardwareSctContentService(kind);
    }
}

namespace NationalInstruments.ConfigurationInfrastructure
{
    /// <summary>Which firmware a kind supports.</summary>
    public sealed class FirmwareSupportService
    {
        public FirmwareSupportService(object firmwareFilter, bool isFirmwareUpdateSupported, bool isFpgaVersionSupported, bool isSoftwareVersionSupported)
        {
            IsFirmwareUpdateSupported = isFirmwareUpdateSupported;
            IsFpgaVersionSupported = isFpgaVersionSupported;
            IsSoftwareVersionSupported = isSoftwareVersionSupported;
        }

        public bool IsFirmwareUpdateSupported { get; }

        public bool IsFpgaVersionSupported { get; }

        public bool IsSoftwareVersionSupported { get; }
    }
}

namespace NationalInstruments.PropertyManagement
{
    /// <summary>A group of the system hardware view.</summary>
    public sealed class SystemHardwareGroup
    {
        public SystemHardwareGroup(string id, string name, double weight, object icon, object parent, bool isExpanded)
        {
            Id = id;
            Name = name;
            Weight = weight;
        }

        public string Id { get; }

        public string Name { get; }

        public double Weight { get; }
    }

    /// <summary>The host's hardware groups.</summary>
    public static class SystemHardwareConstants
    {
        public static readonly SystemHardwareGroup CableConnectorHardwareGroup = new SystemHardwareGroup("CableConnector", "Cables", 0.2, null, null, true);
        public static readonly SystemHardwareGroup IoSystemHardwareGroup = new SystemHardwareGroup("IoSystem", "I/O", 0.4, null, null, true);
    }

    /// <summary>Puts content of a kind into a hardware group.</summary>
    public interface ISystemHardwareGroupService
    {
        SystemHardwareGroup Group { get; }
    }

    /// <summary>Puts content into the group.</summary>
    public sealed class SystemHardwareGroupService : ISystemHardwareGroupService
    {
        public SystemHardwareGroupService(SystemHardwareGroup group)
        {
            Group = group;
        }

        public SystemHardwareGroup Group { get; }
    }
}

namespace NationalInstruments.DeviceManagement
{
    /// <summary>Builds a command that shows a symbol's value as text.</summary>
    public sealed class TextCommandBuilder
    {
        private readonly ShellSelectionRelayCommandBox _box = new ShellSelectionRelayCommandBox();

        public TextCommandBuilder WithLabelTitle(string title)
        {
            _box.LabelTitle = title;
            return this;
        }

        public TextCommandBuilder WithUniqueId(string owner, string command)
        {
            _box.UniqueId = ContextHelpHelper.CreateCommandHelpId(owner, command);
            return this;
        }

        public TextCommandBuilder WithWeight(double weight)
        {
            _box.Weight = weight;
            return this;
        }

        /// <summary>Reads the value from the selection's discovered match when there is one.</summary>
        public TextCommandBuilder WithDiscoveryContentPreferred()
        {
            _box.PreferDiscovery = true;
            return this;
        }

        public TextCommandBuilder WithReadOnlySymbol(DynamicPropertySymbol<string> symbol)
        {
            _box.Symbol = symbol;
            return this;
        }

        public ICommandEx ToCommand()
        {
            var box = _box;
            return new ShellSelectionRelayCommand(ShellDocumentCommandHelpers.HandleNoop, (parameter, selection, host, site) =>
            {
                var content = SystemDiagram.Design.SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent(selection);
                var source = box.PreferDiscovery ? content?.FindMatchingDiscoveryContent() ?? content : content;
                parameter.SetText(source?.GetValue(box.Symbol));
                return source != null;
            })
            {
                LabelTitle = box.LabelTitle,
                UniqueId = box.UniqueId,
                Weight = box.Weight,
                UIType = "text",
            };
        }

        private sealed class ShellSelectionRelayCommandBox
        {
            public string LabelTitle;
            public string UniqueId;
            public double Weight;
            public bool PreferDiscovery;
            public DynamicPropertySymbol<string> Symbol;
        }
    }
}

namespace NationalInstruments.Shell.Actions
{
    /// <summary>What a status button monitors.</summary>
    public enum MonitorDataTypes
    {
        ChassisAndController,
    }

    /// <summary>Adds status buttons.</summary>
    public static class StatusButtonExtensions
    {
        public static readonly ICommandEx StatusButton = new ShellRelayCommand { UniqueId = "Status.Button", LabelTitle = "Status" };

        /// <summary>Adds the button that shows the status of the content's hardware.</summary>
        public static void AddStatusButtonContent(this ICommandPresentationContext context, ISystemModelContent content, MonitorDataTypes dataTypes) =>
            context.Add(StatusButton);
    }
}

namespace NationalInstruments.Remote.SystemManagement
{
    /// <summary>Registers the host's remote system services.</summary>
    public static class RemoteSystemManagementRegistration
    {
        /// <summary>Registers the host's remote controller commands for a chassis kind whose controller is of the controller kind.</summary>
        public static void RegisterRemoteSystemManagementServices<TChassis, TController>(this ICompositionHost host, IProcessServiceBuilderHelper helper)
            where TChassis : ProcessKind
            where TController : ProcessKind => helper.RegisterService<IRemoteSystemControllerKind, TChassis>(new RemoteSystemControllerKind(typeof(TController)));
    }

    /// <summary>Which kind is the controller of a remote system.</summary>
    public interface IRemoteSystemControllerKind
    {
        Type ControllerKind { get; }
    }

    internal sealed class RemoteSystemControllerKind : IRemoteSystemControllerKind
    {
        public RemoteSystemControllerKind(Type controllerKind)
        {
            ControllerKind = controllerKind;
        }

        public Type ControllerKind { get; }
    }
}

namespace NationalInstruments.Remote.SystemDiagram.Design
{
    /// <summary>The host's commands of a remote controller.</summary>
    public sealed class RemoteControllerCommandContentService : CommandContentService
    {
        public static readonly ICommandEx RestartController = new ShellRelayCommand { UniqueId = "RemoteController.Restart", LabelTitle = "Restart" };

        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content) => context.Add(RestartController);
    }
}

namespace NationalInstruments.RuntimeSerialization
{
    /// <summary>Registers the real-time software that a kind requires.</summary>
    public static class RealTimeSoftwareRegistration
    {
        public const string RealTimeSoftware = "NI LabVIEW Real-Time";

        public static void RegisterRealTimeRequiredSoftwareService<TKind>(this IProcessServiceBuilderHelper helper)
            where TKind : ProcessKind => helper.RegisterService<IRequiredSoftwareService, TKind>(new RequiredSoftwareService(RealTimeSoftware));
    }

    /// <summary>The software a kind requires.</summary>
    public interface IRequiredSoftwareService
    {
        string Software { get; }
    }

    internal sealed class RequiredSoftwareService : IRequiredSoftwareService
    {
        public RequiredSoftwareService(string software)
        {
            Software = software;
        }

        public string Software { get; }
    }
}
