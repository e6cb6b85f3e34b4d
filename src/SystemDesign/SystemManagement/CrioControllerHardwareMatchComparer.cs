using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

// Don't move this file and don't change this namespace. The NI SystemDesigner API depends on these being unchanged.
// This is really hacky if they change this API. We could do something different if this breaks.
namespace NationalInstruments.CompactRio.SystemDesign.SystemManagement
{
    /// <summary>
    /// Determines if two CrioController are a match.
    /// </summary>
    public class CrioControllerHardwareMatchComparer : HardwareMatchComparer
    {
        /// <inheritdoc/>
        public override bool MeetsBasicMatchCriteria(ISystemModelContent a, ISystemModelContent b)
        {
            // Controllers match on hardware alias alone, and the base match criteria are not
            // consulted.
            return SymbolValuesAreEqual(a, b, DiscoverySymbols.HardwareAlias);
        }
    }
}
