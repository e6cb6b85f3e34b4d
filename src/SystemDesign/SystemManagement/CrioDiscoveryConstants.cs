using NationalInstruments.SystemApi;
using NationalInstruments.CompactRio.SystemDesign.SystemModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemManagement
{
    /// <summary>
    /// Constants used in the discovery process
    /// </summary>
    internal class CrioDiscoveryConstants
    {
        /// <summary>
        /// Key for property value indication the discovery occurred out of a parent resource
        /// </summary>
        public const string CrioParent = "crioparent";

        /// <summary>
        /// System API provider ID for discovery of cRIO devices
        /// </summary>
        public const string NIRio = "ni-rio";

        /// <summary>
        /// System API provider ID for discovery of cRIO controllers
        /// </summary>
        public const string NISystemConfiguration = "nisyscfg";
    }
}
