using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
    /// <summary>
    /// The module processes are directly connected to their parent board nodes.
    /// </summary>
    internal class CrioIoModuleConnectivityService : IConnectivityService
    {
        public IEnumerable<IProcess> GetConnectedNeighbors(IProcess content)
        {
            // Only processes whose parent is this content; the content itself is appended last as
            // its own neighbor.
            var childModules = content.SelfAndDescendantProcesses.Where(p => p.Parent.Equals(content));
            return childModules.Append(content);
        }
    }
}
