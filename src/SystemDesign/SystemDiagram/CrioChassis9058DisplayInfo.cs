/*
 * Gives the 9058 chassis catalog item its palette text keys, parent category, weight and diagram
 * icons by attributes alone. The class has no body content and serves as the addendum for
 * CrioChassis9058CatalogItem.
 */
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Weight 0.580 follows the model digits 058, the highest weight among the chassis entries
    /// shown.
    /// </summary>
    [AddMetadataToCatalog(typeof(CrioChassis9058DisplayInfo))]
    [WithPaletteDisplayInfoMetadataAttribute(typeof(CrioChassis9058DisplayInfo), 
        "Chassis9058DisplayName",
        ShortNameResourceKey = "Chassis9058ShortName",
        SmallIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        PaletteIconPath = CrioPaletteConstants.CrioPaletteIcon,
        ParentCategory = typeof(CrioChassisPaletteCategory),
        Weight = 0.580)]
    [WithDiagramIconsMetadata(
        IconViewIconPath = CrioPaletteConstants.CrioIconViewIcon,
        PartsViewIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        SearchIconPath = CrioPaletteConstants.CrioPartsViewIcon)]
    public class CrioChassis9058DisplayInfo : ICatalogMetadataAddendum<CrioChassis9058CatalogItem>
    {
    }
}
