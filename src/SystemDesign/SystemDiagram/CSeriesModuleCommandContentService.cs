/*
 * Adds the configuration-pane commands for a C Series module, but only when the module's root
 * ancestor is a cRIO chassis. All content is added inside the scope opened by
 * AddConfigurationPaneContent. The pane gets a slot program mode choice and a separator next to
 * the slot number in the identity group. It also swaps the generic reset and self-test commands
 * for the C Series versions in the troubleshooting group. The builder registers this service for
 * CompactDAQModuleKind, so modules under any other root get no extra content here.
 */
using NationalInstruments.Core;
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Command content service for a CompactRio C Series module.
    /// </summary>
    internal class CSeriesModuleCommandContentService : CommandContentService
    {
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            using (context.AddConfigurationPaneContent())
            {
                // Returning from inside the using block still disposes the pane-content scope, so
                // a module outside a cRIO chassis leaves the pane scope closed and empty of these
                // commands.
                if (!(content.GetRootAncestorOrSelf().IsKind<CrioChassisKind>()))
                {
                    return;
                }

                AddSlotProgramModeContent(context, content);
                AddTroubleshootingConfigurationContent(context);
            }
        }

        private void AddSlotProgramModeContent(ICommandPresentationContext context, ISystemModelContent content)
        {
            // Wrap-panel layout so the slot program mode combo box sits with the other identity
            // commands.
            using (context.AddGroup(IdentityCommands.Group, WrapPanelLayoutFactory.ForConfigurationPane))
            {
                context.Add(CrioSlotProgramModeCommands.CreateModuleSlotProgramModeCommand(content), ChoiceComboBoxFactory.ForConfigurationPane);
            }

            using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
            {
                // Places a separator next to the slot number entry in the identity group, using a
                // category layout.
                context.Add(CommandHelpers.CreateAdjacentSeparator(IdentityCommands.SlotNumber, false));
            }
        }

        private void AddTroubleshootingConfigurationContent(ICommandPresentationContext context)
        {
            // The generic commands are removed first so that the same group does not end up with
            // two Reset and two Self Test buttons.
            context.Remove(TroubleshootingCommands.ResetHardware);
            context.Remove(TroubleshootingCommands.SelfTestHardware);
            // The group is added collapsed. The C Series commands reuse the generic commands'
            // labels, images and weights, so they take the same place and look.
            using (context.AddGroup(TroubleshootingCommands.Group, WrapPanelLayoutFactory.ForConfigurationPaneCollapsed))
            {
                context.Add(CSeriesTroubleshootingCommands.ResetHardware);
                context.Add(CSeriesTroubleshootingCommands.SelfTestHardware);
            }
        }
    }
}
