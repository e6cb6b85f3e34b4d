/*
 * Declares the palette categories for cRIO C Series and R Series modules, and palette display
 * entries for the PXIe-7820R and PXIe-7821R under the R Series category. All of it is attribute
 * metadata for composition to pick up, and the classes hold no behavior. C Series sits under the
 * cRIO chassis category and R Series under the PXI modules category. The two display entries are
 * tagged with the R Series support feature toggle.
 */
using System.Xml.Linq;
using NationalInstruments.CompactRio.Resources;
using NationalInstruments.DAQmx.SystemDesign.SystemDiagram;
using NationalInstruments.SourceModel.ExportsModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.Restricted.FeatureToggles;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Marks a class so that it becomes a cRIO C Series module palette category.
    /// </summary>
    [ExportPaletteCategory(typeof(CSeriesModulesPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(
        typeof(CSeriesModulesPaletteCategory),
        "CSeriesPlatformDisplayName",
        PaletteIconPath = CrioPaletteConstants.CrioModulesPaletteIcon,
        Weight = 0.1,
        ParentCategory = typeof(CrioChassisPaletteCategory))]
    public class CSeriesModulesPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Unique identifier of the C Series category, taken from the shared display constants so
        /// other code can refer to the same category name.
        /// </summary>
        public static readonly XName Name = CrioDisplayConstants.CSeriesPlatformUniqueId;
    }
    /// <summary>
    /// Marks a class so that it becomes a cRIO r-series module palette category.
    /// </summary>
    [ExportPaletteCategory(typeof(RSeriesModulesPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(
        typeof(RSeriesModulesPaletteCategory),
        "RSeriesPlatformDisplayName",
        PaletteIconPath = CrioPaletteConstants.PxiModulePaletteIcon,
        Weight = 0.1,
        ParentCategory = typeof(PXIModulesPaletteCategory))]
    public class RSeriesModulesPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// Unique identifier of the R Series category. Its display entries bind to it through the
        /// generic argument of DisplayInfoExport.
        /// </summary>
        public static readonly XName Name = CrioDisplayConstants.RSeriesPlatformUniqueId;
    }

    /// <summary>
    /// Palette item category for Pxie 7820R.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie7820RDisplayInfo), typeof(Pxie7820RCatalogItem),
        DisplayNameResourceKey = "PXIe7820R_DisplayName",
        PaletteIconPath = CrioPaletteConstants.CrioModulesPaletteIcon,
        Weight = 0.1,
        IconViewIconPath = CrioPaletteConstants.CrioModulesPaletteIcon,
        PartsViewIconPath = CrioPaletteConstants.CrioModulesPartsViewIcon)]
    [System.ComponentModel.Composition.PartMetadata("RequiredFeatureToggle", CompactRioFeatureToggles.SystemDesignerRSeriesSupport)]
    public class Pxie7820RDisplayInfo : DisplayInfoExport<RSeriesModulesPaletteCategory> { }

    /// <summary>
    /// Palette item category for Pxie 7821R.
    /// </summary>
    [ExportDisplayInfo(typeof(Pxie7821RDisplayInfo), typeof(Pxie7821RCatalogItem),
        DisplayNameResourceKey = "PXIe7821R_DisplayName",
        PaletteIconPath = CrioPaletteConstants.CrioModulesPaletteIcon,
        Weight = 0.1,
        IconViewIconPath = CrioPaletteConstants.CrioModulesPaletteIcon,
        PartsViewIconPath = CrioPaletteConstants.CrioModulesPartsViewIcon)]
    [System.ComponentModel.Composition.PartMetadata("RequiredFeatureToggle", CompactRioFeatureToggles.SystemDesignerRSeriesSupport)]
    public class Pxie7821RDisplayInfo : DisplayInfoExport<RSeriesModulesPaletteCategory> { }

}
