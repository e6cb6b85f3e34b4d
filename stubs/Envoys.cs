// Stand-in for NI's host framework (envoys): projects, envoys, name scopes, definitions and envoy services, written
// from the CompactRIO plug-in's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Core
{
    /// <summary>A dotted name.</summary>
    public sealed class QualifiedName : IEquatable<QualifiedName>
    {
        public QualifiedName(string name)
        {
            Last = name;
        }

        public string Last { get; }

        public bool Equals(QualifiedName other) => other != null && other.Last == Last;

        public override bool Equals(object obj) => Equals(obj as QualifiedName);

        public override int GetHashCode() => Last?.GetHashCode() ?? 0;

        public override string ToString() => Last;
    }
}

namespace NationalInstruments.SourceModel
{
    /// <summary>What a definition factory is handed.</summary>
    public interface IElementCreateInfo
    {
        XName ElementName { get; }
    }

    /// <summary>An element of a definition.</summary>
    public abstract class Element
    {
    }

    /// <summary>Content of a definition.</summary>
    public abstract class Content : Element
    {
    }

    /// <summary>A definition that an envoy references.</summary>
    public abstract class Definition : Element
    {
        public abstract XName XmlElementName { get; }

        public virtual BindingKeyword ModelDefinitionType => null;

        /// <summary>Gets the envoy that references the definition.</summary>
        public Envoy ReferencingEnvoy { get; internal set; }

        /// <summary>Gets whether the definition is in a project.</summary>
        public bool Rooted => ReferencingEnvoy?.Project != null;

        protected void Initialize(IElementCreateInfo elementCreateInfo)
        {
        }

