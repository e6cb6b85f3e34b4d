// Stand-in for NI's host framework (source model): kinds, content, symbols and transactions, written from
// the CompactRIO plug-in's calls. One content class serves IProcess, ISystemModelContent and IModelElement.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Unification;

namespace NationalInstruments.SourceModel
{
    /// <summary>The qualified name of a kind.</summary>
    public sealed class KindName : IEquatable<KindName>
    {
        private KindName(XName name)
        {
            XName = name;
        }

        /// <summary>Gets the XML name.</summary>
        public XName XName { get; }

        /// <summary>Gets the kind name in the namespace.</summary>
        public static KindName Get(string localName, string namespaceName) => new KindName(XName.Get(localName, namespaceName));

        public bool Equals(KindName other) => other != null && other.XName == XName;

        public override bool Equals(object obj) => Equals(obj as KindName);

        public override int GetHashCode() => XName.GetHashCode();

        public override string ToString() => XName.ToString();
    }

    /// <summary>Base of every kind; kinds inherit as their classes do.</summary>
    public abstract class ProcessKind
    {
        /// <summary>Gets the name that the kind class declares in its static Name field.</summary>
        public KindName KindName => (KindName)GetType().GetField("Name", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static).GetValue(null);

        public override string ToString() => KindName.XName.LocalName;
    }

    /// <summary>Exports a kind.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportKindAttribute : ExportAttribute
    {
        public ExportKindAttribute(Type kindType)
            : base(typeof(ProcessKind))
        {
        }
    }

    /// <summary>Element of a model.</summary>
    public interface IModelElement
    {
        /// <summary>Gets the parent, or null at a root.</summary>
        IModelElement Parent { get; }
    }

    /// <summary>Gives the services registered for an element.</summary>
    public interface IQueryService
    {
        /// <summary>Gets the services of the type registered for this element's kind or a base kind, in registration order.</summary>
        IEnumerable<T> QueryService<T>() where T : class;
    }

    /// <summary>Content of a system model.</summary>
    public interface ISystemModelContent : IModelElement, IQueryService
    {
        /// <summary>Gets the kind.</summary>
        ProcessKind Kind { get; }

        /// <summary>Gets the unique name among its siblings.</summary>
        string Name { get; }

        /// <summary>Gets the identifier.</summary>
        string Identifier { get; }

        /// <summary>Gets the alias name.</summary>
        string AliasName { get; }

        /// <summary>Gets the model holding the content.</summary>
        SystemModelFacade Curator { get; }

        /// <summary>Gets the catalog item the content was created from.</summary>
        XName CatalogName { get; }

        IEnumerable<ISystemModelContent> SelfAndAncestorContent { get; }

        IEnumerable<ISystemModelContent> AncestorContent { get; }

        IEnumerable<ISystemModelContent> SelfAndDescendantContent { get; }

        /// <summary>Gets the value of the symbol, or its default when unset.</summary>
        T GetValue<T>(DynamicPropertySymbol<T> symbol);

        bool TryGetValue<T>(DynamicPropertySymbol<T> symbol, out T value);

        void SetValue<T>(DynamicPropertySymbol<T> symbol, T value);
    }

    /// <summary>A process of a system model.</summary>
    public interface IProcess : ISystemModelContent
    {
        IEnumerable<IProcess> Subprocesses { get; }

        IEnumerable<IProcess> SelfAndDescendantProcesses { get; }
    }

    /// <summary>The one content class of the stand-in.</summary>
    public sealed class SystemModelContent : Content, IProcess
    {
        private static int _nextIdentifier;
        private readonly List<SystemModelContent> _children = new List<SystemModelContent>();
        private readonly Dictionary<DynamicPropertySymbol, object> _values = new Dictionary<DynamicPropertySymbol, object>();

        public SystemModelContent(ProcessKind kind, string name, ServiceRegistry services)
        {
            Kind = kind;
            Name = name;
            Services = services;
            Identifier = "Content" + System.Threading.Interlocked.Increment(ref _nextIdentifier);
        }

