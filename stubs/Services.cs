// Stand-in for NI's host framework (system diagram services): the service base classes that plug-ins register
// per kind, the host's own command sets, and the helpers over a selection. Written from the CompactRIO plug-in's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Design
{
    /// <summary>Puts a kind's commands into the configuration pane.</summary>
    public abstract class CommandContentService
    {
        /// <summary>The host's call: adds the content's commands to the pane.</summary>
        public void CreateConfigurationPaneCommandContent(ICommandPresentationContext context, ISystemModelContent content) =>
            CreateConfigurationPaneCommandContentCore(context, content);

        protected abstract void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content);
    }

    /// <summary>Shows a command as static text.</summary>
    public sealed class StaticTextFactory : CommandVisualFactory
    {
        public static readonly StaticTextFactory ForConfigurationPane = new StaticTextFactory();

        /// <summary>Gets or sets the trimming of the text (a WPF TextTrimming, kept as set).</summary>
        public object TextTrimming { get; set; }

        public bool CreateLabel { get; set; } = true;
    }

    /// <summary>Command helpers.</summary>
    public static class CommandHelpers
    {
        /// <summary>Creates a separator placed beside the command.</summary>
        public static ICommandEx CreateAdjacentSeparator(ICommandEx command, bool before) =>
            new ShellRelayCommand { UniqueId = command.UniqueId + (before ? ".SeparatorBefore" : ".SeparatorAfter"), Weight = command.Weight, UIType = "separator" };
    }
}

namespace NationalInstruments.SourceModel.Design
{
    /// <summary>Lays a group out in columns.</summary>
    public sealed class NColumnLayoutFactory : CommandVisualFactory
    {
        /// <summary>Gets or sets the columns (WPF ColumnDefinitions, kept as set).</summary>
        public IEnumerable<object> ColumnDefinitions { get; set; }

        public double ColumnSpacing { get; set; }

        public int NumberOfColumns { get; set; }
    }
}

namespace NationalInstruments.SourceModel
{
    /// <summary>Which processes are connected to a process.</summary>
    public interface IConnectivityService
    {
        IEnumerable<IProcess> GetConnectedNeighbors(IProcess content);
    }
}

namespace NationalInstruments.SystemModel
{
    /// <summary>Reports errors on content.</summary>
    public interface IErrorReporter
    {
        void SetErrorOnResource(ISystemModelContent content, Resources.MessageDescriptor message);
    }

    /// <summary>Finds errors in the content of a kind.</summary>
    public abstract class ErrorDetector
    {
        /// <summary>The host's call.</summary>
        public void Check(IProcess process, IErrorReporter reporter) => CheckCore(process, reporter);

        protected abstract void CheckCore(IProcess process, IErrorReporter reporter);
    }

    /// <summary>Adjusts content after its model was swapped for another catalog item.</summary>
    public abstract class ModelSwapCustomizationService
    {
        public virtual void PostModelSwap(IProcess newProcess, object memento)
        {
        }
    }

    /// <summary>Connects a chassis to its slots and ports.</summary>
    public sealed class ChassisConnectivityService : IConnectivityService
    {
        public IEnumerable<IProcess> GetConnectedNeighbors(IProcess content) => content.Subprocesses;
    }
}

namespace NationalInstruments.Resources
{
    /// <summary>Names a message by its resource dictionary and key.</summary>
    public sealed class MessageDescriptor
    {
        public MessageDescriptor(string resourceDictionary, string messageKey)
        {
            ResourceDictionary = resourceDictionary;
            MessageKey = messageKey;
        }

        public string ResourceDictionary { get; }

        public string MessageKey { get; }

        public override string ToString() => ResourceDictionary + "." + MessageKey;
    }
}

namespace NationalInstruments.CommonModel
{
    /// <summary>Gives the texts of a resource dictionary.</summary>
    public interface IStringResourceProvider
    {
        System.Resources.ResourceManager Descriptions { get; }

        System.Resources.ResourceManager AttributeTitles { get; }

