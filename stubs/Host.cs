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
        public SystemModelFacade CreateDiagram() => new SystemModelFacade(Composition, Services, GetCatalogTemplate) { Discovery = Discovery.Model };

        /// <summary>Copies the identity of the content's discovered match onto it, through the module update services of its kind.</summary>
        public void UpdateFromDiscovery(IProcess content)
        {
            var match = (IProcess)content.FindMatchingDiscoveryContent();
            foreach (var service in content.QueryService<IModuleUpdateCustomizationService>())
            {
                service.UpdateDiagramProcessToMatchDiscovery(content.Curator, match, content);
            }
        }

        /// <summary>Creates the content of a catalog item in the diagram.</summary>
        public SystemModelContent AddContent(SystemModelFacade diagram, XName catalogName)
        {
            var content = GetCatalogTemplate(catalogName)?.Clone() ?? throw new ArgumentException("No catalog item " + catalogName);
            diagram.Root.Add(content);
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
