/*
 * Registers attribute-only display metadata, covering palette entry and diagram icons, for the
 * 9055 chassis catalog item. The empty class works as the ICatalogMetadataAddendum of
 * CrioChassis9055CatalogItem.
 */
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Weight 0.550 mirrors the digits 055. Its icon paths are the same three CrioPaletteConstants
    /// values every chassis entry here uses.
    /// </summary>
    [AddMetadataToCatalog(typeof(CrioChassis9055DisplayInfo))]
    [WithPaletteDisplayInfoMetadataAttribute(typeof(CrioChassis9055DisplayInfo), 
        "Chassis9055DisplayName",
        ShortNameResourceKey = "Chassis9055ShortName",
        SmallIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        PaletteIconPath = CrioPaletteConstants.CrioPaletteIcon,
        ParentCategory = typeof(CrioChassisPaletteCategory),
        Weight = 0.550)]
    [WithDiagramIconsMetadata(
        IconViewIconPath = CrioPaletteConstants.CrioIconViewIcon,
        PartsViewIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        SearchIconPath = CrioPaletteConstants.CrioPartsViewIcon)]
    public class CrioChassis9055DisplayInfo : ICatalogMetadataAddendum<CrioChassis9055CatalogItem>
    {
    }
}
