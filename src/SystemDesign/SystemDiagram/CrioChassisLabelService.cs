/*
 * Builds chassis labels and label choices for the system diagram around the hostname held by the
 * chassis's system controller. GetLabelOptionsCore offers two raw option values, and
 * GetLabelStringCore expands those same values. Each finds the controller by searching the chassis
 * and its descendants. Other raw values fall through to the base label service. The controller is
 * also reported as content affecting labels.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.CompactRio.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    internal class CrioChassisLabelService : HardwareLabelService
    {
        /// <summary>
        /// The raw strings in these cases must match those built in GetLabelOptionsCore exactly, or
        /// a chosen option would fall to the base implementation.
        /// </summary>
        protected override string GetLabelStringCore(string currentLabelValue, ISystemModelContent content)
        {
            switch (currentLabelValue)
            {
                case "$hardwareName, $modelName":
                    return GetCrioHostnameAndModelNameLabelString(content);

                case "$hardwareName":
                    return GetCrioHostnameLabelString(content);

                default:
                    return base.GetLabelStringCore(currentLabelValue, content);
            }
        }

        protected override IEnumerable<LabelOption> GetLabelOptionsCore(ISystemModelContent content, IEnumerable<LabelOption> currentOptions)
        {
            var hostnameModelNameLabelOption = new LabelOption("$hardwareName, $modelName", 
                string.Format(CultureInfo.CurrentCulture, 
                LocalizedStrings.SystemDiagramCommands_HostnameModelSubLabelPickerFormat, 
                LocalizedStrings.SystemDiagramCommands_Hostname, 
                LocalizedStrings.SystemDiagramCommands_Model));

            var hostnameLabelOption = new LabelOption("$hardwareName", 
                LocalizedStrings.SystemDiagramCommands_Hostname);

            // Drops any incoming options with either raw value to avoid duplicates, then prepends
            // twice. The last Prepend ends up first, so the order becomes hostname-and-model,
            // hostname, then the remaining options.
            return currentOptions.Where(option => option.RawValue != "$hardwareName, $modelName" && option.RawValue != "$hardwareName")
                .Prepend(hostnameLabelOption)
                .Prepend(hostnameModelNameLabelOption);
        }

        protected override IEnumerable<ISystemModelContent> GetDescendantContentsAffectingLabelsCore(ISystemModelContent content)
        {
            // Also respond to Change events on System Controller content.
            return GetSystemControllerContent(content)?.ToEnumerable() ?? Enumerable.Empty<ISystemModelContent>();
        }

        private static ISystemModelContent GetSystemControllerContent(ISystemModelContent chassis)
        {
            // The chassis itself is tested before its descendants. Only the first match counts,
            // and null means none exists.
            return chassis.SelfAndDescendantContent.FirstOrDefault(DiscoveryUtilities.IsSystemController);
        }

        private string GetCrioHostnameLabelString(ISystemModelContent content)
        {
            var systemControllerContent = GetSystemControllerContent(content);

            if (systemControllerContent == null)
            {
                // With no controller there is no hostname. The combined label then falls back to
                // the model name alone.
                return string.Empty;
            }

            return systemControllerContent.GetDiscoveryContentHardwareAlias();
        }

        private string GetCrioHostnameAndModelNameLabelString(ISystemModelContent content)
        {
            string modelName = content.GetModelName();
            string hostname = GetCrioHostnameLabelString(content);

            string hostnameModelString = string.Format(
                CultureInfo.CurrentCulture,
                LocalizedStrings.SystemDiagramCommands_LabelSubLabelFormat,
                hostname,
                modelName);

            // The formatted string is always built, but it is used only when a hostname exists.
            // Hostname "cRIO1" gives the localized hostname-then-model form, while an empty
            // hostname yields just the model name.
            return string.IsNullOrEmpty(hostname) ? modelName : hostnameModelString;
        }
    }
}
