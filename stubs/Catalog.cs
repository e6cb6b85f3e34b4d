// Stand-in for NI's host framework (hardware catalog): catalog exports, the catalog item builder with its
// high-level helpers, and the hardware identifier map, written from the CompactRIO plug-in's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>Who sees a catalog item.</summary>
    public enum CatalogAccessModifier
    {
        Public,
        ImplicitCatalog,
        Excluded,
    }

    /// <summary>Exports a catalog item.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportItemToCatalogAttribute : ExportAttribute
    {
        public ExportItemToCatalogAttribute(Type itemType)
            : base(typeof(ICatalogItemExport))
        {
        }

        public CatalogAccessModifier AccessModifier { get; set; }
    }

    /// <summary>A catalog item: builds its content.</summary>
    public interface ICatalogItemExport
    {
        void Build(ICatalogItemBuilder builder);
    }

    /// <summary>A catalog item whose root is of the kind.</summary>
    public interface ICatalogItemExport<TKind> : ICatalogItemExport
        where TKind : ProcessKind
    {
    }

    /// <summary>The tree of a catalog item being built.</summary>
    public sealed class CatalogItemTree
    {
        internal CatalogItemTree(XName name)
        {
            Name = name;
        }

        public XName Name { get; }

        public SystemModelContent Root { get; internal set; }
    }

    /// <summary>Builds content for catalog items.</summary>
    public interface ICatalogBuilderHelper
    {
        T GetHighLevelHelper<T>() where T : class;

        IProcess CreateSubprocess<TKind>(IProcess parent, string name) where TKind : ProcessKind;

        IProcess CreateSubprocess(IProcess parent, string name, KindName kind);

        void SetValue<T>(IProcess content, DynamicPropertySymbol<T> symbol, T value);

        CatalogItemTree CreateCatalogItem(string localName);

        IProcess CreateRootProcess<TKind>(CatalogItemTree tree, string name) where TKind : ProcessKind;
    }

    /// <summary>What a catalog item's Build is handed.</summary>
    public interface ICatalogItemBuilder : ICatalogBuilderHelper
    {
    }
}

namespace NationalInstruments.SystemModel
{
    /// <summary>Builds chassis roots and slots.</summary>
    public interface IChassisHighLevelHelper
    {
        IProcess CreateRoot(KindName kind, string aliasName, string catalogName, HardwareIdentifier identifier);

        IProcess AddSlot(IProcess chassis, string slotName, int slotNumber, IEnumerable<SlotConnectorInfo> connectors);
    }

    /// <summary>Builds module roots with their functions and connectors.</summary>
    public interface IModuleHighLevelHelper
    {
        /// <summary>Creates a module root with <paramref name="functionCount"/> functions built from the "NAME.Function" item.</summary>
        IProcess CreateRoot(KindName kind, string aliasName, string catalogName, HardwareIdentifier? identifier, int functionCount);

        /// <summary>Creates a module root of the form factor kind holding one function of the function kind.</summary>
        IProcess CreateRoot(KindName formFactorKind, KindName functionKind, string aliasName, string catalogName);

        IProcess AddModuleConnector(IProcess module, SlotConnectorInfo connector);
    }

    /// <summary>Adds network ports.</summary>
    public interface INetworkInterfaceHighLevelHelper
    {
        IProcess AddNetworkInterface(IProcess owner, string name, ConnectorDirection direction);
    }

    /// <summary>Adds connectors.</summary>
    public interface IConnectorHighLevelHelper
    {
        IProcess AddConnector(IProcess owner, XName connectorType, string displayName, ConnectorDirection direction);
    }

    /// <summary>Adds serial ports.</summary>
    public interface ISerialInterfaceHighLevelHelper
    {
        IProcess CreateSerialConnectorIfNeeded(IProcess owner, string name, ConnectorDirection direction);
    }

    /// <summary>Maps hardware identifiers to the catalog items that stand for them.</summary>
    public sealed class HardwareIdentifierToCatalogItemMap
    {
        private readonly Dictionary<HardwareIdentifier, XName> _map = new Dictionary<HardwareIdentifier, XName>();

        public void Add(HardwareIdentifier identifier, XName catalogName) => _map[identifier] = catalogName;

        public bool TryGetCatalogItemName(HardwareIdentifier identifier, out XName catalogName) => _map.TryGetValue(identifier, out catalogName);
    }
}

