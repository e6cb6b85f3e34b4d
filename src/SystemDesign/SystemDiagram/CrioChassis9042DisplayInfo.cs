/*
 * Attaches palette and diagram-icon metadata to the 9042 chassis catalog item using attributes
 * alone. The class body is empty. Implementing ICatalogMetadataAddendum binds the attributes to
 * CrioChassis9042CatalogItem.
 */
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Weight 0.420 repeats the model digits 042, a scheme each chassis display info here follows
    /// (9043 gives 0.430). Both resource keys carry the same Chassis9042 prefix.
    /// </summary>
    [AddMetadataToCatalog(typeof(CrioChassis9042DisplayInfo))]
    [WithPaletteDisplayInfoMetadataAttribute(typeof(CrioChassis9042DisplayInfo), 
        "Chassis9042DisplayName",
        ShortNameResourceKey = "Chassis9042ShortName",
        SmallIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        PaletteIconPath = CrioPaletteConstants.CrioPaletteIcon,
        ParentCategory = typeof(CrioChassisPaletteCategory),
        Weight = 0.420)]
    [WithDiagramIconsMetadata(
        IconViewIconPath = CrioPaletteConstants.CrioIconViewIcon,
        PartsViewIconPath = CrioPaletteConstants.CrioPartsViewIcon,
        SearchIconPath = CrioPaletteConstants.CrioPartsViewIcon)]
    public class CrioChassis9042DisplayInfo : ICatalogMetadataAddendum<CrioChassis9042CatalogItem>
    {
    }
}
