using System.Collections.Generic;
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

// Don't move this file and don't change this namespace. The NI SystemDesigner API depends on these being unchanged.
// This is really hacky if they change this API. We could do something different if this breaks.
namespace NationalInstruments.CompactRio.SystemDesign.SystemManagement
{
    /// <summary>
    /// Determines if two CrioChassis are a match.
    /// </summary>
    public class CrioChassisHardwareMatchComparer : HardwareMatchComparer
    {
        /// <inheritdoc/>
        protected override System.StringComparison StringSymbolComparison
        {
            // String symbol values are compared ignoring case under the current culture.
            get { return System.StringComparison.CurrentCultureIgnoreCase; }
        }

        /// <inheritdoc/>
        protected override void AddSupplementaryMatchingSymbols(ISystemModelContent content, ISet<DynamicPropertySymbol> symbolSet)
        {
            base.AddSupplementaryMatchingSymbols(content, symbolSet);
            // Slot program modes are added to the base symbols, so two chassis whose slots are set
            // to different modes are compared on that too.
            symbolSet.Add(CrioSymbols.SlotProgramModes);
        }
    }
}
