/*
 * Supplies the 9043 chassis catalog item with palette entry and diagram icon metadata through
 * attributes. The empty class carries them, and its ICatalogMetadataAddendum type argument names
 * CrioChassis9043CatalogItem as the target.
 */
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Weight 0.430 is derived from the model digits 043, so 9043 lands between 9042 at 0.420 and
    /// 9045 at 0.450 under CrioChassisPaletteCategory.
    /// </summary>
    [AddMetadataToCatalog(typeof(CrioChassis9043DisplayInfo))]
    [WithPaletteDisplayInfoMetadataAttribute(typeof(CrioChassis9043DisplayInfo), 
        "Chassis9043DisplayName",
        ShortNameResourceKey = "Chassis9043ShortName",
        SmallIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        PaletteIconPath = CrioPaletteConstants.CrioPaletteIcon,
        ParentCategory = typeof(CrioChassisPaletteCategory),
        Weight = 0.430)]
    [WithDiagramIconsMetadata(
        IconViewIconPath = CrioPaletteConstants.CrioIconViewIcon,
        PartsViewIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        SearchIconPath = CrioPaletteConstants.CrioPartsViewIcon)]
    public class CrioChassis9043DisplayInfo : ICatalogMetadataAddendum<CrioChassis9043CatalogItem>
    {
    }
}
