/*
 * Defines the static shell commands and layout settings for the cRIO chassis configuration pane.
 * They cover the controller's hardware alias, the slot program-mode group and its two-column
 * layout, and per-slot label commands. On each update, the alias command resolves the first
 * selected system model element to its system controller and writes the alias, or a not-available
 * text, into the command parameter. Label commands capture their text in a closure and return true
 * on every update.
 */
using NationalInstruments.CompactRio.Resources;
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using System;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Design;
using System.Windows.Controls;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    static class CrioChassisCommands
    {
        //---------------------------------------------------------------------
        internal static readonly StaticTextFactory ControllerHardwareAliasStaticTextFactory = new StaticTextFactory()
        {
            TextTrimming = TextTrimming.CharacterEllipsis,
            CreateLabel = false
        };
        /// <summary>
        /// The execute handler is a no-op, and only the update callback does any work by filling in
        /// the displayed text. Multiple selection is supported, but the alias always comes from the
        /// first selected system model element.
        /// </summary>
        internal static readonly ICommandEx ControllerHardwareAliasCommand = new ShellSelectionRelayCommand(ShellDocumentCommandHelpers.HandleNoop, DisplayControllerHardwareAlias)
        {
            UniqueId = ContextHelpHelper.CreateCommandHelpId("CrioIdentityCommands", "HardwareAlias"),
            MultipleSelectionBehavior = NationalInstruments.Controls.Shell.MultipleSelectionSupport.Supported,
            Weight = 0.1
        };


        //---------------------------------------------------------------------
        private static Boolean DisplayControllerHardwareAlias(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // This is null when the first selected element is not a process or no system
            // controller is found for it; the parameter text is then left unchanged.
            IProcess systemController = TryGetFirstSystemControllerFromSelection(selection);
            if (systemController != null)
            {
                // If the hardware alias content exists, display it, otherwise nothing.
                // If it's an empty string, display that instead.
                String alias = systemController.GetDiscoveryContentHardwareAlias();
                // Null and empty aliases are treated alike, so an alias of "" shows
                // ValueNotAvailable rather than a blank.
                alias = String.IsNullOrEmpty(alias) ? IdentityCommands.ValueNotAvailable : alias;
                parameter.SetText(alias);
            }

            return true; // Always keep the command visible, but hide the value if not applicable.
        }

        //-------------------------------------------------------------------------
        private static IProcess TryGetFirstSystemControllerFromSelection(IEnumerable<IViewModel> selection)
        {
            IProcess systemController = null;
            // Only the first selected system model element is considered; if it is not an
            // IProcess, the method returns null without searching further.
            IModelElement systemModelContent = selection.GetFirstSelectedSystemModelContent();
            IProcess selectedProcess = systemModelContent as IProcess;
            if (selectedProcess != null)
            {
                systemController = CompactRioUtilities.FindSystemControllerProcess(selectedProcess);
            }

            return systemController;
        }

        //---------------------------------------------------------------------
        internal static readonly ICommandEx SlotProgramModeGroup = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.SlotProgramModeConfigSection,
            UniqueId = "NI.CrioChassisCommandContentService:SlotProgramModes",
            Weight = .3,
        };

        /// <summary>
        /// The first column is sized to its content and holds the slot label; the second takes the
        /// remaining width for the program-mode combo box, with a spacing of 10 between them.
        /// </summary>
        internal static readonly NColumnLayoutFactory SlotProgramModeLayoutFactory = new NColumnLayoutFactory
        {
            ColumnDefinitions = new[]
            {
                new ColumnDefinition() { Width = GridLength.Auto },
                new ColumnDefinition() { Width = new GridLength(1, GridUnitType.Star) }
            },
            ColumnSpacing = 10,
            NumberOfColumns = 2
        };

        //---------------------------------------------------------------------
        internal static ICommandEx CreateSlotLabelCommand(string label)
        {
            // The lambda captures label, so each call produces a separate command that sets
            // exactly that text and returns true on every update.
            ICommandEx command = new ShellSelectionRelayCommand(ShellDocumentCommandHelpers.HandleNoop, (parameter, selection, host, editSite) =>
            {
                parameter.SetText(label);
                return true;
            })
            {
                // The help id is derived from the label text itself; a label X yields the id
                // suffix "XLabel".
                UniqueId = ContextHelpHelper.CreateCommandHelpId("CrioIdentityCommands", $"{label}Label"),
                MultipleSelectionBehavior = NationalInstruments.Controls.Shell.MultipleSelectionSupport.Supported
            };

            return command;
        }
    }
}
