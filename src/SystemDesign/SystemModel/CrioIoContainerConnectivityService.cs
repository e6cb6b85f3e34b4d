/*
 * Reports a process's connected neighbors as exactly its Subprocesses collection, linking a
 * container only to its children.
 */
using NationalInstruments.SourceModel;
using System.Collections.Generic;

namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
    internal class CrioIoContainerConnectivityService : IConnectivityService
    {
        public IEnumerable<IProcess> GetConnectedNeighbors(IProcess content)
        {
            return content.Subprocesses;
        }
    }
}
