// Stand-in for a cRIO device behind NI's System API: a plain simulated cRIO built from the input given to it. It
// reports its resources and properties, takes the properties sent to it, and runs reset and self-test.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>A C Series module of the simulated cRIO.</summary>
    public sealed class SimulatedModule
    {
        public int ProductId { get; set; }

        /// <summary>Gets or sets the slot number, from 1.</summary>
        public int Slot { get; set; }

        public uint SupportedProgramModes { get; set; }

        public bool SupportsReset { get; set; } = true;

        public bool SupportsSelfTest { get; set; } = true;
    }

    /// <summary>A simulated cRIO: its system, chassis, FPGA and module resources.</summary>
    public sealed class SimulatedCrio : ISystemApiBackEnd, NationalInstruments.SystemManagement.IRemoteSystem
    {
        /// <summary>The tag under which slot i's program mode is kept (the plug-in's CrioComboChassisSlotProgramMode0 + i).</summary>
        public static readonly AttributeTag SlotProgramMode0 = new AttributeTag(0x20004000, PropertyType.String);

        private readonly Dictionary<IDiscoveryResource, PropertyBag> _bags = new Dictionary<IDiscoveryResource, PropertyBag>();

        public SimulatedCrio(int productId, string serialNumber, string hostname, uint[] slotProgramModes, string rioResourceName, params SimulatedModule[] modules)
        {
            var system = Add("nisyscfg", new Dictionary<AttributeTag, SysProperty>
            {
                [AttributeTag.DriverProgName0] = "nisyscfg",
                [AttributeTag.ModelNumber] = (uint)productId,
                [AttributeTag.SerialNumber] = serialNumber,
                [AttributeTag.IsProductNI] = true,
                [SystemAttribute.TcpFullDnsName] = hostname,
            });
            SystemResource = system;
            ProductId = productId;
            var chassis = new Dictionary<AttributeTag, SysProperty>
            {
                [AttributeTag.ModelNumber] = (uint)productId,
                [AttributeTag.ConnectsToBusType] = 4u,
                [AttributeTag.IsProductNI] = true,
                [AttributeTag.ProvidesNumSlots] = slotProgramModes.Length,
            };
            for (int i = 0; i < slotProgramModes.Length; i++)
            {
                chassis[SlotProgramMode0 + i] = slotProgramModes[i];
            }
            ChassisResource = Add("crioparent", chassis);
            FpgaResource = Add("ni-rio", new Dictionary<AttributeTag, SysProperty>
            {
                [AttributeTag.ModelNumber] = (uint)productId,
                [AttributeTag.IsProductNI] = true,
            }, new[] { ServiceType.FPGA }, new Dictionary<string, string> { ["ni-rio"] = rioResourceName });
            foreach (var module in modules)
            {
                Add("nidaqmx", new Dictionary<AttributeTag, SysProperty>
                {
                    [AttributeTag.ModelNumber] = (uint)module.ProductId,
                    [AttributeTag.ConnectsToBusType] = 7u,
                    [AttributeTag.IsProductNI] = true,
                    [AttributeTag.SlotNumber] = module.Slot,
                    [AttributeTag.SupportModuleProgramModes] = module.SupportedProgramModes,
                    [AttributeTag.SupportedResetModes] = module.SupportsReset ? 1 : 0,
                    [AttributeTag.SupportedSelfTestModes] = module.SupportsSelfTest ? 1 : 0,
                });
            }
        }

        public IDiscoveryResource SystemResource { get; }

        public string DeviceClass { get; set; } = "cRIO";

        public string OperatingSystemArchitecture { get; set; } = "NI-Linux x64";

        public int ProductId { get; }

        public IDiscoveryResource ChassisResource { get; }

        public IDiscoveryResource FpgaResource { get; }

        public IEnumerable<IDiscoveryResource> Resources => _bags.Keys;

        /// <summary>Gets the properties written to the device, with their resources, in order.</summary>
        public List<(IDiscoveryResource Resource, AttributeTag Tag, SysProperty Value)> Written { get; } = new List<(IDiscoveryResource, AttributeTag, SysProperty)>();

        /// <summary>Gets the operations run, with their resources, in order.</summary>
        public List<(IDiscoveryResource Resource, string Operation)> OperationsRun { get; } = new List<(IDiscoveryResource, string)>();

        /// <summary>Gets the operations that fail when run.</summary>
        public HashSet<string> FailingOperations { get; } = new HashSet<string>();

        public IReadOnlyPropertyBag GetBagForResource(IDiscoveryResource resource) => resource != null && _bags.TryGetValue(resource, out var bag) ? bag : null;

        public IEnumerable<IDiscoveryResource> GetResourcesWhere(Func<IReadOnlyPropertyBag, bool> predicate) => _bags.Where(p => predicate(p.Value)).Select(p => p.Key).ToList();

        public Task<bool> ApplyAsync(IDiscoveryResource resource, PropertyBag bag)
        {
            foreach (var property in bag.ToSend)
            {
                _bags[resource].SetProperty(property.Key, property.Value, false);
                Written.Add((resource, property.Key, property.Value));
            }
            return Task.FromResult(true);
        }

        /// <summary>Runs an operation on the hardware of a resource; false when it fails.</summary>
        public Task<bool> RunOperationAsync(IDiscoveryResource resource, string operation)
        {
            OperationsRun.Add((resource, operation));
            return Task.FromResult(!FailingOperations.Contains(operation));
        }

        private IDiscoveryResource Add(string expert, IDictionary<AttributeTag, SysProperty> properties, IEnumerable<ServiceType> services = null, IDictionary<string, string> names = null)
        {
            var resource = new Resource(expert);
            _bags[resource] = new PropertyBag(properties, services ?? Enumerable.Empty<ServiceType>(), names ?? new Dictionary<string, string>());
            return resource;
        }

        private sealed class Resource : IDiscoveryResource
        {
            public Resource(string expert)
            {
                Expert = expert;
            }

            public string Expert { get; }
        }
    }
}