namespace NationalInstruments.SourceModel.IO
{
    /// <summary>The host's catalog item builder, which is also every high-level helper.</summary>
    public sealed class CatalogItemBuilder : ICatalogItemBuilder, IChassisHighLevelHelper, IModuleHighLevelHelper,
        INetworkInterfaceHighLevelHelper, IConnectorHighLevelHelper, ISerialInterfaceHighLevelHelper
    {
        private readonly Func<Type, ProcessKind> _kindOfType;
        private readonly Func<KindName, ProcessKind> _kindOfName;
        private readonly Func<XName, SystemModelContent> _catalog;
        private readonly ServiceRegistry _services;
        private readonly XName _itemName;

        public CatalogItemBuilder(XName itemName, Func<Type, ProcessKind> kindOfType, Func<KindName, ProcessKind> kindOfName, Func<XName, SystemModelContent> catalog, ServiceRegistry services)
        {
            _itemName = itemName;
            _kindOfType = kindOfType;
            _kindOfName = kindOfName;
            _catalog = catalog;
            _services = services;
        }

        /// <summary>Gets the root built for the item.</summary>
        public SystemModelContent Root { get; private set; }

        public T GetHighLevelHelper<T>() where T : class => this as T;

        public IProcess CreateSubprocess<TKind>(IProcess parent, string name) where TKind : ProcessKind => AddChild(parent, _kindOfType(typeof(TKind)), name);

        public IProcess CreateSubprocess(IProcess parent, string name, KindName kind) => AddChild(parent, _kindOfName(kind), name);

        public void SetValue<T>(IProcess content, DynamicPropertySymbol<T> symbol, T value) => content.SetValue(symbol, value);

        public CatalogItemTree CreateCatalogItem(string localName) => new CatalogItemTree(XName.Get(localName, _itemName.NamespaceName));

        public IProcess CreateRootProcess<TKind>(CatalogItemTree tree, string name) where TKind : ProcessKind
        {
            tree.Root = CreateRootContent(_kindOfType(typeof(TKind)), name);
            return tree.Root;
        }

        public IProcess CreateRoot(KindName kind, string aliasName, string catalogName, HardwareIdentifier identifier) => CreateRoot(kind, aliasName, catalogName, (HardwareIdentifier?)identifier, 0);

        public IProcess CreateRoot(KindName kind, string aliasName, string catalogName, HardwareIdentifier? identifier, int functionCount)
        {
            var root = CreateRootContent(_kindOfName(kind), catalogName);
            root.SetValue(Symbols.AliasName, aliasName);
            var function = XName.Get(catalogName + ".Function", _itemName.NamespaceName);
            for (int i = 0; i < functionCount; i++)
            {
                var functionContent = _catalog(function)?.Clone() ?? throw new InvalidOperationException("No catalog item " + function);
                if (i > 0)
                {
                    functionContent.Name += i;
                }
                root.Add(functionContent);
            }
            return root;
        }

        public IProcess CreateRoot(KindName formFactorKind, KindName functionKind, string aliasName, string catalogName)
        {
            var root = CreateRootContent(_kindOfName(formFactorKind), catalogName);
            root.SetValue(Symbols.AliasName, aliasName);
            AddChild(root, _kindOfName(functionKind), catalogName + ".Function");
            return root;
        }

        public IProcess AddSlot(IProcess chassis, string slotName, int slotNumber, IEnumerable<SlotConnectorInfo> connectors)
        {
            var slot = AddChild(chassis, _kindOfType(typeof(ChassisSlotKind)), slotName);
            slot.SetValue(Symbols.AliasName, slotName);
            slot.SetValue(Symbols.SlotNumber, slotNumber);
            foreach (var connector in connectors)
            {
                AddPort(slot, typeof(ConnectorPortKind), connector.Name, connector.ConnectorType, ConnectorDirection.Host);
            }
            return slot;
        }

        public IProcess AddModuleConnector(IProcess module, SlotConnectorInfo connector) => AddPort(module, typeof(ConnectorPortKind), connector.Name, connector.ConnectorType, ConnectorDirection.Device);

        public IProcess AddNetworkInterface(IProcess owner, string name, ConnectorDirection direction) =>
            AddPort(owner, typeof(NetworkPortKind), name ?? "Network " + (owner.Subprocesses.OfKind<NetworkPortKind>().Count() + 1), null, direction);

        public IProcess AddConnector(IProcess owner, XName connectorType, string displayName, ConnectorDirection direction) =>
            AddPort(owner, typeof(ConnectorPortKind), displayName, connectorType, direction);

        public IProcess CreateSerialConnectorIfNeeded(IProcess owner, string name, ConnectorDirection direction) =>
            owner.Subprocesses.OfKind<SerialPortKind>().FirstOrDefault() ?? AddPort(owner, typeof(SerialPortKind), name ?? "Serial", null, direction);

        private SystemModelContent CreateRootContent(ProcessKind kind, string name)
        {
            Root = new SystemModelContent(kind, name, _services) { CatalogName = _itemName };
            return Root;
        }

        private IProcess AddPort(IProcess owner, Type kind, string name, XName connectorType, ConnectorDirection direction)
        {
            var port = AddChild(owner, _kindOfType(kind), name);
            port.SetValue(Symbols.AliasName, name);
            port.SetValue(Symbols.ConnectorType, connectorType);
            port.SetValue(Symbols.ConnectorDirection, direction);
            return port;
        }

        private IProcess AddChild(IProcess parent, ProcessKind kind, string name)
        {
            var child = new SystemModelContent(kind, name, _services);
            ((SystemModelContent)parent).Add(child);
            return child;
        }
    }
}

namespace NationalInstruments.SystemModel.IO
{
    using NationalInstruments.SystemDesigner;

    /// <summary>Builds USB devices.</summary>
    public static class UsbDeviceCatalogBuilder
    {
        /// <summary>Creates the root of a USB device with its device-side USB connector.</summary>
        public static IProcess BuildUsbDevice(this ICatalogItemBuilder builder, KindName kind, string productFamily, string catalogName)
        {
            var root = builder.GetHighLevelHelper<IModuleHighLevelHelper>().CreateRoot(kind, productFamily, catalogName, null, 0);
            builder.GetHighLevelHelper<IConnectorHighLevelHelper>().AddConnector(root, UsbConnectorCatalogItem.Name, UsbConnectorCatalogItem.DisplayName, ConnectorDirection.Device);
            return root;
        }
    }
}
