/*
 * Adds palette and diagram-icon metadata to the 9057 chassis catalog item through attributes on an
 * otherwise empty class. ICatalogMetadataAddendum<CrioChassis9057CatalogItem> selects the
 * receiving item.
 */
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Weight 0.570 encodes the digits 057 and sits between 9056 at 0.560 and 9058 at 0.580 in
    /// CrioChassisPaletteCategory.
    /// </summary>
    [AddMetadataToCatalog(typeof(CrioChassis9057DisplayInfo))]
    [WithPaletteDisplayInfoMetadataAttribute(typeof(CrioChassis9057DisplayInfo), 
        "Chassis9057DisplayName",
        ShortNameResourceKey = "Chassis9057ShortName",
        SmallIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        PaletteIconPath = CrioPaletteConstants.CrioPaletteIcon,
        ParentCategory = typeof(CrioChassisPaletteCategory),
        Weight = 0.570)]
    [WithDiagramIconsMetadata(
        IconViewIconPath = CrioPaletteConstants.CrioIconViewIcon,
        PartsViewIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        SearchIconPath = CrioPaletteConstants.CrioPartsViewIcon)]
    public class CrioChassis9057DisplayInfo : ICatalogMetadataAddendum<CrioChassis9057CatalogItem>
    {
    }
}