        /// <summary>Finds content of the definition by name.</summary>
        public virtual Content FindContent(string contentName) => null;
    }
}

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>Marks the factory method of an XML element.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class XmlParserFactoryMethodAttribute : Attribute
    {
        public XmlParserFactoryMethodAttribute(string elementName, string namespaceName)
        {
        }
    }
}

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>A keyword that binds envoys to services and definitions.</summary>
    public sealed class BindingKeyword : IEquatable<BindingKeyword>
    {
        public BindingKeyword(string name, string namespaceName)
        {
            Name = namespaceName == null ? name : XName.Get(name, namespaceName).ToString();
        }

        public string Name { get; }

        public static explicit operator BindingKeyword(string name) => new BindingKeyword(name, null);

        public bool Equals(BindingKeyword other) => other != null && other.Name == Name;

        public override bool Equals(object obj) => Equals(obj as BindingKeyword);

        public override int GetHashCode() => Name.GetHashCode();

        public override string ToString() => Name;
    }

    /// <summary>Whether names must be unique.</summary>
    public enum NameUniqueness
    {
        None,
        Unique,
    }

    /// <summary>How a content reference is made.</summary>
    public enum ContentReferenceStyle
    {
        Compatibility,
    }

    /// <summary>Information about the file content is loaded from.</summary>
    public sealed class FileStreamInfo
    {
    }

    /// <summary>A project: its envoys and its system diagram.</summary>
    public sealed class Project
    {
        public Project(Func<XName, IElementCreateInfo, Definition> definitionFactory, Func<Envoy, IEnumerable<EnvoyService>> services)
        {
            DefinitionFactory = definitionFactory;
            Services = services;
            EnvoyManager = new EnvoyManager(this);
        }

        public EnvoyManager EnvoyManager { get; }

        internal Func<XName, IElementCreateInfo, Definition> DefinitionFactory { get; }

        internal Func<Envoy, IEnumerable<EnvoyService>> Services { get; }

        /// <summary>Gets the project of an element.</summary>
        public static Project GetProject(Element element) => (element as Definition)?.ReferencingEnvoy?.Project;
    }

    /// <summary>Holds a project's envoys; it is the definition of the root envoy.</summary>
    public sealed class EnvoyManager : Definition
    {
        internal EnvoyManager(Project project)
        {
            Project = project;
            RootEnvoy = new Envoy(this, null, new QualifiedName(string.Empty), this);
        }

        public Project Project { get; }

        public Envoy RootEnvoy { get; }

        public override XName XmlElementName => XName.Get("EnvoyManager");
    }

    /// <summary>A name in a project that stands for a definition or content.</summary>
    public sealed class Envoy
    {
        private readonly List<Envoy> _children = new List<Envoy>();
        private readonly List<BindingKeyword> _keywords = new List<BindingKeyword>();

        internal Envoy(EnvoyManager manager, Envoy parent, QualifiedName name, Definition definition)
        {
            EnvoyManager = manager;
            Parent = parent;
            Name = name;
            ReferenceDefinition = definition;
            if (definition != null && !(definition is EnvoyManager))
            {
                definition.ReferencingEnvoy = this;
            }
            parent?._children.Add(this);
        }

        public EnvoyManager EnvoyManager { get; }

        public Project Project => EnvoyManager.Project;

        public Envoy Parent { get; }

        public IEnumerable<Envoy> Children => _children;

        public QualifiedName Name { get; set; }

        public Definition ReferenceDefinition { get; }

        /// <summary>Gets the identifier of the content a content reference stands for.</summary>
        public string ContentIdentifier { get; private set; }

        public NameUniqueness NameUniqueness { get; private set; }

        public IEnumerable<BindingKeyword> BindingKeywords => _keywords;

        public bool IsPersistent { get; private set; } = true;

        public Envoy CreateContentReference(string contentIdentifier, BindingKeyword keyword, QualifiedName name, NameUniqueness uniqueness, ContentReferenceStyle style, IEnumerable<BindingKeyword> keywords)
        {
            var envoy = new Envoy(EnvoyManager, this, name, null) { ContentIdentifier = contentIdentifier, NameUniqueness = uniqueness };
            envoy.ChangeBindingKeywords(keywords.Prepend(keyword).Where(k => !string.IsNullOrEmpty(k.Name)), Enumerable.Empty<BindingKeyword>());
            return envoy;
        }

        public void SetPersistent(bool persistent) => IsPersistent = persistent;

        public void ChangeBindingKeywords(IEnumerable<BindingKeyword> added, IEnumerable<BindingKeyword> removed)
        {
            _keywords.RemoveAll(removed.Contains);
            _keywords.AddRange(added.Except(_keywords).ToList());
        }

        /// <summary>Gets the envoy services bound to the envoy's keywords.</summary>
        public IEnumerable<T> QueryService<T>() => Project.Services(this).OfType<T>();

        /// <summary>Adds a child envoy that references the definition.</summary>
        public Envoy AddDefinitionReference(string name, Definition definition) => new Envoy(EnvoyManager, this, new QualifiedName(name), definition);

        internal Envoy AddScope(string modelDefinitionType, QualifiedName name, NameUniqueness uniqueness)
        {
            var elementName = XName.Get(modelDefinitionType);
            var definition = Project.DefinitionFactory(elementName, new ElementCreateInfo(elementName));
            return new Envoy(EnvoyManager, this, name, definition) { NameUniqueness = uniqueness };
        }

        public override string ToString() => Name.Last;
    }

    internal sealed class ElementCreateInfo : IElementCreateInfo
    {
        public ElementCreateInfo(XName elementName)
        {
            ElementName = elementName;
        }

        public XName ElementName { get; }
    }

    /// <summary>A name scope and its envoy.</summary>
    public sealed class NameScope
    {
        internal NameScope(Envoy envoy)
        {
            Envoy = envoy;
        }

        public Envoy Envoy { get; }
    }

    /// <summary>A service of an envoy.</summary>
    public abstract class EnvoyService
    {
        public Envoy AssociatedEnvoy { get; internal set; }
    }

    /// <summary>Gives name-scoping information.</summary>
    public interface IProvideNameScopingInfo
    {
        string DocumentLanguageName { get; }

        string TargetScopeDisplayName { get; }
    }

    /// <summary>Name-scoping information of an envoy.</summary>
    public abstract class ProvideNameScopingInfo : EnvoyService, IProvideNameScopingInfo
    {
        public abstract string DocumentLanguageName { get; }

        public abstract string TargetScopeDisplayName { get; }
    }

    /// <summary>Creates an envoy service.</summary>
    public abstract class EnvoyServiceFactory
    {
        protected abstract EnvoyService CreateService();

        /// <summary>The host's call: the service for the envoy.</summary>
        public EnvoyService CreateServiceFor(Envoy envoy)
        {
            var service = CreateService();
            service.AssociatedEnvoy = envoy;
            return service;
        }
    }

    /// <summary>Exports an envoy service factory for a service type.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportEnvoyServiceFactoryAttribute : ExportAttribute
    {
        public ExportEnvoyServiceFactoryAttribute(Type serviceType)
            : base(typeof(EnvoyServiceFactory))
        {
            ServiceType = serviceType;
        }

        public Type ServiceType { get; }
    }

    /// <summary>Binds an envoy service factory to the envoys with the keyword.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class BindsToKeywordAttribute : Attribute
    {
        public BindsToKeywordAttribute(string keyword)
        {
            BindsToKeyword = keyword;
        }

        public string BindsToKeyword { get; }
    }

    /// <summary>Exports the factory method of a definition by its XML element name.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class ExportDefinitionFactoryAttribute : ExportAttribute
    {
        public ExportDefinitionFactoryAttribute(string elementName, string namespaceName)
            : base("DefinitionFactory", typeof(Func<IElementCreateInfo, Element>))
        {
            ElementName = XName.Get(elementName, namespaceName).ToString();
        }

        public string ElementName { get; }
    }

    /// <summary>Creates content envoys when the host creates content.</summary>
    public interface IEnvoyFacadeHelper
    {
        Envoy RootEnvoy { get; }

        Envoy GetAssociatedEnvoy(ISystemModelContent content);

        void AddEnvoyProcessMapping(Envoy envoy, ISystemModelContent content);
    }
}

