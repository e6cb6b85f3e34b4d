using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Flexible Port Management Service that determines which connectors could potentially be managed and considers the Chassis to be the contianer to be searched for such connectors.
    /// </summary>
    internal class CompactRioChassisFlexiblePortManagementService : FlexiblePortManagementService
    {
        /// <summary>
        /// Searches for managed connectors starting from the system controller that
        /// FindSystemControllerProcess finds for the owner. If no controller is found, the search
        /// starts from the owner itself.
        /// </summary>
        protected override IEnumerable<IProcess> GetManagedConnectors(IProcess connectorOwner)
        {
            IProcess systemController = CompactRioUtilities.FindSystemControllerProcess(connectorOwner);
            return base.GetManagedConnectors(systemController ?? connectorOwner);
        }
    }
}