        public ProcessKind Kind { get; internal set; }

        public string Name { get; internal set; }

        public string Identifier { get; }

        public XName CatalogName { get; internal set; }

        /// <summary>Gets the services of the host that built the content.</summary>
        public ServiceRegistry Services { get; }

        public SystemModelFacade Curator => Root._facade;

        private SystemModelFacade _facade;

        internal SystemModelContent ParentContent { get; private set; }

        public IModelElement Parent => ParentContent;

        public SystemModelContent Root => ParentContent?.Root ?? this;

        public string AliasName => GetValue(SystemModel.Symbols.AliasName);

        public IEnumerable<SystemModelContent> Children => _children;

        public IEnumerable<IProcess> Subprocesses => _children;

        public IEnumerable<IProcess> SelfAndDescendantProcesses => SelfAndDescendants();

        public IEnumerable<ISystemModelContent> SelfAndDescendantContent => SelfAndDescendants();

        public IEnumerable<ISystemModelContent> SelfAndAncestorContent => Enumerable.Repeat((ISystemModelContent)this, 1).Concat(AncestorContent);

        public IEnumerable<ISystemModelContent> AncestorContent
        {
            get
            {
                for (var parent = ParentContent; parent != null; parent = parent.ParentContent)
                {
                    yield return parent;
                }
            }
        }

        /// <summary>Gets the symbols that have a value.</summary>
        public IEnumerable<DynamicPropertySymbol> SetSymbols => _values.Keys.ToList();

        private IEnumerable<SystemModelContent> SelfAndDescendants() => Enumerable.Repeat(this, 1).Concat(_children.SelectMany(c => c.SelfAndDescendants()));

        public IEnumerable<T> QueryService<T>() where T : class => Services?.GetServices<T>(Kind) ?? Enumerable.Empty<T>();

        public T GetValue<T>(DynamicPropertySymbol<T> symbol)
        {
            TryGetValue(symbol, out T value);
            return value;
        }

        public bool TryGetValue<T>(DynamicPropertySymbol<T> symbol, out T value)
        {
            if (_values.TryGetValue(symbol, out var stored))
            {
                value = (T)stored;
                return true;
            }
            value = default(T);
            return false;
        }

        /// <summary>Gets the value of any symbol, or null when unset.</summary>
        public object GetUntypedValue(DynamicPropertySymbol symbol) => _values.TryGetValue(symbol, out var value) ? value : null;

        public void SetValue<T>(DynamicPropertySymbol<T> symbol, T value) => SetUntypedValue(symbol, value);

        /// <summary>Sets the value of any symbol and tells the model of the change.</summary>
        public void SetUntypedValue(DynamicPropertySymbol symbol, object value)
        {
            _values.TryGetValue(symbol, out var oldValue);
            if (_values.ContainsKey(symbol) && symbol.AreEqual(oldValue, value))
            {
                return;
            }
            _values[symbol] = value;
            Curator?.OnValueChanged(this, symbol, oldValue, value);
        }

        /// <summary>Adds a child.</summary>
        public void Add(SystemModelContent child)
        {
            child.ParentContent?._children.Remove(child);
            child.ParentContent = this;
            _children.Add(child);
        }

        /// <summary>Removes a child.</summary>
        public void Remove(SystemModelContent child)
        {
            _children.Remove(child);
            child.ParentContent = null;
        }

        /// <summary>Makes this content the root of a model.</summary>
        internal void SetFacade(SystemModelFacade facade) => _facade = facade;

        /// <summary>Copies the tree, unrooted.</summary>
        public SystemModelContent Clone()
        {
            var copy = new SystemModelContent(Kind, Name, Services) { CatalogName = CatalogName };
            foreach (var pair in _values)
            {
                copy._values[pair.Key] = pair.Value;
            }
            foreach (var child in _children)
            {
                var childCopy = child.Clone();
                childCopy.ParentContent = copy;
                copy._children.Add(childCopy);
            }
            return copy;
        }