        Func<string, object, string> AttributeValuesTranslator { get; }
    }
}

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>Validates and proposes hardware aliases.</summary>
    public class HardwareAliasService
    {
        /// <summary>Accepts any alias that is not empty.</summary>
        public virtual bool ValidateHardwareAlias(string hardwareAlias, ISystemModelContent content, out string message)
        {
            message = string.IsNullOrEmpty(hardwareAlias) ? "The name cannot be empty." : null;
            return message == null;
        }

        /// <summary>Proposes no alias of its own.</summary>
        public virtual string GetDefaultHardwareAlias(ISystemModelContent content) => null;
    }

    /// <summary>Gives content its diagram icons.</summary>
    public class SystemDiagramIconService
    {
        private readonly Uri _icon;

        public SystemDiagramIconService()
        {
        }

        public SystemDiagramIconService(Uri icon)
        {
            _icon = icon;
        }

        public virtual bool HasCustomIcon(ISystemModelContent content) => _icon != null;

        /// <summary>The host's call for the parts view icon.</summary>
        public Uri GetPartsViewIcon(ISystemModelContent content) => GetPartsViewIconUri(content);

        /// <summary>The host's call for the table view icon.</summary>
        public Uri GetTableViewIcon(ISystemModelContent content) => GetTableViewIconUri(content);

        protected virtual Uri GetPartsViewIconUri(ISystemModelContent content) => _icon;

        protected virtual Uri GetTableViewIconUri(ISystemModelContent content) => _icon;
    }

    /// <summary>Serializers of symbol values.</summary>
    public static class SystemDiagramPropertySerializers
    {
        /// <summary>Writes a list of enum values as their names, separated by commas, and reads it back.</summary>
        public static PropertySerializer<IReadOnlyList<T>> CreateEnumReadOnlyListSerializer<T>() where T : struct => new PropertySerializer<IReadOnlyList<T>>(
            list => string.Join(",", list),
            text => text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(v => (T)Enum.Parse(typeof(T), v.Trim())).ToList());
    }

    /// <summary>Makes pack URIs of an assembly's resources.</summary>
    public static class ResourceHelpers
    {
        static ResourceHelpers()
        {
            // WPF registers the pack scheme; without WPF the host registers it itself.
            if (!UriParser.IsKnownScheme("pack"))
            {
                UriParser.Register(new GenericUriParser(GenericUriParserOptions.GenericAuthority), "pack", -1);
            }
        }

        /// <summary>Makes the pack URI of a resource path in the assembly of the type.</summary>
        public static Uri MakeResourceUri(Type type, string path) =>
            new Uri("pack://application:,,,/" + type.Assembly.GetName().Name + ";component/" + path.TrimStart('/'));

        /// <summary>Opens the resource a pack URI names, or returns null.</summary>
        public static System.IO.Stream OpenResource(Uri uri, IEnumerable<System.Reflection.Assembly> assemblies)
        {
            var parts = uri.AbsolutePath.TrimStart('/').Split(new[] { ";component/" }, 2, StringSplitOptions.None);
            var assembly = assemblies.FirstOrDefault(a => a.GetName().Name == parts[0]);
            return parts.Length == 2 ? assembly?.GetManifestResourceStream(parts[1]) : null;
        }
    }

    /// <summary>Exports a palette category.</summary>
    [System.ComponentModel.Composition.MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportPaletteCategoryAttribute : System.ComponentModel.Composition.ExportAttribute
    {
        public ExportPaletteCategoryAttribute(Type categoryType)
            : base(typeof(IPaletteCategoryExport))
        {
        }
    }

    /// <summary>A palette category; its class names it in a static Name field.</summary>
    public interface IPaletteCategoryExport
    {
    }

    /// <summary>Adds metadata to a catalog item.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class AddMetadataToCatalogAttribute : System.ComponentModel.Composition.ExportAttribute
    {
        public AddMetadataToCatalogAttribute(Type addendumType)
            : base(typeof(ICatalogMetadataAddendum))
        {
        }
    }

    /// <summary>Metadata added to a catalog item.</summary>
    public interface ICatalogMetadataAddendum
    {
    }

    /// <summary>Metadata added to the catalog item of the type.</summary>
    public interface ICatalogMetadataAddendum<TCatalogItem> : ICatalogMetadataAddendum
    {
    }

    /// <summary>How an item or category shows in the palette.</summary>
    [System.ComponentModel.Composition.MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class WithPaletteDisplayInfoMetadataAttribute : Attribute
    {
        public WithPaletteDisplayInfoMetadataAttribute(Type displayInfoType, string displayNameResourceKey)
        {
            DisplayNameResourceKey = displayNameResourceKey;
        }

        public string DisplayNameResourceKey { get; }

        public string ShortNameResourceKey { get; set; }

        public string SmallIconPath { get; set; }

        public string PaletteIconPath { get; set; }

        public Type ParentCategory { get; set; }

        public double Weight { get; set; }
    }

    /// <summary>The icons of an item in the diagram.</summary>
    [System.ComponentModel.Composition.MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class WithDiagramIconsMetadataAttribute : Attribute
    {
        public string SearchIconPath { get; set; }

        public string PartsViewIconPath { get; set; }

        public string IconViewIconPath { get; set; }
    }
}

namespace NationalInstruments.SourceModel.ExportsModel
{
    /// <summary>Exports how a catalog item shows in a palette category.</summary>
    [System.ComponentModel.Composition.MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportDisplayInfoAttribute : System.ComponentModel.Composition.ExportAttribute
    {
        public ExportDisplayInfoAttribute(Type displayInfoType, Type catalogItemType)
            : base(typeof(DisplayInfoExport))
        {
            CatalogItemType = catalogItemType;
        }

        public Type CatalogItemType { get; }

        public string DisplayNameResourceKey { get; set; }

        public string PaletteIconPath { get; set; }

        public double Weight { get; set; }

        public string IconViewIconPath { get; set; }

        public string PartsViewIconPath { get; set; }
    }

    /// <summary>Display information of a catalog item.</summary>
    public abstract class DisplayInfoExport
    {
        /// <summary>Gets the palette category type the item shows in.</summary>
        public abstract Type CategoryType { get; }
    }

    /// <summary>Display information of a catalog item in the category.</summary>
    public abstract class DisplayInfoExport<TCategory> : DisplayInfoExport
    {
        public override Type CategoryType => typeof(TCategory);
    }
}

namespace NationalInstruments.SystemDiagram.Design
{
    using NationalInstruments.Design;
    using NationalInstruments.SystemDiagram.SourceModel;

    /// <summary>The option of a label.</summary>
    public sealed class LabelOption
    {
        public LabelOption(string rawValue, string displayName)
        {
            RawValue = rawValue;
            DisplayName = displayName;
        }

        public string RawValue { get; }

        public string DisplayName { get; }
    }

    /// <summary>Gives content its label.</summary>
    public abstract class LabelService
    {
        /// <summary>The host's call for the label text of a raw label value.</summary>
        public string GetLabelString(string currentLabelValue, ISystemModelContent content) => GetLabelStringCore(currentLabelValue, content);

        /// <summary>The host's call for the label options.</summary>
        public IEnumerable<LabelOption> GetLabelOptions(ISystemModelContent content) => GetLabelOptionsCore(content, DefaultOptions);

        /// <summary>The host's call for the contents whose changes change the label.</summary>
        public IEnumerable<ISystemModelContent> GetDescendantContentsAffectingLabels(ISystemModelContent content) => GetDescendantContentsAffectingLabelsCore(content);

        protected virtual IEnumerable<LabelOption> DefaultOptions => new[] { new LabelOption("$modelName", "Model"), new LabelOption("$aliasName", "Name") };

        /// <summary>Resolves $modelName and $aliasName; other text stays as it is.</summary>
        protected virtual string GetLabelStringCore(string currentLabelValue, ISystemModelContent content) =>
            currentLabelValue == "$modelName" ? content.GetModelName() : currentLabelValue == "$aliasName" ? content.AliasName : currentLabelValue;

        protected virtual IEnumerable<LabelOption> GetLabelOptionsCore(ISystemModelContent content, IEnumerable<LabelOption> currentOptions) => currentOptions;

        protected virtual IEnumerable<ISystemModelContent> GetDescendantContentsAffectingLabelsCore(ISystemModelContent content) => Enumerable.Empty<ISystemModelContent>();
    }

    /// <summary>The label service of hardware.</summary>
    public class HardwareLabelService : LabelService
    {
    }

    /// <summary>The label service of a built-in target.</summary>
    public class BuiltInTargetLabelService : HardwareLabelService
    {
    }

    /// <summary>Shows the hardware alias of content.</summary>
    public abstract class HardwareAliasDisplayService
    {
        public abstract string Label { get; }

        public virtual string GetDisplayedAlias(ISystemModelContent content) => content.GetDiscoveryContentHardwareAlias();
    }

    /// <summary>Shows the hardware alias under a label.</summary>
    public sealed class SimpleHardwareAliasDisplayService : HardwareAliasDisplayService
    {
        public SimpleHardwareAliasDisplayService(string label)
        {
            Label = label;
        }

        public override string Label { get; }
    }

    /// <summary>Manages the ports of content.</summary>
    public abstract class PortManagementService
    {
    }

    /// <summary>Manages the connectors that content owns.</summary>
    public class FlexiblePortManagementService : PortManagementService
    {
        /// <summary>The host's call.</summary>
        public IEnumerable<IProcess> GetConnectors(IProcess connectorOwner) => GetManagedConnectors(connectorOwner);

        /// <summary>Gets the connector ports directly under the owner.</summary>
        protected virtual IEnumerable<IProcess> GetManagedConnectors(IProcess connectorOwner) => connectorOwner.Subprocesses.OfKind<ConnectorPortKind>();
    }

    /// <summary>Says which content to redraw when a symbol changes.</summary>
    public abstract class SystemDiagramVisualRefreshService
    {
        public abstract IEnumerable<ISystemModelContent> GetContentToRefresh(ISystemModelContent content, NationalInstruments.SourceModel.Unification.SymbolValueUpdate symbolValueUpdate);
    }

    /// <summary>Firmware update commands of content.</summary>
    public abstract class FirmwareUpdateCommandContentService : CommandContentService
    {
        public static readonly ICommandEx UpdateFirmware = new ShellRelayCommand { UniqueId = "Firmware.Update", LabelTitle = "Update firmware" };

        /// <summary>The host's call: the content whose firmware is updated.</summary>
        public ISystemModelContent GetFirmwareUpdateTarget(ISystemModelContent content) => GetContentForFirmwareUpdate(content);

        protected abstract ISystemModelContent GetContentForFirmwareUpdate(ISystemModelContent content);

        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            if (GetContentForFirmwareUpdate(content) != null)
            {
                context.Add(UpdateFirmware);
            }
        }
    }

    /// <summary>The host's commands of a system controller.</summary>
    public sealed class SystemControllerCommandContentService : CommandContentService
    {
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
            {
                context.Add(IdentityCommands.HardwareAlias);
            }
        }
    }

    /// <summary>Display information of a system document command.</summary>
    public interface ISystemDocumentCommandDisplayInfo
    {
        Uri Icon { get; }
    }

    /// <summary>Display information of a built-in target.</summary>
    public sealed class BuiltInTargetSystemDocumentCommandDisplayInfo : ISystemDocumentCommandDisplayInfo
    {
        public BuiltInTargetSystemDocumentCommandDisplayInfo(Uri icon)
        {
            Icon = icon;
        }

        public Uri Icon { get; }
    }

    /// <summary>The hardware facade of content.</summary>
    public interface ISystemHardwareFacadeService
    {
    }

    /// <summary>The hardware facade of a module.</summary>
    public sealed class SystemHardwareModuleDesignContentService : ISystemHardwareFacadeService
    {
    }

    /// <summary>Removes content from a diagram.</summary>
    public abstract class ContentRemovalService
    {
    }

    /// <summary>Removes a system controller with its chassis.</summary>
    public sealed class SystemControllerContentRemovalService : ContentRemovalService
    {
    }

    /// <summary>The host's module services.</summary>
    public static class ModuleServiceRegistration
    {
        /// <summary>Registers the host's module design services for the kind.</summary>
        public static void RegisterModuleContentServices<TKind>(this IProcessServiceBuilderHelper helper)
            where TKind : ProcessKind => helper.RegisterService<ISystemHardwareFacadeService, TKind>(new SystemHardwareModuleDesignContentService());
    }

    /// <summary>The palette category of C Series hardware.</summary>
    public sealed class CSeriesPaletteCategory : IPaletteCategoryExport
    {
        public static readonly XName Name = XName.Get("C_Series", "http://www.ni.com/SystemDiagram");
    }

    /// <summary>Identity commands.</summary>
    public static class IdentityCommands
    {
        public const string ValueNotAvailable = "N/A";
        public static readonly ICommandEx Group = new ShellRelayCommand { UniqueId = "Identity.Group", LabelTitle = "Identity", Weight = 0.1 };
        public static readonly ICommandEx SlotNumber = new ShellRelayCommand { UniqueId = "Identity.SlotNumber", LabelTitle = "Slot", Weight = 0.2 };
        public static readonly ICommandEx HardwareAlias = new ShellRelayCommand { UniqueId = "Identity.HardwareAlias", LabelTitle = "Name", Weight = 0.1 };
    }

    /// <summary>The host's troubleshooting commands.</summary>
    public static class TroubleshootingCommands
    {
        public static readonly ICommandEx Group = new ShellRelayCommand { UniqueId = "Troubleshooting.Group", LabelTitle = "Troubleshooting", Weight = 0.9 };
        public static readonly ICommandEx ResetHardware = new ShellRelayCommand { UniqueId = "Troubleshooting.ResetHardware", LabelTitle = "Reset", Weight = 0.1 };
        public static readonly ICommandEx SelfTestHardware = new ShellRelayCommand { UniqueId = "Troubleshooting.SelfTestHardware", LabelTitle = "Self-test", Weight = 0.2 };
    }

    /// <summary>Device details commands.</summary>
    public static class DeviceDetailsCommands
    {
        public static readonly ICommandEx Group = new ShellRelayCommand { UniqueId = "DeviceDetails.Group", LabelTitle = "Device details", Weight = 0.2 };
        public static readonly ICommandEx ControllerFirmwareVersion = new ShellRelayCommand { UniqueId = "DeviceDetails.FirmwareVersion", LabelTitle = "Firmware version" };
    }

    /// <summary>Advanced commands.</summary>
    public static class AdvancedCommands
    {
        public static readonly ICommandEx Group = new ShellRelayCommand { UniqueId = "Advanced.Group", LabelTitle = "Advanced", Weight = 0.95 };
        public static readonly ICommandEx RemoveHardware = new ShellRelayCommand { UniqueId = "Advanced.RemoveHardware", LabelTitle = "Remove hardware" };
    }

    /// <summary>Helpers over a selection.</summary>
    public static class SystemDiagramCommandHelpers
    {
        public static ISystemModelContent GetFirstSelectedSystemModelContent(this IEnumerable<IViewModel> selection) =>
            selection.Select(v => v.Model).OfType<ISystemModelContent>().FirstOrDefault();

        /// <summary>Gets the discovered content of the selected items: themselves when discovered, else their matches.</summary>
        public static IEnumerable<ISystemModelContent> FindSelectedDiscoveryContents(this IEnumerable<IViewModel> selection) =>
            selection.Select(v => v.Model).OfType<ISystemModelContent>()
                .Select(c => c.Curator?.IsDiscovery == true ? c : c.FindMatchingDiscoveryContent())
                .Where(c => c != null);

        /// <summary>Whether the selection's editor has an edit pending.</summary>
        public static bool HasBlockingEditPending(this IEnumerable<IViewModel> selection) => selection is Selection s && s.EditSite.HasBlockingEditPending;
    }

    /// <summary>The selection of an editor.</summary>
    public sealed class Selection : List<IViewModel>
    {
        public Selection(DocumentEditSite site, params ISystemModelContent[] contents)
        {
            EditSite = site;
            AddRange(contents.Select(c => (IViewModel)new ContentViewModel(c)));
        }

        public DocumentEditSite EditSite { get; }

        private sealed class ContentViewModel : IViewModel
        {
            public ContentViewModel(ISystemModelContent content)
            {
                Model = content;
            }

            public IModelElement Model { get; }
        }
    }
}
