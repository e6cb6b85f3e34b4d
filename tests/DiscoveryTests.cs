/*
 * Drives discovery of one SimulatedCrio into the host's discovery model and checks what the
 * plug-in builds from it, how a diagram chassis is paired with the discovered one, and what gets
 * written back to the device. Most tests call Discover first and then build a diagram chassis
 * through DiagramMatchingTheDevice, whose controller alias and slot-1 model name line up with the
 * device. Deployment and troubleshooting results are read from the device's Written and
 * OperationsRun lists and from the dialogs recorded on the DocumentEditSite. xUnit builds a new
 * class instance for every test, so host, site and device start fresh each time.
 */
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CompactRio.SystemDesign.SystemDiagram;
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.DAQmx.SystemDesign.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemDesigner;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Filters;
using Xunit;

namespace NationalInstruments.CompactRio.SystemDesign.Tests
{
    public class DiscoveryTests
    {
        /// <summary>
        /// Raw per-slot mode values as the device reports and receives them. Each is a single bit,
        /// so a module's supported modes combine them with |, as in Cpu | Fpga below. The
        /// assertions show them arriving as RealTimeCpu, RealTimeScan and LabVIEWFpga.
        /// </summary>
        private const uint Cpu = 1, Scan = 2, Fpga = 4;
        private readonly SystemDesignerHost _host = Host.Start();
        private readonly DocumentEditSite _site = new DocumentEditSite();
        /// <summary>
        /// Eight slot modes, with slot 2 in Scan and every other slot in Cpu, plus modules in slots
        /// 1 and 2. The slot-1 module's product id is the model name DiagramMatchingTheDevice gives
        /// its module. The slot-2 module refuses self-test, which the troubleshooting test depends
        /// on.
        /// </summary>
        private readonly SimulatedCrio _device = new SimulatedCrio(30948, "01A2B3C4", "crio-lab", new[] { Cpu, Scan, Cpu, Cpu, Cpu, Cpu, Cpu, Cpu }, "RIO0",
            new SimulatedModule { ProductId = 28976, Slot = 1, SupportedProgramModes = Cpu | Fpga },
            new SimulatedModule { ProductId = 29771, Slot = 2, SupportedProgramModes = Cpu | Scan, SupportsSelfTest = false });

        /// <summary>
        /// Single throws unless discovery produced exactly one root item, so every use also asserts
        /// that exactly one chassis was found.
        /// </summary>
        private ISystemModelContent Found => _host.Discovery.Model.Root.Children.Single();

        /// <summary>A diagram cRIO-9045 whose controller has the device's hostname, with a module in slot 1.</summary>
        private (SystemModelContent Chassis, SystemModelContent Module) DiagramMatchingTheDevice()
        {
            var diagram = _host.CreateDiagram();
            var chassis = _host.AddContent(diagram, Host.Crio("cRIO-9045"));
            // The diagram chassis is paired with the discovered one by this controller alias.
            // Setting it to anything but the device's hostname makes FindMatchingDiscoveryContent
            // return null.
            chassis.Subprocesses.OfKind<CrioSystemControllerKind>().Single().SetValue(DiscoverySymbols.HardwareAlias, "crio-lab");
            var module = _host.AddContent(diagram, CompactDAQModuleCatalogItem.Name);
            // The model name is the slot-1 module's product id written as text, which pairs this
            // diagram module with that discovered module.
            module.SetValue(Symbols.ModelName, "28976");
            _host.PutInSlot(chassis.Slot(1), module);
            return (chassis, module);
        }

        [Fact]
        public void DiscoveryCreatesTheChassisWithControllerFpgaAndModules()
        {
            _host.Discovery.Discover(_device);

            var chassis = Found;
            // The device's product id must resolve to this catalog item, and discovery builds the
            // chassis from it.
            Assert.Equal(Host.Crio("cRIO-9045"), chassis.CatalogName);
            // The device reports Scan for slot 2, so index 1 of the zero-based mode list must be
            // RealTimeScan. The list holds one entry per reported slot, eight here.
            Assert.Equal(SlotProgramModes.RealTimeScan, chassis.GetValue(CrioSymbols.SlotProgramModes)[1]);
            Assert.Equal(8, chassis.GetValue(CrioSymbols.SlotProgramModes).Count);
            Assert.Equal("01A2B3C4", chassis.GetValue(DiscoverySymbols.SerialNumber));
            Assert.Equal("crio-lab", chassis.SelfAndDescendantContent.OfKind<CrioSystemControllerKind>().Single().GetValue(DiscoverySymbols.HardwareAlias));
            var fpga = chassis.SelfAndDescendantContent.OfKind<CrioFpgaKind>().Single();
            // The FPGA takes its resource name from the device's resource name.
            Assert.Equal("RIO0", fpga.GetValue(CrioSymbols.ResourceName));
            // The slot-2 module's raw Cpu | Scan arrives as the matching combination of flags.
            Assert.Equal(SlotProgramModes.RealTimeCpu | SlotProgramModes.RealTimeScan, chassis.Slot(2).SelfAndDescendantContent.OfKind<CompactDAQModuleKind>().Single().GetValue(CrioSymbols.SupportedModuleProgramModes));
        }

