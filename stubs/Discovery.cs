// Stand-in for NI's host framework (discovery): the host's part of discovering remote systems through the System
// API, written from the CompactRIO plug-in's calls.
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemModel.Filters
{
    /// <summary>Asks the exported remote-system filters whether a system belongs to a plug-in.</summary>
    public sealed class RemoteSystemFilters
    {
        private readonly ICompositionHost _host;

        public RemoteSystemFilters(ICompositionHost host)
        {
            _host = host;
        }

        /// <summary>Whether a filter exported for the system's device class and operating system accepts it.</summary>
        public bool IsSupported(IRemoteSystem system) => _host.GetExports<IRemoteSystemFilter>()
            .Where(e => (string)e.Metadata["DeviceClass"] == system.DeviceClass && ((string[])e.Metadata["OperatingSystems"]).Contains(system.OperatingSystemArchitecture))
            .Any(e => e.Value.SupportsSystem(system));
    }
}

namespace NationalInstruments.DecisionTrees
{
    using System;
    using System.Threading.Tasks;
    using System.Xml.Linq;
    using NationalInstruments.DAQmx.SystemDesign.SystemModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemApi;
    using NationalInstruments.SystemApi.SystemManagement;
    using NationalInstruments.SystemDesigner;
    using NationalInstruments.SystemModel;

    /// <summary>
    /// The host's discovery: decides which creation services take each resource by their tags, hands each resource to the creation services whose tags name its expert, puts the
    /// modules into their slots, lets the resource change services update the content from the bags, and deploys
    /// changes and runs operations on what it found.
    /// </summary>
    public sealed class DiscoveryService : IDeploymentManager, IProductDeploymentOperations
    {
        private readonly SystemDesignerHost _host;
        private readonly Dictionary<ISystemModelContent, (ISystemApiBackEnd BackEnd, IDiscoveryResource Resource)> _resources =
            new Dictionary<ISystemModelContent, (ISystemApiBackEnd, IDiscoveryResource)>();

        public DiscoveryService(SystemDesignerHost host)
        {
            _host = host;
            Model = new SourceModel.SystemModelFacade(host.Composition, host.Services, host.GetCatalogTemplate) { IsDiscovery = true };
        }

        /// <summary>Gets what discovery found.</summary>
        public SourceModel.SystemModelFacade Model { get; }

        public IDeploymentOperation ResetDevice { get; } = new Operation("Reset");

        public IDeploymentOperation SelfTest { get; } = new Operation("SelfTest");

        /// <summary>Discovers the system behind the back end.</summary>
        public void Discover(ISystemApiBackEnd backEnd)
        {
            var context = new CreationContext(this, backEnd);
            var services = _host.Composition.GetExports<IDiscoveryCreationService<ISystemApiBackEnd>>().ToList();
            foreach (var resource in backEnd.Resources.OrderBy(r => r == backEnd.SystemResource ? 0 : 1).ToList())
            {
                foreach (var service in services.Where(s => ((string[])s.Metadata["SupportedTags"]).Contains(resource.Expert)))
                {
                    service.Value.CreateContentForResource(backEnd, resource, context);
                }
            }
            foreach (var resource in backEnd.Resources.Where(r => (uint)backEnd.GetBagForResource(r).GetPropertyOrDefault(AttributeTag.ConnectsToBusType, 0u) == 7u).ToList())
            {
                PutModuleIntoSlot(backEnd, resource, context);
            }
            Update(backEnd);
        }

        /// <summary>Lets the resource change services of each found content update it from its bag.</summary>
        public void Update(ISystemApiBackEnd backEnd)
        {
            var context = new ModificationContext();
            foreach (var pair in _resources.Where(p => p.Value.BackEnd == backEnd).ToList())
            {
                var bag = backEnd.GetBagForResource(pair.Value.Resource);
                context.UpdateSymbolFromBag(bag, SystemAttribute.TcpFullDnsName, DiscoverySymbols.HardwareAlias, pair.Key);
                foreach (var service in pair.Key.QueryService<SystemApiResourceChangeService>())
                {
                    service.UpdateContent(backEnd, pair.Key, bag, context);
                }
            }
        }

