// Stand-in for NI's host framework (system model): the host's kinds, symbols and catalog attributes, written
// from the CompactRIO plug-in's calls.
using System;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    internal static class HostNamespaces
    {
        public const string SystemModel = "http://www.ni.com/SystemModel";
    }

    /// <summary>The root of a system diagram.</summary>
    [ExportKind(typeof(SystemDiagramKind))]
    public class SystemDiagramKind : ProcessKind
    {
        public static readonly KindName Name = KindName.Get("Process.SystemDiagram", HostNamespaces.SystemModel);
    }

    [ExportKind(typeof(DeviceKind))]
    public class DeviceKind : ProcessKind
    {
        public static readonly KindName Name = KindName.Get("Process.Device", HostNamespaces.SystemModel);
    }

    [ExportKind(typeof(ChassisKind))]
    public class ChassisKind : DeviceKind
    {
        public static readonly KindName Name = KindName.Get("Process.Chassis", HostNamespaces.SystemModel);
    }

    [ExportKind(typeof(SlotKind))]
    public class SlotKind : ProcessKind
    {
        public static readonly KindName Name = KindName.Get("Process.Slot", HostNamespaces.SystemModel);
    }

    [ExportKind(typeof(ChassisSlotKind))]
    public class ChassisSlotKind : SlotKind
    {
        public static readonly KindName Name = KindName.Get("Process.ChassisSlot", HostNamespaces.SystemModel);
    }

    [ExportKind(typeof(ModuleKind))]
    public class ModuleKind : DeviceKind
    {
        public static readonly KindName Name = KindName.Get("Process.Module", HostNamespaces.SystemModel);
    }

    [ExportKind(typeof(ModuleFunctionKind))]
    public class ModuleFunctionKind : ProcessKind
    {
        public static readonly KindName Name = KindName.Get("Process.ModuleFunction", HostNamespaces.SystemModel);
    }

    [ExportKind(typeof(ConnectorPortKind))]
    public class ConnectorPortKind : ProcessKind
    {
        public static readonly KindName Name = KindName.Get("Port.Connector", HostNamespaces.SystemModel);
    }

    [ExportKind(typeof(NetworkPortKind))]
    public class NetworkPortKind : ConnectorPortKind
    {
        public static readonly KindName Name = KindName.Get("Port.Network", HostNamespaces.SystemModel);
    }

    [ExportKind(typeof(SerialPortKind))]
    public class SerialPortKind : ConnectorPortKind
    {
        public static readonly KindName Name = KindName.Get("Port.Serial", HostNamespaces.SystemModel);
    }

    /// <summary>The host's own symbols.</summary>
    public static class Symbols
    {
        private static readonly XNamespace _ns = HostNamespaces.SystemModel;

        public static readonly DynamicPropertySymbol<string> AliasName = DynamicPropertySymbol.CreateBuilder<string>("Process.AliasName", _ns).ToSymbol();
        public static readonly DynamicPropertySymbol<string> DefaultAliasName = DynamicPropertySymbol.CreateBuilder<string>("Process.DefaultAliasName", _ns).ToSymbol();
        public static readonly DynamicPropertySymbol<bool> Hidden = DynamicPropertySymbol.CreateBuilder<bool>("Process.Hidden", _ns).ToSymbol();
        public static readonly DynamicPropertySymbol<string> ModelName = DynamicPropertySymbol.CreateBuilder<string>("Process.ModelName", _ns).ToSymbol();
        public static readonly DynamicPropertySymbol<int> SlotNumber = DynamicPropertySymbol.CreateBuilder<int>("Process.SlotNumber", _ns).ToSymbol();
        public static readonly DynamicPropertySymbol<ContextHelpProperty> ContextHelpInfo = DynamicPropertySymbol.CreateBuilder<ContextHelpProperty>("Process.ContextHelpInfo", _ns).ToSymbol();

        /// <summary>The connector type that a connector port takes or offers.</summary>
        public static readonly DynamicPropertySymbol<XName> ConnectorType = DynamicPropertySymbol.CreateBuilder<XName>("Port.ConnectorType", _ns).ToSymbol();

        /// <summary>The direction of a connector port.</summary>
        public static readonly DynamicPropertySymbol<ConnectorDirection> ConnectorDirection = DynamicPropertySymbol.CreateBuilder<ConnectorDirection>("Port.Direction", _ns).ToSymbol();
    }

    /// <summary>Which help topic describes content.</summary>
    public sealed class ContextHelpProperty
    {
        public ContextHelpProperty(string topic, string category, string anchor, string url)
        {
            Topic = topic;
            Category = category;
        }

        public string Topic { get; }

        public string Category { get; }
    }

    /// <summary>The direction of a connector.</summary>
    public enum ConnectorDirection
    {
        Both,
        Host,
        Device,
    }

    /// <summary>Identifies hardware by bus, vendor and product.</summary>
    public struct HardwareIdentifier : IEquatable<HardwareIdentifier>
    {
        public HardwareIdentifier(int busType, int vendorId, int productId)
        {
            BusType = busType;
            VendorId = vendorId;
            ProductId = productId;
        }

        public int BusType { get; }

        public int VendorId { get; }

        public int ProductId { get; }

        public bool Equals(HardwareIdentifier other) => BusType == other.BusType && VendorId == other.VendorId && ProductId == other.ProductId;

        public override bool Equals(object obj) => obj is HardwareIdentifier other && Equals(other);

        public override int GetHashCode() => (BusType * 397) ^ (VendorId * 31) ^ ProductId;
    }

    /// <summary>Gives a catalog item the hardware it stands for.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class WithHardwareIdentifierMetadataAttribute : Attribute
    {
        public WithHardwareIdentifierMetadataAttribute(int busType, int vendorId, int productId)
        {
            BusType = busType;
            VendorId = vendorId;
            ProductId = productId;
        }

        public int BusType { get; }

        public int VendorId { get; }

        public int ProductId { get; }
    }

    /// <summary>What a slot or module connector offers.</summary>
    public class SlotConnectorInfo
    {
        public SlotConnectorInfo(string name, XName connectorType)
        {
            Name = name;
            ConnectorType = connectorType;
        }

        public string Name { get; }

        public XName ConnectorType { get; }
    }
}