        [Fact]
        public void DiscoveryCreatesNothingForAnUnknownModelOrWithoutAChassisResource()
        {
            // Setting the chassis resource's ConnectsToBusType to zero is how this device is made
            // to count as having no chassis resource. The other device carries a product id that
            // the test expects to resolve to no catalog item.
            var noChassis = new SimulatedCrio(30948, "2", "lonely", new[] { Cpu }, "RIO2");
            ((PropertyBag)noChassis.GetBagForResource(noChassis.ChassisResource)).SetProperty(AttributeTag.ConnectsToBusType, 0u);

            _host.Discovery.Discover(new SimulatedCrio(12345, "1", "other", new[] { Cpu }, "RIO1"));
            _host.Discovery.Discover(noChassis);

            // Neither discovery may leave anything behind, so the root must be empty after both.
            Assert.Empty(_host.Discovery.Model.Root.Children);
        }

        [Fact]
        public void FilterAcceptsOnlyCrioSystemsOnLinuxWhoseProductIsACatalogItem()
        {
            // The filter accepts the shared device as it is built. Each change below then breaks
            // one condition: an unknown product id, an ARM architecture, or the cDAQ device class.
            var filters = new RemoteSystemFilters(_host.Composition);

            Assert.True(filters.IsSupported(_device));
            Assert.False(filters.IsSupported(new SimulatedCrio(12345, "1", "x", new[] { Cpu }, "RIO1")));
            _device.OperatingSystemArchitecture = "NI-Linux ARM";
            Assert.False(filters.IsSupported(_device));
            // The architecture is set back to x64 first, so that only the device class causes the
            // last rejection.
            _device.OperatingSystemArchitecture = "NI-Linux x64";
            _device.DeviceClass = "cDAQ";
            Assert.False(filters.IsSupported(_device));
        }

        [Fact]
        public void DiagramChassisMatchesByControllerAliasAndTakesTheDiscoveredIdentity()
        {
            _host.Discovery.Discover(_device);
            var (chassis, module) = DiagramMatchingTheDevice();
            var fpga = chassis.SelfAndDescendantContent.OfKind<CrioFpgaKind>().Single();
            // The diagram FPGA gets a different alias so that the update below can be seen
            // replacing it.
            fpga.SetValue(Symbols.AliasName, "MyFpga");

            // Both the chassis and its FPGA resolve to the very instances held in the discovery
            // model.
            Assert.Same(Found, chassis.FindMatchingDiscoveryContent());
            Assert.Same(Found.SelfAndDescendantContent.OfKind<CrioFpgaKind>().Single(), fpga.FindMatchingDiscoveryContent());
            // Mod1 is the alias carried by the discovered slot-1 module. The diagram module
            // reports it through its match.
            Assert.Equal("Mod1", module.GetDiscoveryContentHardwareAlias());
            // UpdateFromDiscovery copies the discovered identity onto the diagram: the serial
            // number, and the discovered FPGA's alias FPGA, which overwrites MyFpga.
            _host.UpdateFromDiscovery(chassis);
            Assert.Equal("01A2B3C4", chassis.GetValue(DiscoverySymbols.SerialNumber));
            Assert.Equal("FPGA", fpga.AliasName);

            // Changing only the controller alias breaks the match, which shows the alias alone
            // pairs the chassis.
            chassis.Subprocesses.OfKind<CrioSystemControllerKind>().Single().SetValue(DiscoverySymbols.HardwareAlias, "crio-other");
            Assert.Null(chassis.FindMatchingDiscoveryContent());
        }

