/*
 * Describes the 9056 chassis catalog item for the palette and the system diagram using attributes
 * only. No members are declared, and the interface's type argument targets
 * CrioChassis9056CatalogItem.
 */
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Weight 0.560 is taken from the model digits 056. The short-name and display-name keys share
    /// the Chassis9056 prefix.
    /// </summary>
    [AddMetadataToCatalog(typeof(CrioChassis9056DisplayInfo))]
    [WithPaletteDisplayInfoMetadataAttribute(typeof(CrioChassis9056DisplayInfo), 
        "Chassis9056DisplayName",
        ShortNameResourceKey = "Chassis9056ShortName",
        SmallIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        PaletteIconPath = CrioPaletteConstants.CrioPaletteIcon,
        ParentCategory = typeof(CrioChassisPaletteCategory),
        Weight = 0.560)]
    [WithDiagramIconsMetadata(
        IconViewIconPath = CrioPaletteConstants.CrioIconViewIcon,
        PartsViewIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        SearchIconPath = CrioPaletteConstants.CrioPartsViewIcon)]
    public class CrioChassis9056DisplayInfo : ICatalogMetadataAddendum<CrioChassis9056CatalogItem>
    {
    }
}
