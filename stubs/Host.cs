// Stand-in for NI's host application (the system designer): it composes the plug-in through MEF, builds its
// catalog items, runs its process service builders and creates diagram content, the way the host joins a plug-in.
// Written from the CompactRIO plug-in's calls; it does the host's part plainly.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.ExportsModel;
using NationalInstruments.SourceModel.Unification;
using NationalInstruments.SystemDesigner.SystemDiagram;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.IO;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Mapping;

namespace NationalInstruments.SystemModel.Mapping
{
    /// <summary>A catalog item the host found.</summary>
    public sealed class CatalogItemInfo
    {
        internal CatalogItemInfo(XName name, Type type, IDictionary<string, object> metadata)
        {
            Name = name;
            Type = type;
            Metadata = metadata;
        }

        public XName Name { get; }

        public Type Type { get; }

        public IDictionary<string, object> Metadata { get; }

        public CatalogAccessModifier AccessModifier => Metadata.TryGetValue("AccessModifier", out var value) ? (CatalogAccessModifier)value : CatalogAccessModifier.Public;
    }
}

namespace NationalInstruments.SystemDesigner
{
    /// <summary>The host application with the plug-ins it loaded.</summary>
    public sealed class SystemDesignerHost
    {
        private readonly Dictionary<XName, SystemModelContent> _templates = new Dictionary<XName, SystemModelContent>();
        private readonly Dictionary<SystemModelFacade, DiagramEnvoys> _envoys = new Dictionary<SystemModelFacade, DiagramEnvoys>();

        /// <summary>Loads the plug-in assemblies, with this stand-in, into one MEF container and joins their parts.</summary>
        public SystemDesignerHost(params Assembly[] plugins)
        {
            Composition = new CompositionHost(plugins.Append(typeof(SystemDesignerHost).Assembly));
            Kinds = Composition.GetExports<ProcessKind>().Select(e => e.Value).ToList();
            CatalogItems = Composition.GetExportedTypes<ICatalogItemExport>()
                .Select(e => new CatalogItemInfo((XName)e.Type.GetField("Name", BindingFlags.Public | BindingFlags.Static).GetValue(null), e.Type, e.Metadata))
                .ToDictionary(i => i.Name);
            foreach (var item in CatalogItems.Values.Where(i => i.Metadata.ContainsKey("ProductId")))
            {
                ItemMap.Add(new HardwareIdentifier((int)item.Metadata["BusType"], (int)item.Metadata["VendorId"], (int)item.Metadata["ProductId"]), item.Name);
            }
            Composition.AddExportedValue(ItemMap);
            Discovery = new DecisionTrees.DiscoveryService(this);
            Composition.AddExportedValue<IDeploymentManager>(Discovery);
            Composition.AddExportedValue<IProductDeploymentOperations>(Discovery);
            var helper = new ProcessServiceBuilderHelper(Services, GetKind);
            Builders = Composition.GetExports<IProcessServiceBuilder>().Select(e => e.Value).ToList();
            foreach (var builder in Builders)
            {
                builder.Build(helper);
            }
            Services.Register(typeof(HardwareAliasService), typeof(ProcessKind), new HardwareAliasService());
        }

        public CompositionHost Composition { get; }

        public IReadOnlyList<ProcessKind> Kinds { get; }

        public IReadOnlyDictionary<XName, CatalogItemInfo> CatalogItems { get; }

        public IReadOnlyList<IProcessServiceBuilder> Builders { get; }

        public ServiceRegistry Services { get; } = new ServiceRegistry();

        /// <summary>Gets the host's discovery, which every diagram is matched against.</summary>
        public DecisionTrees.DiscoveryService Discovery { get; }

        public HardwareIdentifierToCatalogItemMap ItemMap { get; } = new HardwareIdentifierToCatalogItemMap();

        public ProcessKind GetKind(Type kindType) => Kinds.Single(k => k.GetType() == kindType);

        public ProcessKind GetKind(KindName name) => Kinds.SingleOrDefault(k => k.KindName.Equals(name)) ?? throw new ArgumentException("Unknown kind " + name);