        [Fact]
        public void ChangingAMatchedSlotModeDeploysOnlyThatSlotAndShowsTheResult()
        {
            _host.Discovery.Discover(_device);
            var (chassis, module) = DiagramMatchingTheDevice();
            // Diagram slot 1 is RealTimeCpu from the catalog template, and the device reports Cpu
            // for slot 1. Because the two agree, the change is deployed.
            var command = CrioSlotProgramModeCommands.CreateChassisSlotProgramModeCommand(chassis.Slot(1));
            var choice = (ChoiceCommandParameter)((ShellCommandInstance)command).CreateParameter();
            Assert.True(command.CanExecute(choice, new Selection(_site, chassis), _host.Composition, _site));

            choice.Value = SlotProgramModes.LabVIEWFpga;
            command.Execute(choice, new Selection(_site, chassis), _host.Composition, _site);

            // Exactly one write is made: the raw Fpga value to the first slot-mode tag. Slot 1
            // therefore maps to SlotProgramMode0, and unchanged slots are not sent.
            Assert.Equal(new[] { (SimulatedCrio.SlotProgramMode0, (SysProperty)Fpga) }, _device.Written.Select(w => (w.Tag, w.Value)));
            // The discovered model is updated along with the device.
            Assert.Equal(SlotProgramModes.LabVIEWFpga, Found.GetValue(CrioSymbols.SlotProgramModes)[0]);
            Assert.Equal(new[] { "Updating program mode", "Program mode updated" }, _site.ShownDialogs.Select(d => d.Caption));
            Assert.Equal("The slot program mode was updated successfully.", _site.ShownDialogs[1].Message);
        }

        [Fact]
        public async Task NothingIsDeployedWhenTheDiscoveredModeDifferedFromTheDiagram()
        {
            _host.Discovery.Discover(_device);
            var (chassis, _) = DiagramMatchingTheDevice();

            // The diagram's slot 2 is RealTimeCpu while the device reports Scan. The diagram
            // change is kept, but nothing is written to the device.
            await CrioSlotProgramModeCommands.UpdateSlotProgramModeAsync(chassis, chassis.Slot(2), SlotProgramModes.LabVIEWFpga);

            Assert.Equal(SlotProgramModes.LabVIEWFpga, chassis.GetValue(CrioSymbols.SlotProgramModes)[1]);
            Assert.Empty(_device.Written);
        }

        [Fact]
        public async Task DeploymentSendsTheCountAndChangedSlotsAndRemoteDeploymentEverySlot()
        {
            _host.Discovery.Discover(_device);
            var found = Found;
            var modes = found.GetValue(CrioSymbols.SlotProgramModes);
            var manager = _host.Composition.GetSharedExportedValue<IDeploymentManager>();
            // This copy differs from the discovered list only at index 7, which is slot 8. It is
            // passed as the new value, with the discovered list as the old value.
            var changed = modes.ToList();
            changed[7] = SlotProgramModes.LabVIEWFpga;

            await manager.DeployResourceChangesAsync("01A2B3C4", ResourceChangeDescriptor.CreateBuilder().WithMode(ResourceChangeMode.Deployment).WithContent(found)
                .WithSymbolValueChange(CrioSymbols.SlotProgramModes, modes, changed).Build(), ResourceDependencyMode.Deploy);
            // Deployment mode sends the slot count first and then only the changed slot's tag.
            // Index 7 gives SlotProgramMode0 + 7.
            Assert.Equal(new[] { AttributeTag.ProvidesNumSlots, SimulatedCrio.SlotProgramMode0 + 7 }, _device.Written.Select(w => w.Tag));

            // Written is cleared so that the next assertion sees only the second deployment.
            _device.Written.Clear();
            await manager.DeployResourceChangesAsync("01A2B3C4", ResourceChangeDescriptor.CreateBuilder().WithMode(ResourceChangeMode.RemoteSystemDeployment).WithContent(found).Build(), ResourceDependencyMode.Deploy);
            // RemoteSystemDeployment carries no value change, yet it writes the count and then all
            // eight slot tags in slot order.
            Assert.Equal(new[] { AttributeTag.ProvidesNumSlots }.Concat(Enumerable.Range(0, 8).Select(i => SimulatedCrio.SlotProgramMode0 + i)), _device.Written.Select(w => w.Tag));

            var fpga = found.SelfAndDescendantContent.OfKind<CrioFpgaKind>().Single();
            var result = await manager.DeployResourceChangesAsync("01A2B3C4", ResourceChangeDescriptor.CreateBuilder().WithMode(ResourceChangeMode.Deployment).WithContent(fpga).Build(), ResourceDependencyMode.Deploy);
            // Deploying the FPGA content alone has nothing to send and returns the shared
            // NoOperation instance.
            Assert.Same(ResourceChangeDeploymentResult.NoOperation, result);
        }

