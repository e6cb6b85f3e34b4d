/*
 * Removes the documentation group command from the configuration pane of CompactRio USB devices.
 * The builder registers this service for CrioUsbDeviceKind, and the removal happens inside the
 * pane-content scope.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Command content service for a CompactRio Usb Device.
    /// </summary>
    internal class CrioUsbDeviceCommandContentService : CommandContentService
    {
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            using (context.AddConfigurationPaneContent())
            {
                context.Remove(ConfigurationPaneCommands.DocumentationGroupCommand);
            }
        }
    }
}
