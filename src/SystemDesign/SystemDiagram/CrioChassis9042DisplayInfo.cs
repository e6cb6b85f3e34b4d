using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    [AddMetadataToCatalog(typeof(CrioChassis9042DisplayInfo))]
    [WithPaletteDisplayInfoMetadataAttribute(typeof(CrioChassis9042DisplayInfo), 
        "Chassis9042DisplayName",
        ShortNameResourceKey = "Chassis9042ShortName",
        SmallIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/PartsView_CRio32x32.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/Palette_CRio40x40.xml",
        ParentCategory = typeof(CrioChassisPaletteCategory),
        Weight = 0.420)]
    [WithDiagramIconsMetadata(
        IconViewIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/IconView_CRio160x160.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/PartsView_CRio32x32.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/PartsView_CRio32x32.xml")]
    public class CrioChassis9042DisplayInfo : ICatalogMetadataAddendum<CrioChassis9042CatalogItem>
    {
    }
}
