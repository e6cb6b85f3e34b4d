/*
 * Carries palette and diagram-icon metadata for the 9053 chassis catalog item as attributes on an
 * empty class. The ICatalogMetadataAddendum type argument links the class to
 * CrioChassis9053CatalogItem.
 */
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Weight 0.530 follows the digits 053, which leaves a gap after 9049 at 0.490, since no 9050
    /// to 9052 entries appear here.
    /// </summary>
    [AddMetadataToCatalog(typeof(CrioChassis9053DisplayInfo))]
    [WithPaletteDisplayInfoMetadataAttribute(typeof(CrioChassis9053DisplayInfo), 
        "Chassis9053DisplayName",
        ShortNameResourceKey = "Chassis9053ShortName",
        SmallIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        PaletteIconPath = CrioPaletteConstants.CrioPaletteIcon,
        ParentCategory = typeof(CrioChassisPaletteCategory),
        Weight = 0.530)]
    [WithDiagramIconsMetadata(
        IconViewIconPath = CrioPaletteConstants.CrioIconViewIcon,
        PartsViewIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        SearchIconPath = CrioPaletteConstants.CrioPartsViewIcon)]
    public class CrioChassis9053DisplayInfo : ICatalogMetadataAddendum<CrioChassis9053CatalogItem>
    {
    }
}