        /// <summary>Gets the content a catalog item builds, built once.</summary>
        public SystemModelContent GetCatalogTemplate(XName name)
        {
            if (!_templates.TryGetValue(name, out var template))
            {
                if (!CatalogItems.TryGetValue(name, out var item))
                {
                    return null;
                }
                var builder = new CatalogItemBuilder(name, GetKind, GetKind, GetCatalogTemplate, Services);
                ((ICatalogItemExport)Activator.CreateInstance(item.Type)).Build(builder);
                template = builder.Root;
                _templates[name] = template;
            }
            return template;
        }

        /// <summary>Creates an empty system diagram.</summary>
        public SystemModelFacade CreateDiagram()
        {
            var diagram = new SystemModelFacade(Composition, Services, GetCatalogTemplate) { Discovery = Discovery.Model };
            _envoys[diagram] = new DiagramEnvoys(this, diagram);
            diagram.ValueChanged += (content, update) =>
            {
                _envoys[diagram].OnValueChanged(content, update);
                foreach (var service in content.QueryService<SystemDiagramVisualRefreshService>())
                {
                    Refreshed.AddRange(service.GetContentToRefresh(content, update));
                }
            };
            return diagram;
        }

        /// <summary>Gets the content the refresh services named for redrawing, in order.</summary>
        public List<ISystemModelContent> Refreshed { get; } = new List<ISystemModelContent>();

        /// <summary>Gets the envoys of a diagram's content.</summary>
        public DiagramEnvoys GetEnvoys(SystemModelFacade diagram) => _envoys[diagram];

        /// <summary>Creates a definition by its XML element name through the exported definition factories, or null.</summary>
        public Definition CreateDefinition(XName elementName, IElementCreateInfo info) => (Definition)Composition
            .GetExports<Func<IElementCreateInfo, Element>>("DefinitionFactory")
            .FirstOrDefault(e => (string)e.Metadata["ElementName"] == elementName.ToString())?.Value(info);

        /// <summary>Gets the envoy services exported for the service type and bound to one of the envoy's keywords.</summary>
        public IEnumerable<EnvoyService> GetEnvoyServices(Envoy envoy) => Composition.GetExports<EnvoyServiceFactory>()
            .Where(e => envoy.BindingKeywords.Any(k => e.Metadata.TryGetValue("BindsToKeyword", out var keyword) && (string)keyword == k.Name))
            .Select(e => e.Value.CreateServiceFor(envoy));

        /// <summary>Swaps the content for the content of another catalog item: the modules stay in their slots, the root keeps its values but for its model.</summary>
        public SystemModelContent SwapModel(SystemModelContent content, XName catalogName)
        {
            var swapped = GetCatalogTemplate(catalogName)?.Clone() ?? throw new ArgumentException("No catalog item " + catalogName);
            foreach (var symbol in content.SetSymbols.Except(new DynamicPropertySymbol[] { Symbols.ModelName, Symbols.ContextHelpInfo }))
            {
                swapped.SetUntypedValue(symbol, content.GetUntypedValue(symbol));
            }
            var oldSlots = content.SelfAndDescendantContent.OfKind<ChassisSlotKind>().ToList();
            foreach (var newSlot in swapped.SelfAndDescendantContent.OfKind<ChassisSlotKind>())
            {
                var oldSlot = oldSlots.FirstOrDefault(s => s.GetValue(Symbols.SlotNumber) == newSlot.GetValue(Symbols.SlotNumber));
                foreach (var module in oldSlot?.SelfAndDescendantContent.OfKind<ModuleKind>().ToList() ?? new List<ISystemModelContent>())
                {
                    ((SystemModelContent)newSlot).Add((SystemModelContent)module);
                }
            }
            var diagram = content.Curator;
            diagram.Root.Remove(content);
            diagram.Root.Add(swapped);
            _envoys[diagram].Create(swapped);
            foreach (var service in swapped.QueryService<ModelSwapCustomizationService>())
            {
                service.PostModelSwap(swapped, content);
            }
            return swapped;
        }

