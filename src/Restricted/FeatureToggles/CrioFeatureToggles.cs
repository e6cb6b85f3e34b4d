/*
 * Defines one feature toggle that makes R Series devices available in System Designer, filed under
 * the CompactRIO category at integration readiness, and exposes its state through a cached value.
 */
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.Restricted.FeatureToggles
{
    /// <summary>
    /// Contains the C-Series feature toggle definitions.
    /// </summary>
    [ExportFeatureToggles]
    [ExposeFeatureToggle(CompactRioCategory, 
                        SystemDesignerRSeriesSupportDescription, 
                        SystemDesignerRSeriesSupport, 
                        Core.CodeReadiness.Integration)]
    public class CompactRioFeatureToggles : FeatureTogglesProvider<CompactRioFeatureToggles>
    {
        private const string FeaturePrefix = "CompactRio.FeatureToggle.";
        private const string CompactRioCategory = "CompactRIO";
        /// <summary>
        /// The cache can be built here from a constant declared below, because const values are
        /// fixed at compile time and do not depend on field order.
        /// </summary>
        private static readonly FeatureToggleValueCache _systemDesignerRSeriesSupport = CreateFeatureToggleValueCache(SystemDesignerRSeriesSupport);

        /// <summary>
        /// Resolves to "CompactRio.FeatureToggle.SystemDesignerRSeriesSupport".
        /// </summary>
        public const string SystemDesignerRSeriesSupport = FeaturePrefix + "SystemDesignerRSeriesSupport";

        private const string SystemDesignerRSeriesSupportDescription = "R Series devices available in SD";

        public static bool IsSystemDesignerRSeriesSupportEnabled => _systemDesignerRSeriesSupport.IsEnabled;
    }
}