        public override string ToString() => Name;
    }

    /// <summary>The services that the process service builders registered, per kind.</summary>
    public sealed class ServiceRegistry
    {
        private readonly List<(Type Service, Type Kind, object Instance)> _services = new List<(Type, Type, object)>();

        /// <summary>Registers a service for a kind and its derived kinds.</summary>
        public void Register(Type serviceType, Type kindType, object service) => _services.Add((serviceType, kindType, service));

        /// <summary>Gets the services of the type registered for the kind or one of its base kinds, in registration order.</summary>
        public IEnumerable<T> GetServices<T>(ProcessKind kind) => _services
            .Where(s => s.Service == typeof(T) && kind != null && s.Kind.IsInstanceOfType(kind))
            .Select(s => (T)s.Instance)
            .ToList();
    }

    /// <summary>Kind and tree helpers the plug-in calls.</summary>
    public static class SystemModelContentExtensions
    {
        public static IEnumerable<IProcess> OfKind<TKind>(this IEnumerable<IProcess> contents) where TKind : ProcessKind => contents.Where(c => c.Kind is TKind);

        public static IEnumerable<ISystemModelContent> OfKind<TKind>(this IEnumerable<ISystemModelContent> contents) where TKind : ProcessKind => contents.Where(c => c.Kind is TKind);

        public static bool IsKind<TKind>(this ISystemModelContent content) where TKind : ProcessKind => content?.Kind is TKind;

        public static bool IsRooted(this ISystemModelContent content) => content?.Curator != null;

        public static ISystemModelContent GetRootAncestorOrSelf(this ISystemModelContent content) => content.SelfAndAncestorContent.Last(c => !(c.Kind is SystemModel.SystemDiagramKind));

        public static SystemModelFacade FindSystemModelFacade(this ISystemModelContent content) => content.Curator;

        public static IEnumerable<T> ToEnumerable<T>(this T item)
        {
            yield return item;
        }

        public static bool CheckValue<T>(this ISystemModelContent content, DynamicPropertySymbol<T> symbol, Func<T, bool> predicate) =>
            content != null && content.TryGetValue(symbol, out T value) && predicate(value);

        /// <summary>Finds the content that stands under another root at the path of names the content has under its root.</summary>
        public static SystemModelContent FindAtSamePath(this ISystemModelContent content, ISystemModelContent root, SystemModelContent otherRoot)
        {
            var match = otherRoot;
            foreach (var name in content.SelfAndAncestorContent.TakeWhile(c => c != root).Select(c => c.Name).Reverse())
            {
                match = match?.Children.FirstOrDefault(c => c.Name == name);
            }
            return match;
        }

        public static string GetModelName(this ISystemModelContent content) => content.GetValue(SystemModel.Symbols.ModelName);
    }

    /// <summary>A model facade, as the plug-in sees it.</summary>
    public interface IFacade
    {
        TransactionManager TransactionManager { get; }
    }

    /// <summary>A system model (a diagram, or what discovery found): a root with its content, its transactions and its host.</summary>
    public class SystemModelFacade : IFacade
    {
        public SystemModelFacade(ICompositionHost host, ServiceRegistry services, Func<XName, SystemModelContent> catalogLookup)
        {
            Host = host;
            CatalogLookup = catalogLookup;
            Root = new SystemModelContent(new SystemModel.SystemDiagramKind(), "SystemDiagram", services);
            Root.SetFacade(this);
            TransactionManager = new TransactionManager();
        }

        public ICompositionHost Host { get; }

        public SystemModelContent Root { get; }

        public TransactionManager TransactionManager { get; }

        /// <summary>Gets or sets what discovery found, which diagram content is matched against.</summary>
        public SystemModelFacade Discovery { get; set; }

        /// <summary>Gets or sets whether this model holds discovered content.</summary>
        public bool IsDiscovery { get; set; }

