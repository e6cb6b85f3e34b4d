/*
 * Provides the shell "choice" commands that let a user view and change a CompactRIO slot's program
 * mode, either from a chassis slot or from a module in a slot. Both variants store the slot as the
 * command parameter; the module variant resolves the chassis from the selection, while the
 * chassis-slot variant passes the selected content itself. Each can-execute query refreshes the
 * choice list, the chosen value and the error state. Execution writes the new mode into the
 * chassis's per-slot mode list inside a transaction. If discovered hardware matches and held the
 * old mode for that slot, the change is also deployed, with progress and result dialogs shown.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.CompactRio.Resources;
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// Static command factory; the command instances share no state except the cached choice list
    /// held by each parameter.
    /// </summary>
    internal static class CrioSlotProgramModeCommands
    {
        /// <summary>
        /// Assigned as the command UniqueId so the two variants stay distinguishable even though
        /// they share the handler logic below.
        /// </summary>
        public const string ModuleSlotProgramModeCommandId = "NI.CompactRio.SystemDesigner.ModuleSlotProgramModeCommand";
        public const string ChassisSlotProgramModeCommandId = "NI.CompactRio.SystemDesigner.ChassisSlotProgramModeCommand";

        // The weight of the slot program mode command for Chassis slots does not need to be adjusted.

        /// <summary>
        /// Creates a <see cref="ShellCommandInstance"/> for the chassis slot program mode command.
        /// </summary>
        /// <param name="slot">The chassis slot that will have its program mode changed.</param>
        public static ShellCommandInstance CreateChassisSlotProgramModeCommand(ISystemModelContent slot)
        {
            // Execute and can-execute delegates receive the stored parameter plus the current
            // selection on every invocation.
            var command = new ShellSelectionRelayCommand(OnEditChassisSlotProgramMode, CanExecuteChassisSlotProgramMode);

            // Labelled with the slot's alias, so each chassis slot's command shows its own name.
            command.LabelTitle = slot.AliasName;
            command.UniqueId = ChassisSlotProgramModeCommandId;
            // The handlers only act when the parameter arrives as a ChoiceCommandParameter; any
            // other parameter type makes can-execute return false and execute do nothing.
            command.UIType = "choice";
            // Requiring a single selection matters because the handlers only ever read the first
            // selected item.
            command.MultipleSelectionBehavior = MultipleSelectionSupport.RequireSingle;

            // The slot stored here is read back in the handlers as parameter.Parameter and cast to
            // ISystemModelContent.
            return command.SetParameter(slot);
        }

        private static bool CanExecuteChassisSlotProgramMode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selectedSlot = SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent(selection);
            // For chassis slots, the selected slot itself is the content checked for matching
            // discovered hardware.
            return CanExecuteSlotProgramMode(parameter, selectedSlot);
        }

        private static void OnEditChassisSlotProgramMode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selectedSlot = SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent(selection);
            // Starts the update without awaiting it, so the handler returns while deployment and
            // the progress display continue.
            AsyncHelpers.IgnoreAwait(UpdateSlotProgramModeAndShowProgressInfoAsync(parameter, selectedSlot, site), nameof(OnEditChassisSlotProgramMode));
        }

        /// <summary>
        /// The weight of slot program mode command should be the service module slot number weight plus some arbitrarily small amount so that it appears
        /// after the service module slot number command.
        /// </summary>
        private static readonly double _moduleSlotModeCommandWeight = IdentityCommands.SlotNumber.Weight + 0.001;

        /// <summary>
        /// Creates a <see cref="ShellCommandInstance"/> for the module slot program mode command.
        /// </summary>
        /// <param name="module">The module being edited.</param>
        public static ShellCommandInstance CreateModuleSlotProgramModeCommand(ISystemModelContent module)
        {
            // For a module, the parameter is its parent slot when one exists, otherwise the module
            // itself, so the mode list index comes from the slot.
            var parentSlot = SlotProgramModeService.GetParentSlotContentOrSelf(module);
            var command = new ShellSelectionRelayCommand(OnEditModuleSlotProgramMode, CanExecuteModuleSlotProgramMode);

            // Unlike the chassis-slot command, this label is a fixed localized section title
            // rather than an alias.
            command.LabelTitle = LocalizedStrings.SlotProgramModeConfigSection;
            command.UniqueId = ModuleSlotProgramModeCommandId;
            command.UIType = "choice";
            command.MultipleSelectionBehavior = MultipleSelectionSupport.RequireSingle;
            command.Weight = _moduleSlotModeCommandWeight;

            return command.SetParameter(parentSlot);
        }

        private static bool CanExecuteModuleSlotProgramMode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Walks up from the selected module to its chassis; a null result disables the
            // command.
            var chassis = GetParentCrioChassis(SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent(selection));
            return CanExecuteSlotProgramMode(parameter, chassis);
        }

        private static void OnEditModuleSlotProgramMode(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var chassis = GetParentCrioChassis(SystemDiagramCommandHelpers.GetFirstSelectedSystemModelContent(selection));
            AsyncHelpers.IgnoreAwait(UpdateSlotProgramModeAndShowProgressInfoAsync(parameter, chassis, site), nameof(OnEditModuleSlotProgramMode));
        }

        private static ISystemModelContent GetParentCrioChassis(ISystemModelContent module)
        {
            // Takes the first CrioChassisKind content in SelfAndAncestorContent order, or null
            // when none exists.
            return module.SelfAndAncestorContent.OfKind<CrioChassisKind>().FirstOrDefault();
        }

        /// <summary>
        /// Besides answering can-execute, this refreshes the choice parameter's error state,
        /// choices and chosen value on every query.
        /// </summary>
        private static bool CanExecuteSlotProgramMode(ICommandParameter parameter, ISystemModelContent chassis)
        {
            // Technically we should cast to a ChoiceCommandParameter<SlotProgramModes> but we don't have a class to do this as the constructor requires an IEnumerable not
            // a IEnumerable<SlotProgramModes> and dynamically constructing a ChoiceCommandParameter<T> is not simple. We will perform a cast to SlotProgramModes when necessary instead.
            if (!(parameter is ChoiceCommandParameter programModeChoice) || chassis == null)
            {
                return false;
            }

            var slot = (ISystemModelContent)parameter.Parameter;
            var currentMode = SlotProgramModeService.GetSlotProgramMode(slot);
            // A mode the slot does not accept puts the choice into the "Error" state, while a
            // valid mode clears it.
            bool invalidProgramMode = !CompactRioUtilities.IsValidProgramMode(slot, currentMode);
            programModeChoice.State = invalidProgramMode ? "Error" : string.Empty;

            // Choices are built only once, so later queries keep the existing list, including any
            // entry removed by the execute path.
            if (programModeChoice.Choices == null)
            {
                programModeChoice.Choices = GetSupportedSlotProgramModeChoices(slot, currentMode);
            }
            // Chosen is reset to the model's current mode on every query, so the UI follows the
            // model rather than the last pick.
            programModeChoice.Chosen = currentMode;

            // With no matching discovered hardware the command is always enabled (offline
            // editing); otherwise it is enabled only when a deployment operation is allowed for
            // the chassis.
            var discoveryContent = chassis.FindMatchingDiscoveryContent();
            if (discoveryContent != null)
            {
                return chassis.CanPerformDeploymentOperationForContent();
            }

            return true;
        }
        private static async Task UpdateSlotProgramModeAndShowProgressInfoAsync(ICommandParameter parameter, ISystemModelContent chassis, DocumentEditSite site)
        {
            if (!(parameter is ChoiceCommandParameter programModeChoice) || chassis == null)
            {
                return;
            }

            var slot = (ISystemModelContent)parameter.Parameter;
            var oldMode = SlotProgramModeService.GetSlotProgramMode(slot);
            // Choice values are SlotProgramModes enum values placed there by
            // GetSupportedSlotProgramModeChoices.
            var newMode = (SlotProgramModes)programModeChoice.Value;

            // When moving off an invalid mode, its "invalid" entry is dropped from the choices and
            // the error state cleared, so it cannot be picked again.
            if (!CompactRioUtilities.IsValidProgramMode(slot, oldMode))
            {
                var modeOption = programModeChoice.Choices.Where(o => (SlotProgramModes)o.Value == oldMode);
                programModeChoice.Choices = programModeChoice.Choices.Except(modeOption);
                programModeChoice.State = string.Empty;
            }

            // The facade change is committed synchronously inside this call; only the deployment
            // part may still be pending when awaited.
            var deploymentTask = UpdateSlotProgramModeAsync(chassis, slot, newMode);

            await ShowSlotModeUpdateProgressAndResultAsync(chassis, deploymentTask, site);
        }

        internal static Task<ResourceChangeDeploymentResult> UpdateSlotProgramModeAsync(ISystemModelContent chassis, ISystemModelContent slot, SlotProgramModes newMode)
        {
            // An unchanged mode yields NoOperation without touching the model or hardware.
            if (SlotProgramModeService.GetSlotProgramMode(slot) == newMode)
            {
                return Task.FromResult(ResourceChangeDeploymentResult.NoOperation);
            }

            // The old list is captured before the facade write so the hardware comparison uses the
            // pre-change value.
            var oldSlotProgramModes = chassis.GetValue(CrioSymbols.SlotProgramModes);
            int slotIndex = SlotProgramModeService.GetSlotIndex(slot);
            SetSlotProgramModeInFacadeContent(chassis, oldSlotProgramModes, newMode, slotIndex);
            return DeploySlotProgramModeForDiscoveryContentIfPreviousModeWasMatchedAsync(chassis, oldSlotProgramModes, newMode, slotIndex);
        }

        private static void SetSlotProgramModeInFacadeContent(ISystemModelContent chassis, IReadOnlyList<SlotProgramModes> oldSlotProgramModes, SlotProgramModes newMode, int slotIndex)
        {
            using (var transaction = chassis.FindSystemModelFacade().TransactionManager.BeginTransaction("Update slot program mode", TransactionPurpose.UserInteraction))
            {
                // Copies the read-only list and replaces one entry; e.g. [RealTimeCpu,
                // RealTimeCpu] with slotIndex 1 and LabVIEWFpga becomes [RealTimeCpu,
                // LabVIEWFpga].
                var newSlotProgramModes = oldSlotProgramModes.ToList();
                newSlotProgramModes[slotIndex] = newMode;
                chassis.SetValue(CrioSymbols.SlotProgramModes, newSlotProgramModes);
                transaction.Commit();
            }
        }

        /// <summary>
        /// Deploys only when the hardware's mode for the slot equals the model's old mode, i.e.
        /// when model and hardware were in sync for that slot.
        /// </summary>
        private static async Task<ResourceChangeDeploymentResult> DeploySlotProgramModeForDiscoveryContentIfPreviousModeWasMatchedAsync(ISystemModelContent chassis, IReadOnlyList<SlotProgramModes> oldSlotProgramModes, SlotProgramModes newMode, int slotIndex)
        {
            var discoveryContent = chassis.FindMatchingDiscoveryContent();
            if (discoveryContent == null)
            {
                return ResourceChangeDeploymentResult.NoOperation;
            }

            var targetSlotProgramModes = discoveryContent.GetValue(CrioSymbols.SlotProgramModes);
            // If the hardware has LabVIEWFpga while the model had RealTimeCpu, no deployment
            // happens and only the model changes.
            if (oldSlotProgramModes[slotIndex] != targetSlotProgramModes[slotIndex])
            {
                return ResourceChangeDeploymentResult.NoOperation;
            }

            // Built from the hardware's list, so the other slots keep their hardware values rather
            // than the model's.
            var newSlotProgramModes = targetSlotProgramModes.ToList();
            newSlotProgramModes[slotIndex] = newMode;

            // An update descriptor carrying both the old and new hardware lists for the
            // SlotProgramModes symbol.
            var resourceChange = ResourceChangeDescriptor.CreateBuilder()
                .WithMode(ResourceChangeMode.Update)
                .WithContent(discoveryContent)
                .WithSymbolValueChange(CrioSymbols.SlotProgramModes, targetSlotProgramModes, newSlotProgramModes)
                .Build();

            var systemId = DiscoveryUtilities.GetPersistentSystemIdForContent(discoveryContent);
            var deploymentManager = discoveryContent.Curator.Host.GetSharedExportedValue<IDeploymentManager>();
            // Deployment goes through the IDeploymentManager shared export of the discovery
            // content's host, keyed by the persistent system id.
            return await deploymentManager.DeployResourceChangesAsync(systemId, resourceChange, ResourceDependencyMode.Deploy);
        }

        private static async Task ShowSlotModeUpdateProgressAndResultAsync(ISystemModelContent content, Task<ResourceChangeDeploymentResult> deploymentTask, DocumentEditSite site)
        {
            // Without discovered hardware there is nothing being deployed, so no progress or
            // result is shown.
            var discoveryContent = content.FindMatchingDiscoveryContent();
            if (discoveryContent == null)
            {
                return;
            }

            // This is pretty weird, but we can't really do anything to prevent it. Since the deploy of program modes is independent of reconfiguration
            // we should just treat it like a deploy operation for this purpose.
            var deploymentTracking = DeploymentOperationStatusTracker.Instance.BeginOperation(discoveryContent);
            var opInfo = new OperationTrackingInfo(discoveryContent, deploymentTask, deploymentTracking);
            using (var progressInfo = new ResourceChangeDeploymentProgressInfo(opInfo))
            {
                progressInfo.ProgressCaption = LocalizedStrings.SlotProgramModeCommands_UpdatingProgramModeProgressDialogTitle;
                progressInfo.ProgressMessage = LocalizedStrings.OperationInProgressMessage;
                progressInfo.SuccessCaption = LocalizedStrings.SlotProgramModeCommands_UpdatingSlotProgramModeSuccessDialogTitle;
                progressInfo.SuccessMessage = LocalizedStrings.SlotProgramModeCommands_UpdatingSlotProgramModeSuccessMessage;
                progressInfo.EditSite = site;

                // Waits for the spinning progress display to finish before showing the result,
                // which the utility shows only if needed.
                await OperationProgressUtilities.ShowSpinningProgressAsync(progressInfo);
                OperationProgressUtilities.ShowOperationResultIfNeeded(progressInfo);
            }
        }

        /// <summary>
        /// Returns a list of <see cref="ChoiceCommandParameterChoice"/> via <paramref name="slot"/>'s supported modes and the <paramref name="chosenMode"/>.
        /// </summary>
        /// <param name="slot">An instance of the slot we want to look up the supported program modes for.<para />
        /// This content determines if we will be adding 'RealTimeScan' and 'LabVIEWFpga' to the 'choices', which will make selecting that choice possible.</param>
        /// <param name="chosenMode">An instance of a <see cref="SlotProgramModes"/> to be added to the list of supported program modes.</param>
        private static IEnumerable<ChoiceCommandParameterChoice> GetSupportedSlotProgramModeChoices(ISystemModelContent slot, SlotProgramModes chosenMode)
        {
            // Searches self and descendants, so this works whether the parameter is a slot or the
            // module itself.
            ISystemModelContent moduleContent = slot.SelfAndDescendantContent.OfKind<ModuleKind>().FirstOrDefault();
            // Without a rooted module reporting supported modes, -1 cast to uint sets every bit,
            // so every mode passes the flag test.
            uint choicesForModule = (uint)(moduleContent.IsRooted() && moduleContent.TryGetValue(CrioSymbols.SupportedModuleProgramModes, out SlotProgramModes modes) ? (int)modes : -1);
            var choices = new List<ChoiceCommandParameterChoice>();
            foreach (SlotProgramModes mode in Enum.GetValues(typeof(SlotProgramModes)))
            {
                // Flag test; with a mask holding the RealTimeCpu and LabVIEWFpga bits, those two
                // are added and RealTimeScan is skipped unless it is the chosen mode.
                if (((uint)mode & choicesForModule) != 0)
                {
                    choices.Add(new ChoiceCommandParameterChoice(mode, PlatformImage.NullImage, ToLocalizedString(mode)));
                }
                else if (chosenMode == mode)
                {
                    // An unsupported current mode is still listed, formatted as invalid, so the
                    // current value can be displayed.
                    choices.Add(new ChoiceCommandParameterChoice(mode, PlatformImage.NullImage, string.Format(CultureInfo.CurrentCulture, LocalizedStrings.InvalidProgramMode, ToLocalizedString(mode))));
                }
            }
            return choices;
        }

        private static string ToLocalizedString(SlotProgramModes value)
        {
            switch (value)
            {
                case SlotProgramModes.RealTimeCpu:
                    return LocalizedStrings.RealTimeCpu;
                case SlotProgramModes.RealTimeScan:
                    return LocalizedStrings.RealTimeScan;
                case SlotProgramModes.LabVIEWFpga:
                    return LocalizedStrings.LabVIEWFpga;
                // Values without a localized string fall back to the enum name.
                default:
                    return value.ToString();
            }
        }
    }
}
