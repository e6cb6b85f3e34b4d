/*
 * Declares, through attributes only, how the 9049 chassis catalog item is named, grouped and
 * iconed in the palette and diagram. The member-less class is the metadata addendum for
 * CrioChassis9049CatalogItem.
 */
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Weight 0.490 mirrors the model digits 049. The resource keys Chassis9049DisplayName and
    /// Chassis9049ShortName follow the shared naming pattern.
    /// </summary>
    [AddMetadataToCatalog(typeof(CrioChassis9049DisplayInfo))]
    [WithPaletteDisplayInfoMetadataAttribute(typeof(CrioChassis9049DisplayInfo), 
        "Chassis9049DisplayName",
        ShortNameResourceKey = "Chassis9049ShortName",
        SmallIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        PaletteIconPath = CrioPaletteConstants.CrioPaletteIcon,
        ParentCategory = typeof(CrioChassisPaletteCategory),
        Weight = 0.490)]
    [WithDiagramIconsMetadata(
        IconViewIconPath = CrioPaletteConstants.CrioIconViewIcon,
        PartsViewIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        SearchIconPath = CrioPaletteConstants.CrioPartsViewIcon)]
    public class CrioChassis9049DisplayInfo : ICatalogMetadataAddendum<CrioChassis9049CatalogItem>
    {
    }
}