        /// <summary>Lists the palette: categories and items from the plug-ins' metadata, with display names from their strings.</summary>
        public IReadOnlyList<PaletteEntry> ListPalette()
        {
            var strings = Composition.GetExports<IAssemblyResources>().Select(e => e.Value.GetResources()).ToList();
            string Text(string key) => strings.Select(r => r.GetString(key)).FirstOrDefault(t => t != null) ?? key;
            var entries = new List<PaletteEntry>();
            foreach (var (type, metadata) in Composition.GetExportedTypes<IPaletteCategoryExport>())
            {
                entries.Add(new PaletteEntry(type, null, Text((string)metadata["DisplayNameResourceKey"]), (Type)metadata["ParentCategory"], (double)metadata["Weight"]));
            }
            foreach (var (type, metadata) in Composition.GetExportedTypes<ICatalogMetadataAddendum>())
            {
                var item = type.GetInterfaces().Single(i => i.IsGenericType).GetGenericArguments()[0];
                entries.Add(new PaletteEntry(type, CatalogName(item), Text((string)metadata["DisplayNameResourceKey"]), (Type)metadata["ParentCategory"], (double)metadata["Weight"]));
            }
            foreach (var export in Composition.GetExports<DisplayInfoExport>())
            {
                entries.Add(new PaletteEntry(export.Value.GetType(), CatalogName((Type)export.Metadata["CatalogItemType"]), Text((string)export.Metadata["DisplayNameResourceKey"]), export.Value.CategoryType, (double)export.Metadata["Weight"]));
            }
            return entries.Where(e => e.CatalogName == null || CatalogItems.ContainsKey(e.CatalogName)).OrderBy(e => e.Weight).ToList();
        }

        private static XName CatalogName(Type itemType) => (XName)itemType.GetField("Name", BindingFlags.Public | BindingFlags.Static).GetValue(null);

        /// <summary>Copies the identity of the content's discovered match onto it, through the module update services of its kind.</summary>
        public void UpdateFromDiscovery(IProcess content)
        {
            var match = (IProcess)content.FindMatchingDiscoveryContent();
            foreach (var service in content.QueryService<IModuleUpdateCustomizationService>())
            {
                service.UpdateDiagramProcessToMatchDiscovery(content.Curator, match, content);
            }
        }

        /// <summary>Creates the content of a catalog item in the diagram, or in a slot of it, with its envoys.</summary>
        public SystemModelContent AddContent(SystemModelFacade diagram, XName catalogName, ISystemModelContent slot = null)
        {
            var content = GetCatalogTemplate(catalogName)?.Clone() ?? throw new ArgumentException("No catalog item " + catalogName);
            if (slot == null)
            {
                diagram.Root.Add(content);
            }
            else
            {
                PutInSlot(slot, content);
            }
            _envoys.TryGetValue(diagram, out var envoys);
            envoys?.Create(content);
            return content;
        }

        /// <summary>Shows the configuration pane of the content: each command content service registered for its kind adds its commands.</summary>
        public CommandPresentationContext ShowConfigurationPane(ISystemModelContent content, DocumentEditSite site)
        {
            var context = new CommandPresentationContext(site);
            foreach (var service in content.QueryService<CommandContentService>())
            {
                service.CreateConfigurationPaneCommandContent(context, content);
            }
            return context;
        }

        /// <summary>Runs the error detectors registered for the kind of each content of the diagram.</summary>
        public IReadOnlyList<ReportedError> DetectErrors(SystemModelFacade diagram)
        {
            var reporter = new ErrorReporter(Composition);
            foreach (var content in diagram.Root.SelfAndDescendantProcesses.Skip(1))
            {
                foreach (var detector in content.QueryService<ErrorDetector>())
                {
                    detector.Check(content, reporter);
                }
            }
            return reporter.Errors;
        }

        /// <summary>Puts a module into a chassis slot, whose connector must take the module's.</summary>
        public void PutInSlot(ISystemModelContent slot, ISystemModelContent module)
        {
            var slotConnectors = slot.SelfAndDescendantContent.OfKind<ConnectorPortKind>().Select(c => c.GetValue(Symbols.ConnectorType));
            var moduleConnectors = module.SelfAndDescendantContent.OfKind<ConnectorPortKind>().Select(c => c.GetValue(Symbols.ConnectorType));
            if (!(slot.Kind is ChassisSlotKind) || !slotConnectors.Intersect(moduleConnectors).Any())
            {
                throw new InvalidOperationException(module.Name + " does not fit into " + slot.Name);
            }
            ((SystemModelContent)slot).Add((SystemModelContent)module);
        }
    }

    /// <summary>An entry of the palette.</summary>
    public sealed class PaletteEntry
    {
        internal PaletteEntry(Type type, XName catalogName, string displayName, Type parentCategory, double weight)
        {
            Type = type;
            CatalogName = catalogName;
            DisplayName = displayName;
            ParentCategory = parentCategory;
            Weight = weight;
        }