        private Func<XName, SystemModelContent> CatalogLookup { get; }

        /// <summary>Raised when a symbol value of rooted content changes.</summary>
        public event Action<SystemModelContent, SymbolValueUpdate> ValueChanged;

        internal void OnValueChanged(SystemModelContent content, DynamicPropertySymbol symbol, object oldValue, object newValue)
        {
            TransactionManager.Record(content, symbol, oldValue);
            ValueChanged?.Invoke(content, new SymbolValueUpdate(symbol, oldValue, newValue));
        }

        /// <summary>Gets the value that the catalog item of the content's root gives the content.</summary>
        public bool TryGetCatalogValue<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, out T value)
        {
            var root = (SystemModelContent)content.GetRootAncestorOrSelf();
            var template = root.CatalogName == null ? null : CatalogLookup(root.CatalogName);
            var match = content.FindAtSamePath(root, template);
            value = default(T);
            return match != null && match.TryGetValue(symbol, out value);
        }
    }

    /// <summary>Why a transaction is made.</summary>
    public enum TransactionPurpose
    {
        NonUser,
        UserInteraction,
    }

    /// <summary>Groups model changes; a transaction disposed without a commit is rolled back.</summary>
    public sealed class TransactionManager
    {
        private Transaction _current;

        /// <summary>Gets the names of the committed transactions, in order.</summary>
        public List<string> CommittedTransactions { get; } = new List<string>();

        public Transaction BeginTransaction(string name, TransactionPurpose purpose)
        {
            _current = new Transaction(this, name);
            return _current;
        }

        internal void Record(SystemModelContent content, DynamicPropertySymbol symbol, object oldValue) => _current?.Undo.Add((content, symbol, oldValue));

        internal void End(Transaction transaction, bool committed)
        {
            if (committed)
            {
                CommittedTransactions.Add(transaction.Name);
            }
            _current = null;
            if (!committed)
            {
                foreach (var (content, symbol, oldValue) in Enumerable.Reverse(transaction.Undo))
                {
                    content.SetUntypedValue(symbol, oldValue);
                }
            }
        }
    }

    /// <summary>One transaction.</summary>
    public sealed class Transaction : IDisposable
    {
        private readonly TransactionManager _manager;
        private bool _ended;

        internal Transaction(TransactionManager manager, string name)
        {
            _manager = manager;
            Name = name;
        }

        public string Name { get; }

        internal List<(SystemModelContent, DynamicPropertySymbol, object)> Undo { get; } = new List<(SystemModelContent, DynamicPropertySymbol, object)>();

        public void Commit()
        {
            _ended = true;
            _manager.End(this, true);
        }

        public void Dispose()
        {
            if (!_ended)
            {
                _ended = true;
                _manager.End(this, false);
            }
        }
    }

    /// <summary>A symbol: a named property of content.</summary>
    public abstract class DynamicPropertySymbol
    {
        protected DynamicPropertySymbol(XName name, bool isPersistent)
        {
            Name = name;
            IsPersistent = isPersistent;
        }

        public XName Name { get; }

        public bool IsPersistent { get; }

        /// <summary>Whether two values of the symbol are equal.</summary>
        public abstract bool AreEqual(object a, object b);

        /// <summary>Starts a symbol.</summary>
        public static DynamicPropertySymbolBuilder<T> CreateBuilder<T>(string name, XNamespace xmlNamespace) => new DynamicPropertySymbolBuilder<T>(xmlNamespace + name);

        public override string ToString() => Name.LocalName;
    }

    /// <summary>A symbol of values of type T.</summary>
    public sealed class DynamicPropertySymbol<T> : DynamicPropertySymbol
    {
        private readonly IEqualityComparer<T> _comparer;

        internal DynamicPropertySymbol(XName name, bool isPersistent, IEqualityComparer<T> comparer, PropertySerializer<T> serializer)
            : base(name, isPersistent)
        {
            _comparer = comparer ?? EqualityComparer<T>.Default;
            Serializer = serializer;
        }

        public PropertySerializer<T> Serializer { get; }

        public override bool AreEqual(object a, object b) => a is T x && b is T y ? _comparer.Equals(x, y) : Equals(a, b);
    }

    /// <summary>Builds a symbol.</summary>
    public sealed class DynamicPropertySymbolBuilder<T>
    {
        private readonly XName _name;
        private bool _persistent = true;
        private IEqualityComparer<T> _comparer;
        private PropertySerializer<T> _serializer;

        internal DynamicPropertySymbolBuilder(XName name)
        {
            _name = name;
        }

        public DynamicPropertySymbolBuilder<T> WithSerializer(PropertySerializer<T> serializer)
        {
            _serializer = serializer;
            return this;
        }

        public DynamicPropertySymbolBuilder<T> WithEqualityComparer(IEqualityComparer<T> comparer)
        {
            _comparer = comparer;
            return this;
        }

        public DynamicPropertySymbolBuilder<T> AsNonPersistent()
        {
            _persistent = false;
            return this;
        }

        public DynamicPropertySymbol<T> ToSymbol() => new DynamicPropertySymbol<T>(_name, _persistent, _comparer, _serializer);
    }

    /// <summary>Turns a symbol value to text and back.</summary>
    public sealed class PropertySerializer<T>
    {
        private readonly Func<T, string> _write;
        private readonly Func<string, T> _read;

        public PropertySerializer(Func<T, string> write, Func<string, T> read)
        {
            _write = write;
            _read = read;
        }

        public string Serialize(T value) => _write(value);

        public T Deserialize(string text) => _read(text);
    }

    /// <summary>Compares lists item by item.</summary>
    public sealed class ListEqualityComparer<T> : IEqualityComparer<IReadOnlyList<T>>
    {
        public static readonly ListEqualityComparer<T> Default = new ListEqualityComparer<T>();

        public bool Equals(IReadOnlyList<T> x, IReadOnlyList<T> y) => ReferenceEquals(x, y) || (x != null && y != null && x.SequenceEqual(y));

        public int GetHashCode(IReadOnlyList<T> list) => list == null ? 0 : list.Aggregate(17, (h, v) => (h * 31) + (v?.GetHashCode() ?? 0));
    }

    /// <summary>Base of a class that exports symbols.</summary>
    public abstract class SymbolsExport
    {
    }

    /// <summary>Exports the symbols of a namespace.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportSymbolsAttribute : ExportAttribute
    {
        public ExportSymbolsAttribute(string namespaceName)
            : base(typeof(SymbolsExport))
        {
            NamespaceName = namespaceName;
        }

        public string NamespaceName { get; }
    }
}

namespace NationalInstruments.SourceModel
{
    /// <summary>Registers a plug-in's services per kind.</summary>
    public interface IProcessServiceBuilder
    {
        void Build(IProcessServiceBuilderHelper helper);
    }

    /// <summary>What a process service builder is handed.</summary>
    public interface IProcessServiceBuilderHelper
    {
        void RegisterService<TService, TKind>(TService service) where TKind : ProcessKind;

        TKind GetKind<TKind>() where TKind : ProcessKind;
    }

    /// <summary>Exports a process service builder for the namespaces.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ProcessServiceBuilderAttribute : ExportAttribute
    {
        public ProcessServiceBuilderAttribute(params string[] namespaces)
            : base(typeof(IProcessServiceBuilder))
        {
            Namespaces = namespaces;
        }

        public string[] Namespaces { get; }
    }
}

namespace NationalInstruments.SourceModel.Unification
{
    /// <summary>A change of one symbol value.</summary>
    public sealed class SymbolValueUpdate
    {
        public SymbolValueUpdate(DynamicPropertySymbol symbol, object oldValue, object newValue)
        {
            Symbol = symbol;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public DynamicPropertySymbol Symbol { get; }

        public object OldValue { get; }

        public object NewValue { get; }
    }
}
