namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Constants for the system diagram palette.
    /// </summary>
    internal class CrioPaletteConstants
    {
        /// <summary>
        /// ID for the group of SD_RESOURCE_RSERIES_IO palette entries.  Typically the target chassis device to which the component is being added to.
        /// </summary>
        public const string RSeriesIOPaletteItemID = "SD_RESOURCE_RSERIES_IO";

        /// <summary>
        /// The CompactRIO FPGA target binding key word.
        /// </summary>
        public const string CompactRioFpgaTargetBindingKeyword = "CompactRioFpga";

        /// <summary>
        /// The ID of the category for discovered devices reported by cRIO Controller.
        /// </summary>
        public const string DiscoveryCategoryId = "GSD_ROOT";

        /// <summary>
        /// Shared by the pack URIs below. FpgaPaletteIcon uses this path on its own, without the
        /// assembly pack prefix, giving "/SystemDiagram/Images/Palette_FPGA_40x40.xml".
        /// </summary>
        private const string CrioIconPrefixPath = "/SystemDiagram/Images";

        private const string CrioIconPrefix = "pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component" + CrioIconPrefixPath;

        /// <summary>
        /// Icon Uri used for the CRIO Modules palette category.
        /// </summary>
        public const string CrioModulesPaletteIcon = CrioIconPrefix + "/Palette_CSeriesModules40x40" + ".xml";

        /// <summary>
        /// Icon Uri used for the CRIO Modules parts view.
        /// </summary>
        public const string CrioModulesPartsViewIcon = CrioIconPrefix + "/PartsView_CSeriesModules24x24" + ".xml";

        /// <summary>
        /// Icon Uri used for the CRIO Chassis palette items.
        /// </summary>
        public const string CrioPaletteIcon = CrioIconPrefix + "/Palette_CRio40x40" + ".xml";

        /// <summary>
        /// Icon Uri used for the CRIO palette category.
        /// </summary>
        public const string CrioPaletteCategoryIcon = "pack://application:,,,/NationalInstruments.SystemDesigner;component/SystemDiagram/Design/Images/Palette/CompactRIOChassisPaletteCategory_40x40" + ".xml";

        /// <summary>
        /// Icon Uri used for the CRIO chassis root (icon view).
        /// </summary>
        public const string CrioIconViewIcon = CrioIconPrefix + "/IconView_CRio160x160" + ".xml";

        /// <summary>
        /// Icon Uri used for the CRIO chassis root (parts view).
        /// </summary>
        public const string CrioPartsViewIcon = CrioIconPrefix + "/PartsView_CRio32x32" + ".xml";

        /// <summary>
        /// Icon Uri used for the PXI module palette category.
        /// </summary>
        public const string PxiModulePaletteIcon = "pack://application:,,,/NationalInstruments.Pxi.Design;component/SystemModel/Images/Palette_PXIModule40x40" + ".xml";

        /// <summary>
        /// Icon Uri used on palette for FPGA IO module (not PCI/PXI/USB)
        /// </summary>
        public const string FpgaPaletteIcon = CrioIconPrefixPath + "/Palette_FPGA_40x40" + ".xml";
    }
}