        /// <summary>Gets the category or display info type.</summary>
        public Type Type { get; }

        /// <summary>Gets the catalog item of an item, or null for a category.</summary>
        public XName CatalogName { get; }

        public string DisplayName { get; }

        public Type ParentCategory { get; }

        public double Weight { get; }

        public override string ToString() => DisplayName;
    }

    /// <summary>The envoys of a diagram: its project, with the system diagram envoy, and each content's envoy.</summary>
    public sealed class DiagramEnvoys : IEnvoyFacadeHelper
    {
        private readonly Dictionary<ISystemModelContent, Envoy> _envoys = new Dictionary<ISystemModelContent, Envoy>();

        internal DiagramEnvoys(SystemDesignerHost host, SystemModelFacade diagram)
        {
            Project = new Project(host.CreateDefinition, host.GetEnvoyServices);
            RootEnvoy = Project.EnvoyManager.RootEnvoy.AddDefinitionReference("SystemDiagram", new SystemDiagramDefinition(diagram));
        }

        public Project Project { get; }

        /// <summary>Gets the envoy of the system diagram.</summary>
        public Envoy RootEnvoy { get; }

        public Envoy GetAssociatedEnvoy(ISystemModelContent content) => _envoys.TryGetValue(content, out var envoy) ? envoy : null;

        public void AddEnvoyProcessMapping(Envoy envoy, ISystemModelContent content) => _envoys[content] = envoy;

        /// <summary>Calls the envoy management services of each content of the tree, from the top; content created anew has no envoy yet.</summary>
        internal void Create(ISystemModelContent content)
        {
            var created = content.SelfAndDescendantContent.ToList();
            created.ForEach(c => _envoys.Remove(c));
            foreach (var each in created)
            {
                foreach (var service in each.QueryService<IEnvoyManagementService>())
                {
                    service.OnCreated(each, this, null);
                }
            }
        }

        /// <summary>Renames the envoy of content whose alias symbol changed.</summary>
        internal void OnValueChanged(ISystemModelContent content, SymbolValueUpdate update)
        {
            if (_envoys.TryGetValue(content, out var envoy) && content.QueryService<IEnvoyManagementService>().Any(s => s.AliasNameSynchronizationSymbol == update.Symbol))
            {
                envoy.Name = new QualifiedName((string)update.NewValue);
            }
        }
    }

    /// <summary>An error that an error detector reported, with its text.</summary>
    public sealed class ReportedError
    {
        internal ReportedError(ISystemModelContent content, MessageDescriptor message, string text)
        {
            Content = content;
            Message = message;
            Text = text;
        }

        public ISystemModelContent Content { get; }

        public MessageDescriptor Message { get; }

        public string Text { get; }
    }

    /// <summary>Keeps the errors reported, with their texts from the string resource providers.</summary>
    internal sealed class ErrorReporter : IErrorReporter
    {
        private readonly ICompositionHost _host;

        public ErrorReporter(ICompositionHost host)
        {
            _host = host;
        }

        public List<ReportedError> Errors { get; } = new List<ReportedError>();

        public void SetErrorOnResource(ISystemModelContent content, MessageDescriptor message)
        {
            var provider = _host.GetExports<IStringResourceProvider>().FirstOrDefault(e => (string)e.Metadata["ResourceDictionary"] == message.ResourceDictionary);
            Errors.Add(new ReportedError(content, message, provider?.Value.Descriptions.GetString(message.MessageKey)));
        }
    }

    /// <summary>The helper that every process service builder is handed.</summary>
    internal sealed class ProcessServiceBuilderHelper : IProcessServiceBuilderHelper
    {
        private readonly ServiceRegistry _services;
        private readonly Func<Type, ProcessKind> _kinds;

        public ProcessServiceBuilderHelper(ServiceRegistry services, Func<Type, ProcessKind> kinds)
        {
            _services = services;
            _kinds = kinds;
        }

        public void RegisterService<TService, TKind>(TService service) where TKind : ProcessKind => _services.Register(typeof(TService), typeof(TKind), service);

        public TKind GetKind<TKind>() where TKind : ProcessKind => (TKind)_kinds(typeof(TKind));
    }
}
