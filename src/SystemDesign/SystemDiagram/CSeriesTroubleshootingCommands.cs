/*
 * Defines the C Series versions of the Reset Hardware and Self Test troubleshooting commands. Each
 * command's can-execute check looks at the first selected discovery content. Execution starts an
 * async operation and hands its task, unawaited, to a progress monitor. The operation first
 * switches the module's chassis slot to RealTimeCpu program mode if it is not already in that
 * mode. It then runs the reset or self-test through the discovery content's deployment manager and
 * restores the original slot mode afterward, whether the operation succeeds or fails. The static
 * constructor builds both commands, copying labels, images and weights from the generic
 * troubleshooting commands.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.CompactRio.Resources;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    internal static class CSeriesTroubleshootingCommands
    {
        /// <summary>
        /// Both command fields are set once in the static constructor and are read by the module
        /// command content service.
        /// </summary>
        public static readonly ICommandEx ResetHardware;
        public static readonly ICommandEx SelfTestHardware;

        #region Reset Hardware

        private static bool CanResetHardware(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            return CanExecuteTroubleshootingCommand(selection, TroubleshootingOperations.ResetHardware);
        }

        private static void OnResetHardware(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            OnExecuteTroubleshootingCommand(TroubleshootingOperations.ResetHardware, selection, host, site);
        }

        #endregion

        #region Self Test Hardware

        private static bool CanSelfTestHardware(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            return CanExecuteTroubleshootingCommand(selection, TroubleshootingOperations.SelfTestHardware);
        }

        private static void OnSelfTestHardware(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            OnExecuteTroubleshootingCommand(TroubleshootingOperations.SelfTestHardware, selection, host, site);
        }

        #endregion

        private static bool CanExecuteTroubleshootingCommand(IEnumerable<IViewModel> selection, TroubleshootingOperations operation)
        {
            // Return false if we have an outstanding edit in the editor
            if (selection.HasBlockingEditPending())
            {
                return false;
            }

            // Only the first discovery selection is checked. Multiple selection is limited to the
            // same object type by the commands' MultipleSelectionBehavior.
            ISystemModelContent firstDiscoverySelection = selection.FindSelectedDiscoveryContents().FirstOrDefault();
            if (!firstDiscoverySelection.CanPerformDeploymentOperationForContent())
            {
                return false;
            }

            // Each operation asks the device whether it supports that operation. Any other enum
            // value gives false, so the command stays disabled.
            switch (operation)
            {
                case TroubleshootingOperations.ResetHardware:
                    return firstDiscoverySelection.DeviceSupportsReset();

                case TroubleshootingOperations.SelfTestHardware:
                    return firstDiscoverySelection.DeviceSupportsSelfTest();

                default:
                    return false;
            }
        }

        /// <summary>
        /// Shared execute path for both commands. It uses the first selected system model content
        /// as the module to operate on.
        /// </summary>
        private static void OnExecuteTroubleshootingCommand(
            TroubleshootingOperations operation,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            ISystemModelContent firstSelectedContent = selection.GetFirstSelectedSystemModelContent();

            // We kick off the operation task, but don't await it.
            var deploymentOperationTask = ExecuteTroubleshootingOperationWithSlotModeChangeAsync(operation, firstSelectedContent, host);
            
            // Pass off the operation task to a function that will monitor it and show operation progress on the Design window 
            AsyncHelpers.IgnoreAwait(ShowTroubleshootingOperationProgressAndResultAsync(firstSelectedContent, operation, deploymentOperationTask, site));
        }

        /// <summary>
        /// Finds the module's slot and that slot's chassis by walking ancestors. For example, a
        /// slot already in RealTimeCpu mode skips both mode changes and returns the operation
        /// result directly. A slot in another mode is switched to RealTimeCpu, the operation runs,
        /// and the original mode is set back.
        /// </summary>
        internal static async Task<DeploymentResult> ExecuteTroubleshootingOperationWithSlotModeChangeAsync(
            TroubleshootingOperations operation,
            ISystemModelContent module,
            ICompositionHost host)
        {
            var slot = module.AncestorContent.OfKind<ChassisSlotKind>().FirstOrDefault();
            var chassis = slot.AncestorContent.OfKind<CrioChassisKind>().FirstOrDefault();
            var originalSlotMode = SlotProgramModeService.GetSlotProgramMode(slot);
            // The troubleshooting operation is run only with the slot in RealTimeCpu mode, so any
            // other mode needs a change before and a restore after.
            bool requiresSlotModeChange = originalSlotMode != SlotProgramModes.RealTimeCpu;

            DeploymentResult deploymentResult;

            if (requiresSlotModeChange)
            {
                deploymentResult = await CrioSlotProgramModeCommands.UpdateSlotProgramModeAsync(chassis, slot, SlotProgramModes.RealTimeCpu);
                // If switching into RealTimeCpu fails, the operation is not attempted and the
                // failed switch result is returned.
                if (deploymentResult.Failed)
                {
                    return deploymentResult;
                }
            }

            deploymentResult = await ExecuteTroubleshootingOperationAsync(operation, module, host);
            if (deploymentResult.Failed)
            {
                // On operation failure the original mode is restored, but the restore's own result
                // is discarded so the caller sees the operation's failure.
                if (requiresSlotModeChange)
                {
                    await CrioSlotProgramModeCommands.UpdateSlotProgramModeAsync(chassis, slot, originalSlotMode);
                }

                return deploymentResult;
            }

            // On success with a mode change, the value returned is the result of restoring the
            // original mode, not the operation's own result.
            if (requiresSlotModeChange)
            {
                deploymentResult = await CrioSlotProgramModeCommands.UpdateSlotProgramModeAsync(chassis, slot, originalSlotMode);
            }

            return deploymentResult;
        }

        /// <summary>
        /// Runs the operation against the discovery content that matches the module. It uses that
        /// content's host deployment manager and the product deployment operations from the
        /// caller's host.
        /// </summary>
        private static async Task<DeploymentResult> ExecuteTroubleshootingOperationAsync(
            TroubleshootingOperations operation,
            ISystemModelContent module,
            ICompositionHost host)
        {
            var discoveryContent = module.FindMatchingDiscoveryContent();
            var discoveryDeployer = discoveryContent.Curator.Host.GetSharedExportedValue<IDeploymentManager>();
            var troubleshootingOperations = host.GetSharedExportedValue<IProductDeploymentOperations>();

            // Starts as NoOperation, which is returned unchanged for any operation value not
            // handled below.
            DeploymentResult result = DeploymentResult.NoOperation;

            // Invoke the operation using the matching discovery content
            switch (operation)
            {
                case TroubleshootingOperations.ResetHardware:
                    result = await discoveryDeployer.ExecuteAsync(troubleshootingOperations.ResetDevice, discoveryContent);
                    break;

                case TroubleshootingOperations.SelfTestHardware:
                    result = await discoveryDeployer.ExecuteAsync(troubleshootingOperations.SelfTest, discoveryContent);
                    break;

            }
            return result;
        }

        /// <summary>
        /// Registers the operation with the status tracker, wraps the task in tracking info, and
        /// shows a spinning progress UI on the edit site until the task ends. On completion it
        /// shows the result, which includes success because ShowResultsOnSuccess is set.
        /// </summary>
        private static async Task ShowTroubleshootingOperationProgressAndResultAsync(
            ISystemModelContent module,
            TroubleshootingOperations operation,
            Task<DeploymentResult> deploymentTask,
            DocumentEditSite site)
        {
            var discoveryContent = module.FindMatchingDiscoveryContent();

            var operationTrackingHandle = DeploymentOperationStatusTracker.Instance.BeginOperation(discoveryContent);
            var operationTrackingInfo = new OperationTrackingInfo(discoveryContent, deploymentTask, operationTrackingHandle);
            // Disposing the progress info at the end of the using block happens only after the
            // awaited progress display returns.
            using (var progressInfo = new OperationProgressInfo(operationTrackingInfo))
            {
                progressInfo.EditSite = site;
                progressInfo.ProgressMessage = LocalizedStrings.OperationInProgressMessage;
                progressInfo.ShowResultsOnSuccess = true;

                // The hardware alias fills the captions, for example a dialog title format with
                // the alias in its first placeholder.
                var hardwareAlias = module.GetDiscoveryContentHardwareAlias();

                switch (operation)
                {
                    case TroubleshootingOperations.ResetHardware:
                        SetResetHardwareStringsOnOperationProgressInfo(progressInfo, hardwareAlias);
                        break;

                    case TroubleshootingOperations.SelfTestHardware:
                        SetSelfTestStringsOnOperationProgressInfo(progressInfo, hardwareAlias);
                        break;
                }

                await progressInfo.ShowSpinningProgressAsync();
                progressInfo.ShowOperationResultIfNeeded();
            }
        }

        /// <summary>
        /// Formats the progress and success captions with the current culture. The success message
        /// needs no alias.
        /// </summary>
        private static void SetResetHardwareStringsOnOperationProgressInfo(OperationProgressInfo progressInfo, string hardwareAlias)
        {
            progressInfo.ProgressCaption = string.Format(
                CultureInfo.CurrentCulture,
                LocalizedStrings.TroubleshootingCommands_HardwareResetProgressDialogTitle,
                hardwareAlias);
            progressInfo.SuccessCaption = string.Format(
                CultureInfo.CurrentCulture,
                LocalizedStrings.TroubleshootingCommands_HardwareResetSuccessDialogTitle,
                hardwareAlias);
            progressInfo.SuccessMessage = LocalizedStrings.TroubleshootingCommands_HardwareResetSuccessMessage;
        }

        /// <summary>
        /// Same pattern as the reset strings, using the self-test resources.
        /// </summary>
        private static void SetSelfTestStringsOnOperationProgressInfo(OperationProgressInfo progressInfo, string hardwareAlias)
        {
            progressInfo.ProgressCaption = string.Format(
                CultureInfo.CurrentCulture,
                LocalizedStrings.TroubleshootingCommands_SelfTestProgressDialogTitle,
                hardwareAlias);
            progressInfo.SuccessCaption = string.Format(
                CultureInfo.CurrentCulture,
                LocalizedStrings.TroubleshootingCommands_SelfTestSuccessDialogTitle,
                hardwareAlias);
            progressInfo.SuccessMessage = LocalizedStrings.TroubleshootingCommands_SelfTestSuccessMessage;
        }

        /// <summary>
        /// Both commands get help IDs under this class's name. They take the generic commands'
        /// label, images and weight so they can replace them in place.
        /// </summary>
        static CSeriesTroubleshootingCommands()
        {
            ShellSelectionRelayCommand resetHardware = new ShellSelectionRelayCommand(
                OnResetHardware,
                CanResetHardware);
            resetHardware.LabelTitle = TroubleshootingCommands.ResetHardware.LabelTitle;
            resetHardware.UniqueId = ContextHelpHelper.CreateCommandHelpId("CSeriesTroubleshootingCommands", "ResetHardware");
            resetHardware.SmallImageSource = TroubleshootingCommands.ResetHardware.SmallImageSource;
            resetHardware.LargeImageSource = TroubleshootingCommands.ResetHardware.LargeImageSource;
            resetHardware.UIType = "button";
            // The commands are enabled for multiple selection only when all selected objects are
            // of the same type.
            resetHardware.MultipleSelectionBehavior = MultipleSelectionSupport.SameSelectedObjectType;
            resetHardware.Weight = TroubleshootingCommands.ResetHardware.Weight;
            ResetHardware = resetHardware;

            ShellSelectionRelayCommand selfTestHardware = new ShellSelectionRelayCommand(
                OnSelfTestHardware,
                CanSelfTestHardware);
            selfTestHardware.LabelTitle = TroubleshootingCommands.SelfTestHardware.LabelTitle;
            selfTestHardware.UniqueId = ContextHelpHelper.CreateCommandHelpId("CSeriesTroubleshootingCommands", "SelfTestHardware");
            selfTestHardware.SmallImageSource = TroubleshootingCommands.SelfTestHardware.SmallImageSource;
            selfTestHardware.LargeImageSource = TroubleshootingCommands.SelfTestHardware.LargeImageSource;
            selfTestHardware.UIType = "button";
            selfTestHardware.MultipleSelectionBehavior = MultipleSelectionSupport.SameSelectedObjectType;
            selfTestHardware.Weight = TroubleshootingCommands.SelfTestHardware.Weight;
            SelfTestHardware = selfTestHardware;
        }
    }
}
