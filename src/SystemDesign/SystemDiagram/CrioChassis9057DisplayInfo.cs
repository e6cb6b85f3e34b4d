using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    [AddMetadataToCatalog(typeof(CrioChassis9057DisplayInfo))]
    [WithPaletteDisplayInfoMetadataAttribute(typeof(CrioChassis9057DisplayInfo), 
        "Chassis9057DisplayName",
        ShortNameResourceKey = "Chassis9057ShortName",
        SmallIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/PartsView_CRio32x32.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/Palette_CRio40x40.xml",
        ParentCategory = typeof(CrioChassisPaletteCategory),
        Weight = 0.570)]
    [WithDiagramIconsMetadata(
        IconViewIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/IconView_CRio160x160.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/PartsView_CRio32x32.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/PartsView_CRio32x32.xml")]
    public class CrioChassis9057DisplayInfo : ICatalogMetadataAddendum<CrioChassis9057CatalogItem>
    {
    }
}