namespace NationalInstruments.SourceModel.Envoys.PropertySynchronizers
{
    /// <summary>Sets an alias symbol of content.</summary>
    public sealed class AliasNameSetter
    {
        private readonly ISystemModelContent _content;

        public AliasNameSetter(ISystemModelContent content)
        {
            _content = content;
        }

        public DynamicPropertySymbol<string> Symbol { get; set; } = SystemModel.Symbols.AliasName;

        /// <summary>Sets the name without refactoring the references to the old one.</summary>
        public void RenameWithoutRefactor(string name) => _content.SetValue(Symbol, name);
    }
}

namespace NationalInstruments.SystemModel.Envoys
{
    /// <summary>Creates and keeps the envoys of content.</summary>
    public interface IEnvoyManagementService
    {
        void OnCreated(ISystemModelContent content, IEnvoyFacadeHelper envoyFacadeHelper, FileStreamInfo info);

        /// <summary>Gets the symbol whose changes rename the content's envoy.</summary>
        DynamicPropertySymbol<string> AliasNameSynchronizationSymbol { get; }
    }

    /// <summary>Base of envoy management services.</summary>
    public abstract class BaseEnvoyManagementService : IEnvoyManagementService
    {
        public abstract void OnCreated(ISystemModelContent content, IEnvoyFacadeHelper envoyFacadeHelper, FileStreamInfo info);

        public virtual DynamicPropertySymbol<string> AliasNameSynchronizationSymbol => Symbols.AliasName;

        public virtual NameUniqueness NameUniqueness => NameUniqueness.Unique;
    }

    /// <summary>Creates a content reference named by the content's alias.</summary>
    public sealed class ContentReferenceEnvoyManagementService : BaseEnvoyManagementService
    {
        private readonly NameUniqueness _uniqueness;

