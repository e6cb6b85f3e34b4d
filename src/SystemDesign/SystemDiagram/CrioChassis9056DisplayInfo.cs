using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    [AddMetadataToCatalog(typeof(CrioChassis9056DisplayInfo))]
    [WithPaletteDisplayInfoMetadataAttribute(typeof(CrioChassis9056DisplayInfo), 
        "Chassis9056DisplayName",
        ShortNameResourceKey = "Chassis9056ShortName",
        SmallIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/PartsView_CRio32x32.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/Palette_CRio40x40.xml",
        ParentCategory = typeof(CrioChassisPaletteCategory),
        Weight = 0.560)]
    [WithDiagramIconsMetadata(
        IconViewIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/IconView_CRio160x160.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/PartsView_CRio32x32.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/PartsView_CRio32x32.xml")]
    public class CrioChassis9056DisplayInfo : ICatalogMetadataAddendum<CrioChassis9056CatalogItem>
    {
    }
}
