/*
 * Builds the configuration pane for cRIO FPGA content. A read-only text entry showing the device's
 * resource name is placed in the device details group, and the documentation group is taken out of
 * the pane.
 */
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DeviceManagement;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Remote.SystemManagement;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using System.Collections.Generic;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// This command content service contains commands added to the configuration pane.
    /// </summary>
    internal class CrioFpgaCommandContentService : CommandContentService
    {
        /// <summary>
        /// Command content for the command displaying the resource name of the device for configuration panel.
        /// </summary>
        internal static readonly ICommandEx ResourceNameCommand = new TextCommandBuilder().WithLabelTitle(NationalInstruments.CompactRio.Resources.LocalizedStrings.ResourceNameTitle)
                                                                                           .WithUniqueId("CrioFpga", "DisplayResourceNameCommand")
                                                                                           .WithWeight(ResourceNameWeight)
                                                                                           .WithDiscoveryContentPreferred()
                                                                                           .WithReadOnlySymbol(CrioSymbols.ResourceName)
                                                                                           .ToCommand();

        /// <summary>
        /// This weight is passed to the builder to order the resource name entry within its group.
        /// Because it is a const, it is already set when the static command above is initialized,
        /// even though it is declared after that command.
        /// </summary>
        private const double ResourceNameWeight = 0.11;

        /// <inheritdoc cref="CreateConfigurationPaneCommandContent"/>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // The nested using blocks put the group inside the configuration pane content, and the
            // documentation group is removed while that content is still open.
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(NationalInstruments.SystemDiagram.Design.DeviceDetailsCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
                {
                    // The command shows CrioSymbols.ResourceName as a read-only symbol and prefers
                    // discovered content, so the value cannot be edited here.
                    context.Add(ResourceNameCommand, StaticTextFactory.ForConfigurationPane);
                }

                context.Remove(ConfigurationPaneCommands.DocumentationGroupCommand);
            }
        }
    }
}
