// Stand-in for NI's host framework (composition and feature toggles): the types and members that the
// CompactRIO plug-in calls, written from the plug-in's calls. The host composes the plug-in through MEF.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using System.Reflection;

namespace NationalInstruments.Composition
{
    /// <summary>The host's composition container, as handed to the plug-in's importing constructors.</summary>
    public interface ICompositionHost
    {
        /// <summary>Gets the single shared export of the given contract.</summary>
        T GetSharedExportedValue<T>();

        /// <summary>Gets every export of the given contract with its metadata.</summary>
        IEnumerable<Lazy<T, IDictionary<string, object>>> GetExports<T>();
    }

    /// <summary>The MEF container over the plug-in assemblies and this stand-in.</summary>
    public class CompositionHost : ICompositionHost
    {
        private const string RequiredFeatureToggle = "RequiredFeatureToggle";
        private readonly CompositionContainer _container;

        /// <summary>Creates the container; parts whose required feature toggle is off are left out.</summary>
        public CompositionHost(IEnumerable<Assembly> assemblies)
        {
            var all = new AggregateCatalog(assemblies.Distinct().Select(a => new AssemblyCatalog(a)));
            Catalog = new FilteredCatalog(all, part => !part.Metadata.TryGetValue(RequiredFeatureToggle, out var toggle)
                || FeatureToggles.FeatureToggleSupport.IsEnabled((string)toggle));
            _container = new CompositionContainer(Catalog, CompositionOptions.DisableSilentRejection);
            _container.ComposeExportedValue<ICompositionHost>(this);
        }

        /// <summary>Gets the catalog of the parts that are in.</summary>
        public ComposablePartCatalog Catalog { get; }

        /// <inheritdoc/>
        public T GetSharedExportedValue<T>() => _container.GetExportedValue<T>();

        /// <inheritdoc/>
        public IEnumerable<Lazy<T, IDictionary<string, object>>> GetExports<T>() => _container.GetExports<T, IDictionary<string, object>>();

        /// <summary>Gets every export of the named contract with its metadata.</summary>
        public IEnumerable<Lazy<T, IDictionary<string, object>>> GetExports<T>(string contractName) => _container.GetExports<T, IDictionary<string, object>>(contractName);

        /// <summary>Adds a value the host itself provides.</summary>
        public void AddExportedValue<T>(T value) => _container.ComposeExportedValue(value);

        /// <summary>Gets the part type and metadata of every export of the given contract.</summary>
        public IEnumerable<(Type Type, IDictionary<string, object> Metadata)> GetExportedTypes<T>()
        {
            string contract = AttributedModelServices.GetContractName(typeof(T));
            foreach (var part in Catalog.Parts)
            {
                foreach (var export in part.ExportDefinitions.Where(e => e.ContractName == contract))
                {
                    yield return (System.ComponentModel.Composition.ReflectionModel.ReflectionModelServices.GetPartType(part).Value, export.Metadata);
                }
            }
        }
    }
}

namespace NationalInstruments.FeatureToggles
{
    /// <summary>The host's feature toggle switches.</summary>
    public static class FeatureToggleSupport
    {
        private static readonly HashSet<string> _enabled = new HashSet<string>();

        /// <summary>Whether the toggle is on.</summary>
        public static bool IsEnabled(string name)
        {
            lock (_enabled)
            {
                return _enabled.Contains(name);
            }
        }

        /// <summary>Switches a toggle on or off.</summary>
        public static void SetEnabled(string name, bool enabled)
        {
            lock (_enabled)
            {
                if (enabled)
                {
                    _enabled.Add(name);
                }
                else
                {
                    _enabled.Remove(name);
                }
            }
        }
    }

    /// <summary>Reads one toggle.</summary>
    public sealed class FeatureToggleValueCache
    {
        private readonly string _name;

        internal FeatureToggleValueCache(string name)
        {
            _name = name;
        }

        /// <summary>Whether the toggle is on now.</summary>
        public bool IsEnabled => FeatureToggleSupport.IsEnabled(_name);
    }

    /// <summary>Base of a class that exposes feature toggles.</summary>
    public abstract class FeatureTogglesProvider<T>
    {
        /// <summary>Creates the reader of one toggle.</summary>
        protected static FeatureToggleValueCache CreateFeatureToggleValueCache(string name) => new FeatureToggleValueCache(name);
    }

    /// <summary>Exports a feature toggle provider.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportFeatureTogglesAttribute : ExportAttribute
    {
        public ExportFeatureTogglesAttribute()
            : base(typeof(object))
        {
        }
    }

    /// <summary>Describes a toggle that a provider exposes.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ExposeFeatureToggleAttribute : Attribute
    {
        public ExposeFeatureToggleAttribute(string category, string description, string name, Core.CodeReadiness readiness)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

namespace NationalInstruments.Core
{
    /// <summary>How ready the code behind a feature toggle is.</summary>
    public enum CodeReadiness
    {
        Incomplete,
        Integration,
        Release,
    }
}
