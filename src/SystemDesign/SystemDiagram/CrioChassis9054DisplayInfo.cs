using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    [AddMetadataToCatalog(typeof(CrioChassis9054DisplayInfo))]
    [WithPaletteDisplayInfoMetadataAttribute(typeof(CrioChassis9054DisplayInfo), 
        "Chassis9054DisplayName",
        ShortNameResourceKey = "Chassis9054ShortName",
        SmallIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/PartsView_CRio32x32.xml",
        PaletteIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/Palette_CRio40x40.xml",
        ParentCategory = typeof(CrioChassisPaletteCategory),
        Weight = 0.540)]
    [WithDiagramIconsMetadata(
        IconViewIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/IconView_CRio160x160.xml",
        PartsViewIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/PartsView_CRio32x32.xml",
        SearchIconPath = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/SystemDiagram/Images/PartsView_CRio32x32.xml")]
    public class CrioChassis9054DisplayInfo : ICatalogMetadataAddendum<CrioChassis9054CatalogItem>
    {
    }
}
