/*
 * Exercises slot program modes on a diagram cRIO-9045 whose mode list the constructor presets. It
 * covers the lookup service, the choice commands shown in configuration panes, and error
 * detection. Tests add modules with chosen SupportedModuleProgramModes and get a command's choice
 * parameter through CanExecute. They then execute the command with a picked mode and read the
 * chassis mode list, the committed transactions and the site's dialogs.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CompactRio.SystemDesign.SystemDiagram;
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.DAQmx.SystemDesign.SystemModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDesigner;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.CompactRio.SystemDesign.Tests
{
    public class SlotModeTests
    {
        private readonly SystemDesignerHost _host = Host.Start();
        private readonly SystemModelFacade _diagram;
        private readonly SystemModelContent _chassis;
        private readonly DocumentEditSite _site = new DocumentEditSite();

        public SlotModeTests()
        {
            _diagram = _host.CreateDiagram();
            _chassis = _host.AddContent(_diagram, Host.Crio("cRIO-9045"));
            // Slot 3 (index 2) is preset to LabVIEWFpga and slot 4 (index 3) to RealTimeScan. All
            // other slots stay RealTimeCpu.
            var modes = Enumerable.Repeat(SlotProgramModes.RealTimeCpu, 8).ToList();
            modes[2] = SlotProgramModes.LabVIEWFpga;
            modes[3] = SlotProgramModes.RealTimeScan;
            _chassis.SetValue(CrioSymbols.SlotProgramModes, modes);
            // Clearing the transactions committed by setup lets tests assert on only what their
            // own commands commit.
            _diagram.TransactionManager.CommittedTransactions.Clear();
        }

        private SystemModelContent AddModule(int slot, SlotProgramModes supported)
        {
            var module = _host.AddContent(_diagram, CompactDAQModuleCatalogItem.Name);
            // These are the module's own supported modes. The slot's current mode still comes from
            // the chassis list.
            module.SetValue(CrioSymbols.SupportedModuleProgramModes, supported);
            _host.PutInSlot(_chassis.Slot(slot), module);
            return module;
        }

        private ChoiceCommandParameter AskChoice(ICommandEx command, ISystemModelContent selected)
        {
            var parameter = (ChoiceCommandParameter)((ShellCommandInstance)command).CreateParameter();
            // The choice list, the chosen value and the state are read right after this call, so
            // CanExecute is what fills them in.
            Assert.True(command.CanExecute(parameter, new Selection(_site, selected), _host.Composition, _site));
            return parameter;
        }

        private void Choose(ICommandEx command, ISystemModelContent selected, ChoiceCommandParameter parameter, SlotProgramModes mode)
        {
            parameter.Value = mode;
            command.Execute(parameter, new Selection(_site, selected), _host.Composition, _site);
        }

        [Fact]
        public void SlotAndModuleGiveTheModeOfTheirSlot()
        {
            var module = AddModule(3, SlotProgramModes.LabVIEWFpga);

            // Slot 3 sits at index 2, which is preset to LabVIEWFpga. A module reports the mode of
            // the slot it is in.
            Assert.Equal(SlotProgramModes.LabVIEWFpga, SlotProgramModeService.GetSlotProgramMode(_chassis.Slot(3)));
            Assert.Equal(SlotProgramModes.LabVIEWFpga, SlotProgramModeService.GetSlotProgramMode(module));
            // GetSlotIndex is zero-based, so slot 3 gives 2.
            Assert.Equal(2, SlotProgramModeService.GetSlotIndex(module));
            Assert.Same(_chassis.Slot(3), SlotProgramModeService.GetParentSlotContentOrSelf(module));
        }

        [Fact]
        public void ModuleHasNoModeOutsideARootedCrioChassis()
        {
            // Cloned catalog templates are not part of a diagram, so even a module slotted there
            // reports None.
            var paletteChassis = _host.GetCatalogTemplate(Host.Crio("cRIO-9045")).Clone();
            var paletteModule = _host.GetCatalogTemplate(CompactDAQModuleCatalogItem.Name).Clone();
            _host.PutInSlot(paletteChassis.Slot(1), paletteModule);
            var looseModule = _host.AddContent(_diagram, CompactDAQModuleCatalogItem.Name);

            Assert.Equal(SlotProgramModes.None, SlotProgramModeService.GetSlotProgramMode(paletteModule));
            Assert.Equal(SlotProgramModes.None, SlotProgramModeService.GetSlotProgramMode(looseModule));
            // -1 marks a module that sits in no slot.
            Assert.Equal(-1, SlotProgramModeService.GetSlotIndex(looseModule));
        }

        [Fact]
        public void ModulePaneChangesTheSlotModeInOneTransaction()
        {
            var module = AddModule(1, SlotProgramModes.RealTimeCpu | SlotProgramModes.LabVIEWFpga);

            var pane = _host.ShowConfigurationPane(module, _site);

            // Entry 5 removes the generic ResetHardware, and entries 8 and 9 add the C Series
            // reset and self-test in its place.
            Assert.Equal(
                new[] { "Pane", "Group", "Add", "Group", "Add", "Remove", "Remove", "Group", "Add", "Add" },
                pane.Entries.Select(e => e.Action));
            Assert.Same(TroubleshootingCommands.ResetHardware, pane.Entries[5].Command);
            Assert.Equal(new[] { "CSeriesTroubleshootingCommands.ResetHardware", "CSeriesTroubleshootingCommands.SelfTestHardware" }, pane.Entries.Skip(8).Select(e => e.Command.UniqueId));
            var command = pane.Entries[2].Command;
            Assert.Equal(CrioSlotProgramModeCommands.ModuleSlotProgramModeCommandId, command.UniqueId);

            var choice = AskChoice(command, module);
            // Only the modes the module supports are offered, in this order. The current slot-1
            // mode, RealTimeCpu, is chosen, with no error state.
            Assert.Equal(new[] { "Real-Time CPU", "LabVIEW FPGA" }, choice.Choices.Select(c => c.Text));
            Assert.Equal(SlotProgramModes.RealTimeCpu, choice.Chosen);
            Assert.Equal(string.Empty, choice.State);

            // Choosing the mode that is already set commits nothing.
            Choose(command, module, choice, SlotProgramModes.RealTimeCpu);
            Assert.Empty(_diagram.TransactionManager.CommittedTransactions);

            Choose(command, module, choice, SlotProgramModes.LabVIEWFpga);
            // A real change commits exactly one named transaction and changes only index 0. The
            // preset at index 2 stays LabVIEWFpga.
            Assert.Equal(new[] { "Update slot program mode" }, _diagram.TransactionManager.CommittedTransactions);
            Assert.Equal(SlotProgramModes.LabVIEWFpga, _chassis.GetValue(CrioSymbols.SlotProgramModes)[0]);
            Assert.Equal(SlotProgramModes.LabVIEWFpga, _chassis.GetValue(CrioSymbols.SlotProgramModes)[2]);
            Assert.Empty(_site.ShownDialogs);
        }

        [Fact]
        public void ChoiceMarksACurrentModeTheModuleDoesNotSupport()
        {
            // This module supports only RealTimeCpu, but slot 3 is preset to LabVIEWFpga.
            var module = AddModule(3, SlotProgramModes.RealTimeCpu);
            var command = CrioSlotProgramModeCommands.CreateModuleSlotProgramModeCommand(module);

            var choice = AskChoice(command, module);

            Assert.Equal("Error", choice.State);
            // The unsupported current mode is still listed, marked as not supported, so that it
            // can be shown as chosen.
            Assert.Equal(new[] { "Real-Time CPU", "LabVIEW FPGA (not supported)" }, choice.Choices.Select(c => c.Text));
            Assert.Equal(SlotProgramModes.LabVIEWFpga, choice.Chosen);

            Choose(command, module, choice, SlotProgramModes.RealTimeCpu);
            // After the switch, the unsupported entry drops out and the state clears.
            Assert.Equal(new[] { "Real-Time CPU" }, choice.Choices.Select(c => c.Text));
            Assert.Equal(string.Empty, choice.State);
            Assert.Equal(SlotProgramModes.RealTimeCpu, _chassis.GetValue(CrioSymbols.SlotProgramModes)[2]);
        }

        [Fact]
        public void ChassisSlotChoiceOffersEveryModeForAnEmptySlotOrAModuleThatStatesNone()
        {
            // No supported modes are set on this module. Both the empty slot 1 and this module's
            // slot 2 offer all three modes.
            var module = _host.AddContent(_diagram, CompactDAQModuleCatalogItem.Name);
            _host.PutInSlot(_chassis.Slot(2), module);

            foreach (var slot in new[] { 1, 2 })
            {
                var command = CrioSlotProgramModeCommands.CreateChassisSlotProgramModeCommand(_chassis.Slot(slot));
                Assert.Equal("Slot " + slot, command.LabelTitle);
                var choice = AskChoice(command, _chassis);
                Assert.Equal(new[] { "Real-Time CPU", "Real-Time Scan", "LabVIEW FPGA" }, choice.Choices.Select(c => c.Text));

                Choose(command, _chassis, choice, SlotProgramModes.RealTimeScan);
                // slot - 1 turns the 1-based slot number into the list index.
                Assert.Equal(SlotProgramModes.RealTimeScan, _chassis.GetValue(CrioSymbols.SlotProgramModes)[slot - 1]);
            }
        }

        [Fact]
        public void ModuleOutsideACrioChassisGetsNoSlotModeOrTroubleshooting()
        {
            var module = _host.AddContent(_diagram, CompactDAQModuleCatalogItem.Name);

            // Outside a chassis, the pane gets only its base entry, with no slot mode or
            // troubleshooting groups.
            Assert.Equal(new[] { "Pane" }, _host.ShowConfigurationPane(module, _site).Entries.Select(e => e.Action));
        }

        [Fact]
        public void FpgaPaneShowsTheResourceNameAndUsbAndFirmwarePanesTheirParts()
        {
            var fpga = _chassis.SelfAndDescendantContent.OfKind<CrioFpgaKind>().Single();
            fpga.SetValue(CrioSymbols.ResourceName, "RIO0");

            var pane = _host.ShowConfigurationPane(fpga, _site);

            // The FPGA pane adds a single command, which shows the resource name.
            var resourceName = pane.Entries.Single(e => e.Action == "Add").Command;
            var parameter = new CommandParameter(null);
            Assert.True(resourceName.CanExecute(parameter, new Selection(_site, fpga), _host.Composition, _site));
            // CanExecute writes the resource name into the parameter's Text.
            Assert.Equal("RIO0", parameter.Text);
            Assert.Contains(pane.Entries, e => e.Action == "Remove" && e.Command == ConfigurationPaneCommands.DocumentationGroupCommand);

            var firmware = _chassis.QueryService<NationalInstruments.Design.CommandContentService>().OfType<FirmwareUpdateCommandContentService>().Single();
            // The firmware update service targets the chassis's controller.
            Assert.IsType<CrioSystemControllerKind>(firmware.GetFirmwareUpdateTarget(_chassis).Kind);

            using (Host.Toggles("SystemDesigner.FeatureToggle.RemoteSystemDiscovery"))
            {
                // A new host is started inside the toggle scope because the adapter item exists
                // only with discovery on.
                var host = Host.Start();
                var adapter = host.AddContent(host.CreateDiagram(), Host.Crio("UsbLanAdapterWholeDevice"));
                Assert.Equal(new[] { "Pane", "Remove" }, host.ShowConfigurationPane(adapter, _site).Entries.Select(e => e.Action));
            }
        }

        [Fact]
        public void ErrorsNameModulesInModesTheyDoNotSupportAndTheUnsupportedChassis()
        {
            // Slot 1 is RealTimeCpu, which this module supports, so it raises no error.
            AddModule(1, SlotProgramModes.RealTimeCpu);
            // Slot 3 is LabVIEWFpga, but this module supports only RealTimeCpu.
            var fpgaModule = AddModule(3, SlotProgramModes.RealTimeCpu);
            // Slot 4 is RealTimeScan, which CPU and FPGA support does not cover.
            var scanModule = AddModule(4, SlotProgramModes.RealTimeCpu | SlotProgramModes.LabVIEWFpga);
            var unsupported = _host.AddContent(_diagram, Host.Crio("cRIO-UnsupportedChassis"));

            var errors = _host.DetectErrors(_diagram);

            // The errors come in this order, and the slot-1 module has none.
            Assert.Equal(new ISystemModelContent[] { fpgaModule, scanModule, unsupported }, errors.Select(e => e.Content));
            Assert.Equal(new[] { "ModuleDoesNotSupportFPGA", "ModuleDoesNotSupportRealTimeScanMode", "UnsupportedCompactRioChassis" }, errors.Select(e => e.Message.MessageKey));
            Assert.Equal("This module does not support LabVIEW FPGA mode.", errors[0].Text);
            Assert.Equal("The chassis on this CompactRIO system is not supported.", errors[2].Text);
        }
    }
}
