/*
 * Decides whether two chassis-and-controller combos count as the same hardware. A basic match
 * needs the base criteria and a controller match. The controller match takes the first
 * controller-kind item in each tree, compares the two with CompareContents, and accepts any result
 * other than None. The base descendant comparisons get one extra entry that pairs the first FPGA
 * items and scores All when their hardware alias values are equal. String symbols compare without
 * case under the current culture. No basic matching symbols are added, while the supplementary set
 * adds hardware alias and slot program modes to the base symbols.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

// Don't move this file and don't change this namespace. The NI SystemDesigner API depends on these being unchanged.
// This is really hacky if they change this API. We could do something different if this breaks.
namespace NationalInstruments.CompactRio.SystemDesign.SystemManagement
{
    /// <summary>
    /// Determines if two CrioChassis and CrioController combos are a match.
    /// </summary>
    public class CrioChassisAndControllerHardwareMatchComparer : HardwareMatchComparer
    {
        /// <inheritdoc/>
        public override bool MeetsBasicMatchCriteria(ISystemModelContent a, ISystemModelContent b)
        {
            // The && short-circuits, so controllers are compared only after the base criteria
            // pass.
            return base.MeetsBasicMatchCriteria(a, b) && ControllersMatch(a, b);
        }

        /// <inheritdoc/>
        protected override IEnumerable<HardwareCompareResult<ISystemModelContent>> GenerateDescendantCompareResults(ISystemModelContent a, ISystemModelContent b)
        {
            // Exactly one FPGA result is appended, even when a side has no FPGA content; that
            // side's item is then null from FirstOrDefault.
            return base.GenerateDescendantCompareResults(a, b).Append(GenerateFpgaDeviceCompareResult(a, b));
        }

        /// <inheritdoc/>
        protected override System.StringComparison StringSymbolComparison
        {
            // Alias values that differ only in letter case compare as equal.
            get { return System.StringComparison.CurrentCultureIgnoreCase; }
        }

        /// <inheritdoc/>
        protected override void AddBasicMatchingSymbols(ISystemModelContent content, ISet<DynamicPropertySymbol> symbolSet)
        {
        }

        /// <inheritdoc/>
        protected override void AddSupplementaryMatchingSymbols(ISystemModelContent content, ISet<DynamicPropertySymbol> symbolSet)
        {
            // Calling base first keeps its supplementary symbols before the cRIO-specific ones are
            // added.
            base.AddSupplementaryMatchingSymbols(content, symbolSet);
            symbolSet.Add(DiscoverySymbols.HardwareAlias);
            symbolSet.Add(CrioSymbols.SlotProgramModes);
        }

        private bool ControllersMatch(ISystemModelContent a, ISystemModelContent b)
        {
            // Only the first controller in each tree, self included, is compared; any further
            // controllers are ignored.
            var aController = a.SelfAndDescendantContent.OfKind<CrioSystemControllerKind>().FirstOrDefault();
            var bController = b.SelfAndDescendantContent.OfKind<CrioSystemControllerKind>().FirstOrDefault();
            return CompareContents(aController, bController).MatchType != HardwareMatchType.None;
        }

        private HardwareCompareResult<ISystemModelContent> GenerateFpgaDeviceCompareResult(ISystemModelContent a, ISystemModelContent b)
        {
            var aFpga = a.SelfAndDescendantContent.OfKind<CrioFpgaKind>().FirstOrDefault();
            var bFpga = b.SelfAndDescendantContent.OfKind<CrioFpgaKind>().FirstOrDefault();
            // The FPGA result is all-or-nothing: equal aliases give All, and anything else gives
            // None, never a partial match.
            var matchType = SymbolValuesAreEqual(aFpga, bFpga, DiscoverySymbols.HardwareAlias)
                ? HardwareMatchType.All
                : HardwareMatchType.None;
            return new HardwareCompareResult<ISystemModelContent>(aFpga, bFpga, matchType);
        }
    }
}