        public async Task<ResourceChangeDeploymentResult> DeployResourceChangesAsync(string systemId, ResourceChangeDescriptor change, ResourceDependencyMode dependencyMode)
        {
            if (!_resources.TryGetValue(change.Content, out var found))
            {
                return new ResourceChangeDeploymentResult(true, "No hardware for " + change.Content.Name);
            }
            var services = change.Content.QueryService<SystemApiResourceChangeService>()
                .Where(s => change.Mode == ResourceChangeMode.Update || s.SupportsDeployment(change.Mode)).ToList();
            if (services.Count == 0)
            {
                return ResourceChangeDeploymentResult.NoOperation;
            }
            var bag = ((PropertyBag)found.BackEnd.GetBagForResource(found.Resource)).Copy();
            foreach (var service in services)
            {
                service.ApplyChange(found.BackEnd, change, bag, null);
            }
            bool applied = await found.BackEnd.ApplyAsync(found.Resource, bag).ConfigureAwait(false);
            Update(found.BackEnd);
            return new ResourceChangeDeploymentResult(!applied, applied ? null : "The hardware refused the change.");
        }

        public async Task<DeploymentResult> ExecuteAsync(IDeploymentOperation operation, ISystemModelContent content)
        {
            if (content == null || !_resources.TryGetValue(content, out var found))
            {
                return new DeploymentResult(true, "No hardware to run " + operation.Name + " on.");
            }
            bool passed = await found.BackEnd.RunOperationAsync(found.Resource, operation.Name).ConfigureAwait(false);
            return new DeploymentResult(!passed, passed ? null : operation.Name + " failed.");
        }

        private void PutModuleIntoSlot(ISystemApiBackEnd backEnd, IDiscoveryResource resource, CreationContext context)
        {
            var bag = backEnd.GetBagForResource(resource);
            var chassis = _resources.Where(p => p.Value.BackEnd == backEnd && p.Key.Kind is ChassisKind).Select(p => p.Key).FirstOrDefault();
            var slot = chassis?.SelfAndDescendantContent.OfKind<ChassisSlotKind>()
                .FirstOrDefault(s => s.GetValue(Symbols.SlotNumber) == (int)bag.GetPropertyOrDefault(AttributeTag.SlotNumber, 0));
            if (slot == null)
            {
                return;
            }
            var module = (SystemModelContent)_host.GetCatalogTemplate(CompactDAQModuleCatalogItem.Name).Clone();
            module.SetValue(DiscoverySymbols.HardwareAlias, "Mod" + slot.GetValue(Symbols.SlotNumber));
            module.SetValue(Symbols.ModelName, ((uint)bag[AttributeTag.ModelNumber]).ToString(System.Globalization.CultureInfo.InvariantCulture));
            module.SetValue(DiscoverySymbols.SupportedResetModes, (int)bag.GetPropertyOrDefault(AttributeTag.SupportedResetModes, 0));
            module.SetValue(DiscoverySymbols.SupportedSelfTestModes, (int)bag.GetPropertyOrDefault(AttributeTag.SupportedSelfTestModes, 0));
            _host.PutInSlot(slot, module);
            context.AssociateResourceWithExistingContent(resource, module, module.Name);
        }

        private sealed class Operation : IDeploymentOperation
        {
            public Operation(string name)
            {
                Name = name;
            }

            public string Name { get; }
        }

        private sealed class CreationContext : IDiscoveryCreationContext
        {
            private readonly DiscoveryService _service;
            private readonly ISystemApiBackEnd _backEnd;

            public CreationContext(DiscoveryService service, ISystemApiBackEnd backEnd)
            {
                _service = service;
                _backEnd = backEnd;
            }

            /// <summary>Creates the content, or gives the content created for the resource before.</summary>
            public ISystemModelContent CreateContentForResource(IDiscoveryResource resource, XName catalogName, string uniqueName)
            {
                var content = GetAssociatedContentForResource(resource) ?? _service._host.AddContent(_service.Model, catalogName);
                AssociateResourceWithExistingContent(resource, content, uniqueName);
                return content;
            }

            public void AssociateResourceWithExistingContent(IDiscoveryResource resource, ISystemModelContent content, string uniqueName) =>
                _service._resources[content] = (_backEnd, resource);

            public ISystemModelContent GetAssociatedContentForResource(IDiscoveryResource resource) =>
                _service._resources.Where(p => p.Value.Resource == resource).Select(p => p.Key).FirstOrDefault();
        }

        private sealed class ModificationContext : IDiscoveryModificationContext
        {
            public void SetValue<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value) => content.SetValue(symbol, value);

            public void UpdateSymbolFromBag<T>(IReadOnlyPropertyBag bag, AttributeTag tag, DynamicPropertySymbol<T> symbol, ISystemModelContent content, Func<SysProperty, T> converter = null)
            {
                if (bag != null && bag.ContainsProperty(tag))
                {
                    content.SetValue(symbol, converter != null ? converter(bag[tag]) : (T)bag[tag].Value);
                }
            }
        }
    }
}
