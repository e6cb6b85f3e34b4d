/*
 * Supplies slot-mode glyphs for cRIO combo chassis modules, and a module gets a custom icon only
 * when its slot program mode is not None. Both icon getters read the mode from
 * SlotProgramModeService, map it to a resource path and turn that path into a resource URI. Modes
 * other than RealTimeCpu and LabVIEWFpga map to an empty path, which gives a null URI.
 */
using System;
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// This class is a System Diagram icon service for cRIO combo chassis modules that have a slot program mode.
    /// It provides the slot mode glyphs shown in the parts view and in the table view.
    /// </summary>
    internal class CrioComboChassisModuleSystemDiagramIconService : SystemDiagramIconService
    {
        /// <summary>
        /// Every glyph path is built from this folder prefix and then resolved against this type by
        /// MakeResourceUri.
        /// </summary>
        private const string IconPathPrefix = "Resources/SlotModeGlyphs/";
        private const string FpgaPartsViewIconPath = IconPathPrefix + "PartsView_FPGA_24x24.xml";
        private const string RealTimePartsViewIconPath = IconPathPrefix + "PartsView_RealTime_24x24.xml";
        private const string FpgaSmallIconPath = IconPathPrefix + "Palette_FPGA_16x16.xml";
        private const string RealTimeSmallIconPath = IconPathPrefix + "Palette_RealTime_16x16.xml";

        public override bool HasCustomIcon(ISystemModelContent content)
        {
            // A module reporting None keeps the default icon; any other mode counts as custom,
            // including modes that have no glyph mapped below.
            return SlotProgramModeService.GetSlotProgramMode(content) != SlotProgramModes.None;
        }

        protected override Uri GetPartsViewIconUri(ISystemModelContent content)
        {
            var mode = SlotProgramModeService.GetSlotProgramMode(content);
            var path = GetPartsViewIconPathForMode(mode);
            return MakeResourceUri(path);
        }

        protected override Uri GetTableViewIconUri(ISystemModelContent content)
        {
            var mode = SlotProgramModeService.GetSlotProgramMode(content);
            var path = GetSmallIconPathForMode(mode);
            return MakeResourceUri(path);
        }

        /// <summary>
        /// Unmapped modes, for example RealTimeScan, give an empty string, which MakeResourceUri
        /// turns into a null URI instead of calling ResourceHelpers.
        /// </summary>
        private string GetPartsViewIconPathForMode(SlotProgramModes mode)
        {
            switch (mode)
            {
                case SlotProgramModes.RealTimeCpu:
                    return RealTimePartsViewIconPath;
                case SlotProgramModes.LabVIEWFpga:
                    return FpgaPartsViewIconPath;
                default:
                    return string.Empty;
            }
        }

        private Uri MakeResourceUri(string path)
        {
            return string.IsNullOrEmpty(path)
                ? null
                : ResourceHelpers.MakeResourceUri(typeof(CrioComboChassisModuleSystemDiagramIconService), path);
        }

        private string GetSmallIconPathForMode(SlotProgramModes mode)
        {
            switch (mode)
            {
                case SlotProgramModes.RealTimeCpu:
                    return RealTimeSmallIconPath;
                case SlotProgramModes.LabVIEWFpga:
                    return FpgaSmallIconPath;
                default:
                    return string.Empty;
            }
        }
    }
}