        [Fact]
        public async Task ResetRunsOnTheModuleInRealTimeCpuModeAndRestoresTheSlotMode()
        {
            _host.Discovery.Discover(_device);
            var (chassis, module) = DiagramMatchingTheDevice();
            // Slot 1 is put in LabVIEWFpga first and that write is then cleared, so the writes
            // checked afterwards belong to the reset alone.
            await CrioSlotProgramModeCommands.UpdateSlotProgramModeAsync(chassis, chassis.Slot(1), SlotProgramModes.LabVIEWFpga);
            _device.Written.Clear();
            var selection = new Selection(_site, module);
            var reset = CSeriesTroubleshootingCommands.ResetHardware;
            // Reset needs no choice, only a selected module, so an empty CommandParameter is
            // enough.
            Assert.True(reset.CanExecute(new CommandParameter(null), selection, _host.Composition, _site));

            reset.Execute(new CommandParameter(null), selection, _host.Composition, _site);

            Assert.Equal(new[] { "Reset" }, _device.OperationsRun.Select(o => o.Operation));
            // The slot is switched to Cpu for the reset and then back to Fpga, so the diagram mode
            // is unchanged afterwards.
            Assert.Equal(new SysProperty[] { Cpu, Fpga }, _device.Written.Select(w => w.Value));
            Assert.Equal(SlotProgramModes.LabVIEWFpga, chassis.GetValue(CrioSymbols.SlotProgramModes)[0]);
            // Dialogs from the earlier mode update are also recorded, so only those naming Mod1
            // are compared.
            Assert.Equal(new[] { "Resetting Mod1", "Mod1 was reset" }, _site.ShownDialogs.Where(d => d.Caption.Contains("Mod1")).Select(d => d.Caption));
        }

        [Fact]
        public async Task FailedSelfTestRestoresTheModeAndIsShown()
        {
            _host.Discovery.Discover(_device);
            var (chassis, module) = DiagramMatchingTheDevice();
            await CrioSlotProgramModeCommands.UpdateSlotProgramModeAsync(chassis, chassis.Slot(1), SlotProgramModes.LabVIEWFpga);
            // Adding SelfTest here makes that operation fail on the device.
            _device.FailingOperations.Add("SelfTest");
            _device.Written.Clear();
            var selection = new Selection(_site, module);

            CSeriesTroubleshootingCommands.SelfTestHardware.Execute(new CommandParameter(null), selection, _host.Composition, _site);

            // Cpu and then Fpga are written even though the self-test fails, so the mode is
            // restored on the failure path as well.
            Assert.Equal(new SysProperty[] { Cpu, Fpga }, _device.Written.Select(w => w.Value));
            Assert.Equal(SlotProgramModes.LabVIEWFpga, chassis.GetValue(CrioSymbols.SlotProgramModes)[0]);
            // Exactly one error dialog is shown, captioned with the operation and the module
            // alias.
            var error = _site.ShownDialogs.Single(d => d.IsError);
            Assert.Equal("Self-testing Mod1", error.Caption);
            Assert.Equal("SelfTest failed.", error.Message);
        }

        [Fact]
        public void TroubleshootingNeedsNoPendingEditAMatchAndDeviceSupport()
        {
            _host.Discovery.Discover(_device);
            var (chassis, module) = DiagramMatchingTheDevice();
            // This module pairs with the discovered slot-2 module, whose SupportsSelfTest is
            // false. Reset is therefore offered and SelfTest is not.
            var inSlot2 = _host.AddContent(chassis.Curator, CompactDAQModuleCatalogItem.Name);
            inSlot2.SetValue(Symbols.ModelName, "29771");
            _host.PutInSlot(chassis.Slot(2), inSlot2);
            // This module stays outside any slot, so it has no discovered match and gets no
            // troubleshooting.
            var loose = _host.AddContent(chassis.Curator, CompactDAQModuleCatalogItem.Name);
            bool Can(ICommandEx command, ISystemModelContent content) => command.CanExecute(new CommandParameter(null), new Selection(_site, content), _host.Composition, _site);

            Assert.True(Can(CSeriesTroubleshootingCommands.ResetHardware, inSlot2));
            Assert.False(Can(CSeriesTroubleshootingCommands.SelfTestHardware, inSlot2));
            Assert.False(Can(CSeriesTroubleshootingCommands.ResetHardware, loose));
            // A pending blocking edit on the site disables troubleshooting, even for the slot-1
            // module that matches and would otherwise qualify.
            _site.HasBlockingEditPending = true;
            Assert.False(Can(CSeriesTroubleshootingCommands.ResetHardware, module));
        }
    }
}