        public ContentReferenceEnvoyManagementService(NameUniqueness uniqueness, bool isPersistent)
        {
            _uniqueness = uniqueness;
        }

        public override NameUniqueness NameUniqueness => _uniqueness;

        public override void OnCreated(ISystemModelContent content, IEnvoyFacadeHelper envoyFacadeHelper, FileStreamInfo info)
        {
            var parent = content.AncestorContent.Select(envoyFacadeHelper.GetAssociatedEnvoy).FirstOrDefault(e => e != null) ?? envoyFacadeHelper.RootEnvoy;
            var envoy = parent.CreateContentReference(content.Identifier, (BindingKeyword)string.Empty, new QualifiedName(content.AliasName), NameUniqueness, ContentReferenceStyle.Compatibility, Enumerable.Empty<BindingKeyword>());
            envoyFacadeHelper.AddEnvoyProcessMapping(envoy, content);
        }
    }

    /// <summary>Computes the binding keywords of content.</summary>
    public static class EnvoyBindingKeywordService
    {
        /// <summary>The keywords of the content's kind and of its owning target's kind.</summary>
        public static IEnumerable<BindingKeyword> CalculateBindingKeywords(ISystemModelContent content, IProcess owningTarget) =>
            new[] { content, owningTarget }.Where(c => c != null).Select(c => new BindingKeyword(c.Kind.KindName.XName.LocalName, c.Kind.KindName.XName.NamespaceName)).Distinct();

        /// <summary>Gets the device, among the content and its ancestors, that runs code: the nearest chassis or device.</summary>
        public static IProcess FindOwningTargetProcess(this ISystemModelContent content) =>
            content.SelfAndAncestorContent.OfType<IProcess>().FirstOrDefault(c => c.Kind is DeviceKind);
    }
}

namespace NationalInstruments.Linking
{
    /// <summary>Adds name scopes.</summary>
    public static class NameScopingEnvoyExtensions
    {
        /// <summary>Adds a scope under the envoy, bound to the definition the keyword names.</summary>
        public static NameScope AddNewScope(this Envoy parent, BindingKeyword modelDefinitionType, QualifiedName name) =>
            new NameScope(parent.AddScope(modelDefinitionType.Name, name, NameUniqueness.Unique));

        /// <summary>Adds a scope under the parent envoy, bound to the definition the type names.</summary>
        public static NameScope AddNewScope(EnvoyManager manager, Envoy parent, string modelDefinitionType, string bindingKeyword, QualifiedName name, NameUniqueness uniqueness)
        {
            var envoy = parent.AddScope(modelDefinitionType, name, uniqueness);
            if (!string.IsNullOrEmpty(bindingKeyword))
            {
                envoy.ChangeBindingKeywords(new[] { (BindingKeyword)bindingKeyword }, Enumerable.Empty<BindingKeyword>());
            }
            return new NameScope(envoy);
        }
    }
}

namespace NationalInstruments.SystemDesigner.SystemDiagram
{
    /// <summary>Finds envoys of a project.</summary>
    public static class EnvoyManagementUtilities
    {
        /// <summary>Gets the envoy of the project's system diagram.</summary>
        public static Envoy FindSystemDiagramEnvoy(Project project) =>
            project.EnvoyManager.RootEnvoy.Children.FirstOrDefault(e => e.ReferenceDefinition is SystemDiagramDefinition);
    }

    /// <summary>The definition of a system diagram: finds its content by name.</summary>
    public sealed class SystemDiagramDefinition : Definition
    {
        private readonly SystemModelFacade _diagram;

        public SystemDiagramDefinition(SystemModelFacade diagram)
        {
            _diagram = diagram;
        }

        public override XName XmlElementName => XName.Get("SystemDiagram");

        public override Content FindContent(string contentName) => _diagram.Root.Children.FirstOrDefault(c => c.Name == contentName || c.AliasName == contentName);
    }
}
