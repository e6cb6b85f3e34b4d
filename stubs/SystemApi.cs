// Stand-in for NI's host framework (System API): property bags, attribute tags, discovery resources and the
// resource change services, written from the CompactRIO plug-in's calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemApi
{
    /// <summary>The type of a System API property.</summary>
    public enum PropertyType
    {
        Bool,
        Int,
        UnsignedInt,
        String,
    }

    /// <summary>A System API property tag.</summary>
    public struct AttributeTag : IEquatable<AttributeTag>
    {
        public AttributeTag(uint id, PropertyType type)
        {
            Id = id;
            Type = type;
        }

        public uint Id { get; }

        public PropertyType Type { get; }

        public static readonly AttributeTag IsProductNI = new AttributeTag(0x10, PropertyType.Bool);
        public static readonly AttributeTag ModelNumber = new AttributeTag(0x11, PropertyType.UnsignedInt);
        public static readonly AttributeTag SerialNumber = new AttributeTag(0x12, PropertyType.String);
        public static readonly AttributeTag FirmwareRevision = new AttributeTag(0x13, PropertyType.String);
        public static readonly AttributeTag DriverProgName0 = new AttributeTag(0x14, PropertyType.String);
        public static readonly AttributeTag ConnectsToBusType = new AttributeTag(0x15, PropertyType.UnsignedInt);
        public static readonly AttributeTag ProvidesBusType = new AttributeTag(0x16, PropertyType.UnsignedInt);
        public static readonly AttributeTag ProvidesNumSlots = new AttributeTag(0x17, PropertyType.Int);
        public static readonly AttributeTag SupportModuleProgramModes = new AttributeTag(0x18, PropertyType.UnsignedInt);
        public static readonly AttributeTag SlotNumber = new AttributeTag(0x19, PropertyType.Int);
        public static readonly AttributeTag SupportedResetModes = new AttributeTag(0x1A, PropertyType.Int);
        public static readonly AttributeTag SupportedSelfTestModes = new AttributeTag(0x1B, PropertyType.Int);

        /// <summary>The tag <paramref name="offset"/> places after this one, as indexed tags are numbered.</summary>
        public static AttributeTag operator +(AttributeTag tag, int offset) => new AttributeTag((uint)(tag.Id + offset), tag.Type);

        public bool Equals(AttributeTag other) => Id == other.Id;

        public override bool Equals(object obj) => obj is AttributeTag other && Equals(other);

        public override int GetHashCode() => (int)Id;

        public override string ToString() => "0x" + Id.ToString("X");
    }

    /// <summary>Tags of the system resource.</summary>
    public static class SystemAttribute
    {
        public static readonly AttributeTag TcpFullDnsName = new AttributeTag(0x30, PropertyType.String);
    }

    /// <summary>A System API property value.</summary>
    public struct SysProperty : IEquatable<SysProperty>
    {
        public SysProperty(object value)
        {
            Value = value;
        }

        public object Value { get; }

        public static implicit operator SysProperty(uint value) => new SysProperty(value);

        public static implicit operator SysProperty(int value) => new SysProperty(value);

        public static implicit operator SysProperty(bool value) => new SysProperty(value);

        public static implicit operator SysProperty(string value) => new SysProperty(value);

        public static explicit operator uint(SysProperty property) => Convert.ToUInt32(property.Value);

        public static explicit operator int(SysProperty property) => Convert.ToInt32(property.Value);

        public static explicit operator bool(SysProperty property) => Convert.ToBoolean(property.Value);

        public static explicit operator string(SysProperty property) => (string)property.Value;

        public bool Equals(SysProperty other) => Equals(Value, other.Value);

        public override bool Equals(object obj) => obj is SysProperty other && Equals(other);

        public override int GetHashCode() => Value?.GetHashCode() ?? 0;

        public override string ToString() => Convert.ToString(Value);
    }

    /// <summary>A service a resource provides.</summary>
    public enum ServiceType
    {
        None,
        FPGA,
    }

    /// <summary>The properties of one resource.</summary>
    public interface IReadOnlyPropertyBag
    {
        SysProperty this[AttributeTag tag] { get; }

        bool ContainsProperty(AttributeTag tag);

        SysProperty GetPropertyOrDefault(AttributeTag tag, SysProperty defaultValue);

        bool HasService(ServiceType service);

        /// <summary>Gets the name that the expert with the highest weight gives the resource, or null.</summary>
        string GetItemNameForHighestWeightedExpert(string expertName);
    }
}

namespace NationalInstruments.SystemApi.SystemManagement
{
    using NationalInstruments.SystemApi;

    /// <summary>A resource that discovery found.</summary>
    public interface IDiscoveryResource
    {
        /// <summary>Gets the expert that reported the resource.</summary>
        string Expert { get; }
    }

    /// <summary>The System API back end of one remote system.</summary>
    public interface ISystemApiBackEnd
    {
        IDiscoveryResource SystemResource { get; }

        IEnumerable<IDiscoveryResource> Resources { get; }

        IReadOnlyPropertyBag GetBagForResource(IDiscoveryResource resource);

        IEnumerable<IDiscoveryResource> GetResourcesWhere(Func<IReadOnlyPropertyBag, bool> predicate);

        /// <summary>Writes the properties of the bag that are marked to be sent to the device.</summary>
        Task<bool> ApplyAsync(IDiscoveryResource resource, PropertyBag bag);

