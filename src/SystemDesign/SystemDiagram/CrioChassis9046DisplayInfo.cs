/*
 * Declares palette and diagram-icon metadata for the 9046 chassis catalog item as attributes on an
 * empty class. ICatalogMetadataAddendum<CrioChassis9046CatalogItem> decides which catalog item
 * receives them.
 */
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// The display name key and ShortNameResourceKey both follow the Chassis9046 pattern. Weight
    /// 0.460 mirrors the model digits 046, like the other chassis entries.
    /// </summary>
    [AddMetadataToCatalog(typeof(CrioChassis9046DisplayInfo))]
    [WithPaletteDisplayInfoMetadataAttribute(typeof(CrioChassis9046DisplayInfo), 
        "Chassis9046DisplayName",
        ShortNameResourceKey = "Chassis9046ShortName",
        SmallIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        PaletteIconPath = CrioPaletteConstants.CrioPaletteIcon,
        ParentCategory = typeof(CrioChassisPaletteCategory),
        Weight = 0.460)]
    [WithDiagramIconsMetadata(
        IconViewIconPath = CrioPaletteConstants.CrioIconViewIcon,
        PartsViewIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        SearchIconPath = CrioPaletteConstants.CrioPartsViewIcon)]
    public class CrioChassis9046DisplayInfo : ICatalogMetadataAddendum<CrioChassis9046CatalogItem>
    {
    }
}
