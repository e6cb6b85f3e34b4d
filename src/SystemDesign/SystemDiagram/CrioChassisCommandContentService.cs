/*
 * Builds the configuration pane for a cRIO chassis: a status button, a device-details group, an
 * advanced group holding the remove-hardware command, and one program-mode row per chassis slot.
 * Before any of that, it starts a background refresh of chosen discovery properties on the system
 * controller without awaiting it. The pane is therefore laid out at once, and the refreshed values
 * arrive later. Each nested using block opens a group on the context, so commands added inside a
 * block belong to that group.
 */
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Design;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CompactRio.Resources;
using NationalInstruments.Core;
using NationalInstruments.SystemApi;
using NationalInstruments.Controls.Shell;
using System;
using System.Globalization;
using NationalInstruments.Shell.Actions;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// The default command content service for any cRIO chassis.
    /// </summary>
    internal class CrioChassisCommandContentService : CommandContentService
    {
        /// <summary>
        /// Core implementation of the CreateConfigurationPaneCommandContentCore() member to add
        /// the command content to the given context.
        /// </summary>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // The refresh task goes to IgnoreAwait instead of being awaited, so building the pane
            // does not wait for the discovery properties to come back.
            AsyncHelpers.IgnoreAwait(RefreshDataIfNeededAsync(content, ShellCommands.GetEditSite(context)));
            // Everything added inside this using block belongs to the configuration pane content
            // opened here, including the slot program-mode group added at the end.
            using (context.AddConfigurationPaneContent())
            {
                context.AddStatusButtonContent(content, MonitorDataTypes.ChassisAndController);

                using (context.AddGroup(DeviceDetailsCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
                {
                    // Display Firmware Version only if present
                    if (content.SelfAndDescendantContent
                        .FirstOrDefault(DiscoveryUtilities.IsSystemController)
                        .CheckValue(DiscoverySymbols.FirmwareVersion, x => !String.IsNullOrEmpty(x)))
                    {
                        // Reached only when the first system controller found in this content or
                        // its descendants has a firmware version that is neither null nor empty.
                        context.Add(DeviceDetailsCommands.ControllerFirmwareVersion, StaticTextFactory.ForConfigurationPane);
                    }
                }

                // Advanced
                using (context.AddGroup(AdvancedCommands.Group, WrapPanelLayoutFactory.ForConfigurationPaneCollapsed))
                {
                    context.Add(AdvancedCommands.RemoveHardware);
                }

                // Called inside the configuration pane scope so the slot program-mode group
                // becomes part of the same pane content.
                AddSlotProgramModeGroupAndContents(context, content);
            }
        }

        /// <summary>
        /// Opens one group and adds a two-column row for each chassis slot found in the content or
        /// its descendants. Each row holds a static label with the localized slot name and a combo
        /// box for that slot's program mode. With no slots, the group is still opened but stays
        /// empty.
        /// </summary>
        private void AddSlotProgramModeGroupAndContents(ICommandPresentationContext context, ISystemModelContent content)
        {
            using (context.AddGroup(CrioChassisCommands.SlotProgramModeGroup, CategoryLayoutFactory.ForConfigurationPane))
            {
                foreach (ISystemModelContent slotContent in content.SelfAndDescendantContent.OfKind<ChassisSlotKind>())
                {
                    using (context.AddGroup(ConfigurationPaneCommands.CreateGenericGroupCommand(), CrioChassisCommands.SlotProgramModeLayoutFactory))
                    {
                        ICommandEx label = CrioChassisCommands.CreateSlotLabelCommand(FormatLocalizedSlotName(slotContent));
                        context.Add(label, StaticTextFactory.ForConfigurationPane);

                        // CreateLabel is false because the static slot-name label added just above
                        // already names this row.
                        context.Add(CrioSlotProgramModeCommands.CreateChassisSlotProgramModeCommand(slotContent), new ChoiceComboBoxFactory { CreateLabel = false });
                    }
                }
            }
        }

        /// <summary>
        /// Reads the slot number from the content and places it into the localized slot-name
        /// pattern using the current culture, so slot 3 fills the pattern's placeholder with 3.
        /// </summary>
        private string FormatLocalizedSlotName(ISystemModelContent slotContent)
        {
            int slotNumber = slotContent.GetValue(Symbols.SlotNumber);
            return String.Format(CultureInfo.CurrentCulture, LocalizedStrings.SlotName, slotNumber);
        }

        // Used to fix a problem where the command content was refreshed before the new web/mqtt
        // tags were associated with the content.  This could happen right after startup, right
        // after deployment or Project Explorer connection reset.
        private static readonly AttributeTag[] _tagsToRefresh = new[]
        {
            SystemAttribute.TcpFullDnsName,
            AttributeTag.FirmwareRevision
        };
        /// <summary>
        /// Refreshes the tags in _tagsToRefresh on the first system controller among the content
        /// and its descendants, and falls back to the content itself when there is none.
        /// </summary>
        private static async Task RefreshDataIfNeededAsync(ISystemModelContent content, DocumentEditSite editSite)
        {
            ISystemModelContent systemController = content.SelfAndDescendantContent.FirstOrDefault(DiscoveryUtilities.IsSystemController)
            ?? content;

            await SystemApiDiscoveryUtilities.RefreshPropertiesAsync(systemController, _tagsToRefresh);
        }
    }
}