        /// <summary>Runs an operation (a reset or a self-test) on the hardware of the resource; false when it fails.</summary>
        Task<bool> RunOperationAsync(IDiscoveryResource resource, string operation);
    }

    /// <summary>A writable copy of a resource's properties; each set property is marked whether it goes to the device.</summary>
    public sealed class PropertyBag : IReadOnlyPropertyBag
    {
        private readonly Dictionary<AttributeTag, SysProperty> _properties;
        private readonly Dictionary<string, string> _expertNames;
        private readonly HashSet<ServiceType> _services;

        public PropertyBag(IDictionary<AttributeTag, SysProperty> properties, IEnumerable<ServiceType> services, IDictionary<string, string> expertNames)
        {
            _properties = new Dictionary<AttributeTag, SysProperty>(properties);
            _services = new HashSet<ServiceType>(services);
            _expertNames = new Dictionary<string, string>(expertNames);
        }

        /// <summary>Gets the properties set to be sent to the device, in the order set.</summary>
        public List<KeyValuePair<AttributeTag, SysProperty>> ToSend { get; } = new List<KeyValuePair<AttributeTag, SysProperty>>();

        public SysProperty this[AttributeTag tag] => _properties[tag];

        public bool ContainsProperty(AttributeTag tag) => _properties.ContainsKey(tag);

        public SysProperty GetPropertyOrDefault(AttributeTag tag, SysProperty defaultValue) => _properties.TryGetValue(tag, out var value) ? value : defaultValue;

        public bool HasService(ServiceType service) => _services.Contains(service);

        public string GetItemNameForHighestWeightedExpert(string expertName) => _expertNames.TryGetValue(expertName, out var name) ? name : null;

        public void SetProperty(AttributeTag tag, SysProperty value) => SetProperty(tag, value, true);

        public void SetProperty(AttributeTag tag, SysProperty value, bool sendToController)
        {
            _properties[tag] = value;
            ToSend.RemoveAll(p => p.Key.Equals(tag));
            if (sendToController)
            {
                ToSend.Add(new KeyValuePair<AttributeTag, SysProperty>(tag, value));
            }
        }

        public PropertyBag Copy() => new PropertyBag(_properties, _services, _expertNames);
    }

    /// <summary>Creates content for the resources of the experts it supports.</summary>
    public interface IDiscoveryCreationService<TBackEnd>
    {
        IEnumerable<string> SupportedTags { get; }

        void CreateContentForResource(TBackEnd backEnd, IDiscoveryResource resource, IDiscoveryCreationContext context);
    }

    /// <summary>Where discovery creates its content.</summary>
    public interface IDiscoveryCreationContext
    {
        ISystemModelContent CreateContentForResource(IDiscoveryResource resource, XName catalogName, string uniqueName);

        void AssociateResourceWithExistingContent(IDiscoveryResource resource, ISystemModelContent content, string uniqueName);

        ISystemModelContent GetAssociatedContentForResource(IDiscoveryResource resource);
    }

    /// <summary>Where a resource change service updates discovered content.</summary>
    public interface IDiscoveryModificationContext
    {
        void SetValue<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value);

        void UpdateSymbolFromBag<T>(IReadOnlyPropertyBag bag, AttributeTag tag, DynamicPropertySymbol<T> symbol, ISystemModelContent content, Func<SysProperty, T> converter = null);
    }

    /// <summary>Keeps content and its resource's properties in step, both ways.</summary>
    public abstract class SystemApiResourceChangeService
    {
        protected abstract void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context);

        protected abstract bool SupportsChangeModeForDeployment(ResourceChangeMode mode);

        protected abstract void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext context);

        /// <summary>The host's call of UpdateContentFromBag.</summary>
        public void UpdateContent(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context) =>
            UpdateContentFromBag(backEnd, content, bag, context);

        /// <summary>The host's call of SupportsChangeModeForDeployment.</summary>
        public bool SupportsDeployment(ResourceChangeMode mode) => SupportsChangeModeForDeployment(mode);

        /// <summary>The host's call of ApplyChangeToBag.</summary>
        public void ApplyChange(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext context) =>
            ApplyChangeToBag(backEnd, changeDescriptor, bag, context);
    }

    /// <summary>Registers resource change services.</summary>
    public static class SystemApiServiceRegistration
    {
        public static void RegisterSystemApiResourceChangeService<TKind>(this IProcessServiceBuilderHelper helper, SystemApiResourceChangeService service)
            where TKind : ProcessKind => helper.RegisterService<SystemApiResourceChangeService, TKind>(service);
    }

    /// <summary>Reads properties again from the device.</summary>
    public static class SystemApiDiscoveryUtilities
    {
        /// <summary>Asks the device behind the content's discovered match for the tags again; the stand-in's discovery
        /// updates content whenever properties are written, so there is nothing left to read.</summary>
        public static Task RefreshPropertiesAsync(ISystemModelContent content, IEnumerable<AttributeTag> tags) => Task.CompletedTask;
    }
}

namespace NationalInstruments.SourceModel.Persistence.Xml
{
    /// <summary>The bus a resource connects to or provides.</summary>
    public enum AttrBusType : uint
    {
        Unknown = 0,
        Chassis = 4,
        CSeries = 7,
    }
}
