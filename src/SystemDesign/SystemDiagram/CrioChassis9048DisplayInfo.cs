/*
 * Adds catalog metadata for the 9048 chassis item: palette display text keys, parent category,
 * weight and diagram icons. The empty class only hosts these attributes for
 * CrioChassis9048CatalogItem.
 */
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Weight 0.480 encodes the digits 048. It places 9048 after 9047 at 0.470 and before 9049 at
    /// 0.490 within CrioChassisPaletteCategory.
    /// </summary>
    [AddMetadataToCatalog(typeof(CrioChassis9048DisplayInfo))]
    [WithPaletteDisplayInfoMetadataAttribute(typeof(CrioChassis9048DisplayInfo), 
        "Chassis9048DisplayName",
        ShortNameResourceKey = "Chassis9048ShortName",
        SmallIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        PaletteIconPath = CrioPaletteConstants.CrioPaletteIcon,
        ParentCategory = typeof(CrioChassisPaletteCategory),
        Weight = 0.480)]
    [WithDiagramIconsMetadata(
        IconViewIconPath = CrioPaletteConstants.CrioIconViewIcon,
        PartsViewIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        SearchIconPath = CrioPaletteConstants.CrioPartsViewIcon)]
    public class CrioChassis9048DisplayInfo : ICatalogMetadataAddendum<CrioChassis9048CatalogItem>
    {
    }
}
