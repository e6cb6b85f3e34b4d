using NationalInstruments.Core;
using System.ComponentModel.Composition;
using System.Resources;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// The CompactRio assembly resources provider.
    /// </summary>
    /// <remarks>The name of this class is used as the base name for all resource files.</remarks>
    [Export(typeof(IAssemblyResources))]
    [ExportMetadata("AssemblyName", "NationalInstruments.CompactRio")]
    [ExportMetadata("ProvidedResourcesPrefix", "")]
    public class CompactRioResources : IAssemblyResources
    {
        // Not the translations that will be found by the shell, so keyed to English.
        private static readonly ResourceManager _contextHelpResourceManager = new ResourceManager("NationalInstruments.CompactRio.Resources.ContextHelp", typeof(CompactRioResources).Assembly);
        /// <summary>
        /// Implementation of the IAssemblyResources() member which returns the compactrio assembly resource manager.
        /// </summary>
        public ResourceManager GetResources()
        {
            // The same ResourceManager instance is returned on every call. It is created when the
            // type is initialized, and its base name must match the embedded ContextHelp resource,
            // or lookups throw MissingManifestResourceException.
            return _contextHelpResourceManager;
        }
    }
}
