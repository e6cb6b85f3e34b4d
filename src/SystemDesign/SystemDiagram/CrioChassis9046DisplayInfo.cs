using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    [AddMetadataToCatalog(typeof(CrioChassis9046DisplayInfo))]
    [WithPaletteDisplayInfoMetadataAttribute(typeof(CrioChassis9046DisplayInfo), 
        "Chassis9046DisplayName",
        ShortNameResourceKey = "Chassis9046ShortName",
        SmallIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/PartsView_CRio32x32.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/Palette_CRio40x40.xml",
        ParentCategory = typeof(CrioChassisPaletteCategory),
        Weight = 0.460)]
    [WithDiagramIconsMetadata(
        IconViewIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/IconView_CRio160x160.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/PartsView_CRio32x32.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/PartsView_CRio32x32.xml")]
    public class CrioChassis9046DisplayInfo : ICatalogMetadataAddendum<CrioChassis9046CatalogItem>
    {
    }
}
