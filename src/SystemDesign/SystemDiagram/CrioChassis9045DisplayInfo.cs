/*
 * Describes how the 9045 chassis catalog item appears in the palette and on the diagram, using
 * only attributes. The class is empty, and its generic interface argument ties the metadata to
 * CrioChassis9045CatalogItem.
 */
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Small, parts-view and search icons all reuse CrioPartsViewIcon. Only the palette and
    /// icon-view entries get their own constants. Weight 0.450 matches the digits 045.
    /// </summary>
    [AddMetadataToCatalog(typeof(CrioChassis9045DisplayInfo))]
    [WithPaletteDisplayInfoMetadataAttribute(typeof(CrioChassis9045DisplayInfo), 
        "Chassis9045DisplayName",
        ShortNameResourceKey = "Chassis9045ShortName",
        SmallIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        PaletteIconPath = CrioPaletteConstants.CrioPaletteIcon,
        ParentCategory = typeof(CrioChassisPaletteCategory),
        Weight = 0.450)]
    [WithDiagramIconsMetadata(
        IconViewIconPath = CrioPaletteConstants.CrioIconViewIcon,
        PartsViewIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        SearchIconPath = CrioPaletteConstants.CrioPartsViewIcon)]
    public class CrioChassis9045DisplayInfo : ICatalogMetadataAddendum<CrioChassis9045CatalogItem>
    {
    }
}
