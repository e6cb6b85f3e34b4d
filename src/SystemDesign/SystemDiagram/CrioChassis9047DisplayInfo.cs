/*
 * Gives the 9047 chassis catalog item its palette name, category, icons and weight, all through
 * attributes. The class itself has no members and acts as the ICatalogMetadataAddendum for
 * CrioChassis9047CatalogItem.
 */
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Weight 0.470 comes from the digits 047. A new chassis added beside it keeps the pattern by
    /// using its last three model digits divided by one thousand.
    /// </summary>
    [AddMetadataToCatalog(typeof(CrioChassis9047DisplayInfo))]
    [WithPaletteDisplayInfoMetadataAttribute(typeof(CrioChassis9047DisplayInfo), 
        "Chassis9047DisplayName",
        ShortNameResourceKey = "Chassis9047ShortName",
        SmallIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        PaletteIconPath = CrioPaletteConstants.CrioPaletteIcon,
        ParentCategory = typeof(CrioChassisPaletteCategory),
        Weight = 0.470)]
    [WithDiagramIconsMetadata(
        IconViewIconPath = CrioPaletteConstants.CrioIconViewIcon,
        PartsViewIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        SearchIconPath = CrioPaletteConstants.CrioPartsViewIcon)]
    public class CrioChassis9047DisplayInfo : ICatalogMetadataAddendum<CrioChassis9047CatalogItem>
    {
    }
}
