/*
 * Registers palette metadata for cRIO chassis through attributes only. It defines a palette
 * category nested under the C Series category and two display-info addenda that attach names,
 * short names, icons and weights to two chassis catalog items. The classes declare nothing except
 * the category's Name. The attributes carry the resource keys, icon paths and parent category that
 * the palette and diagram views read.
 */
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// A base class for the CompactRIO chassis palette catetory.
    /// </summary>
    [ExportPaletteCategory(typeof(CrioChassisPaletteCategory))]
    [WithPaletteDisplayInfoMetadata(
        typeof(CrioChassisPaletteCategory),
        "cRIOChassisPaletteCategoryName",
        PaletteIconPath = CrioPaletteConstants.CrioPaletteCategoryIcon,
        Weight = 0.35,
        ParentCategory = typeof(CSeriesPaletteCategory)
    )]
    public class CrioChassisPaletteCategory : IPaletteCategoryExport
    {
        /// <summary>
        /// The category's XName is the platform unique id from CrioDisplayConstants. The two
        /// chassis entries below differ only in catalog item, resource keys and weight (0.4 versus
        /// 0.41), so the weights give them distinct positions within this category.
        /// </summary>
        public static readonly XName Name = CrioDisplayConstants.CrioPlatformUniqueId;
    }
    //---------------------------------------------------------------------
    /// <summary>
    /// Display information and metadata for the CompactRIO Chassis 9040.
    /// </summary>
    [AddMetadataToCatalog(typeof(CrioChassis9040DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(CrioChassis9040DisplayInfo),
        "Chassis9040DisplayName",
        ShortNameResourceKey = "Chassis9040ShortName",
        SmallIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        PaletteIconPath = CrioPaletteConstants.CrioPaletteIcon,
        ParentCategory = typeof(CrioChassisPaletteCategory),
        Weight = 0.4
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        PartsViewIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        IconViewIconPath = CrioPaletteConstants.CrioIconViewIcon)]
    public class CrioChassis9040DisplayInfo : ICatalogMetadataAddendum<CrioChassis9040CatalogItem> { }

    //---------------------------------------------------------------------
    /// <summary>
    /// Display information and metadata for the CompactRIO Chassis 9041.
    /// </summary>
    [AddMetadataToCatalog(typeof(CrioChassis9041DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(
        typeof(CrioChassis9041DisplayInfo),
        "Chassis9041DisplayName",
        ShortNameResourceKey = "Chassis9041ShortName",
        SmallIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        PaletteIconPath = CrioPaletteConstants.CrioPaletteIcon,
        ParentCategory = typeof(CrioChassisPaletteCategory),
        Weight = 0.41
    )]
    [WithDiagramIconsMetadata(
        SearchIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        PartsViewIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        IconViewIconPath = CrioPaletteConstants.CrioIconViewIcon)]
    public class CrioChassis9041DisplayInfo : ICatalogMetadataAddendum<CrioChassis9041CatalogItem> { }
}
