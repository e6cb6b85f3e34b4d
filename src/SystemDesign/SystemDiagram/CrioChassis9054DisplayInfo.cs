/*
 * Provides the 9054 chassis catalog item with palette display text keys, category, weight and icon
 * paths via attributes. The class body stays empty; its generic base names
 * CrioChassis9054CatalogItem.
 */
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Weight 0.540 is the model digits 054 scaled down, in step with 9053 at 0.530 and 9055 at
    /// 0.550.
    /// </summary>
    [AddMetadataToCatalog(typeof(CrioChassis9054DisplayInfo))]
    [WithPaletteDisplayInfoMetadataAttribute(typeof(CrioChassis9054DisplayInfo), 
        "Chassis9054DisplayName",
        ShortNameResourceKey = "Chassis9054ShortName",
        SmallIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        PaletteIconPath = CrioPaletteConstants.CrioPaletteIcon,
        ParentCategory = typeof(CrioChassisPaletteCategory),
        Weight = 0.540)]
    [WithDiagramIconsMetadata(
        IconViewIconPath = CrioPaletteConstants.CrioIconViewIcon,
        PartsViewIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        SearchIconPath = CrioPaletteConstants.CrioPartsViewIcon)]
    public class CrioChassis9054DisplayInfo : ICatalogMetadataAddendum<CrioChassis9054CatalogItem>
    {
    }
}
