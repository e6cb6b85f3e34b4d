/*
 * Tests the CompactRIO plug-in's diagram services by driving a host from the Host test helper and
 * checking what each service answers. xUnit creates a new instance of the class for every test, so
 * the constructor gives each test its own host, an empty diagram and a cRIO-9045 chassis. Tests
 * place modules in numbered slots, change the chassis's per-slot program modes through SetMode, or
 * swap the chassis model. They then query the content for a service, such as icons, labels,
 * aliases, envoys, connectivity, ports or the palette, and assert on its answers and on the
 * contents listed in _host.Refreshed.
 */
using System;
using System.Linq;
using NationalInstruments.CompactRio.SystemDesign.SystemDiagram;
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.DAQmx.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemDesigner;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.CompactRio.SystemDesign.Tests
{
    public class DiagramServiceTests
    {
        private readonly SystemDesignerHost _host = Host.Start();
        private readonly SystemModelFacade _diagram;
        private readonly SystemModelContent _chassis;

        public DiagramServiceTests()
        {
            _diagram = _host.CreateDiagram();
            // The cRIO-9045 is the eight-slot model here: after swapping back to it the first test
            // expects eight slot modes.
            _chassis = _host.AddContent(_diagram, Host.Crio("cRIO-9045"));
        }

        /// <summary>
        /// Slots are numbered from 1, so slot 3 maps to list index 2. The whole list is read, one
        /// entry is changed and the whole list is written back, so its length stays equal to the
        /// chassis's slot count.
        /// </summary>
        private void SetMode(int slot, SlotProgramModes mode)
        {
            var modes = _chassis.GetValue(CrioSymbols.SlotProgramModes).ToList();
            modes[slot - 1] = mode;
            _chassis.SetValue(CrioSymbols.SlotProgramModes, modes);
        }

        [Fact]
        public void ModelSwapKeepsModulesAndFitsTheSlotModesToTheNewSlotCount()
        {
            // Trace: the module sits in slot 3 and slot 3 becomes FPGA, so index 2 of the mode
            // list is the only entry that is not RealTimeCpu.
            var module = _host.AddContent(_diagram, Host.Crio("NI_9401"), _chassis.Slot(3));
            SetMode(3, SlotProgramModes.LabVIEWFpga);

            // SwapModel returns the new chassis content, and the test keeps using that return
            // value rather than _chassis.
            var smaller = _host.SwapModel(_chassis, Host.Crio("cRIO-9053"));

            // A four-entry result means the cRIO-9053 has four slots: slots 5 to 8 are dropped,
            // and the FPGA mode at index 2 survives. Both sides are compared by enum name.
            Assert.Equal(new[] { SlotProgramModes.RealTimeCpu, SlotProgramModes.RealTimeCpu, SlotProgramModes.LabVIEWFpga, SlotProgramModes.RealTimeCpu }.Select(m => m.ToString()),
                smaller.GetValue(CrioSymbols.SlotProgramModes).Select(m => m.ToString()));
            // The module is not removed by the swap. It is re-parented to slot 3 of the new
            // chassis.
            Assert.Same(smaller.Slot(3), module.Parent);
            Assert.Equal("cRIO-9053", smaller.GetModelName());

            var larger = _host.SwapModel(smaller, Host.Crio("cRIO-9045"));

            // Growing back to eight slots keeps the first four modes and fills the new slots with
            // RealTimeCpu, so index 7 is RealTimeCpu.
            Assert.Equal(8, larger.GetValue(CrioSymbols.SlotProgramModes).Count);
            Assert.Equal(SlotProgramModes.LabVIEWFpga, larger.GetValue(CrioSymbols.SlotProgramModes)[2]);
            Assert.Equal(SlotProgramModes.RealTimeCpu, larger.GetValue(CrioSymbols.SlotProgramModes)[7]);
        }

        [Fact]
        public void SlotModeChangeRefreshesItsModuleWhichShowsTheGlyphOfItsMode()
        {
            var module = _host.AddContent(_diagram, CompactDAQModuleCatalogItem.Name, _chassis.Slot(2));
            // A second module in slot 5 lets the test check that a change to slot 2 refreshes only
            // the module in slot 2.
            _host.AddContent(_diagram, CompactDAQModuleCatalogItem.Name, _chassis.Slot(5));
            var icons = module.QueryService<SystemDiagramIconService>().Single();
            // With no mode set, slot 2 is in RealTimeCpu mode, and the parts view shows the
            // real-time glyph.
            Assert.EndsWith("Resources/SlotModeGlyphs/PartsView_RealTime_24x24.xml", icons.GetPartsViewIcon(module).ToString());

            SetMode(2, SlotProgramModes.LabVIEWFpga);

            Assert.Equal(new ISystemModelContent[] { module }, _host.Refreshed);
            // The table view icon is a pack URI into the plug-in's own assembly. The next line
            // checks that this resource can really be opened from Host.Plugin.
            Assert.Equal("pack://application:,,,/NationalInstruments.CompactRio.SystemDesign;component/Resources/SlotModeGlyphs/Palette_FPGA_16x16.xml", icons.GetTableViewIcon(module).ToString());
            Assert.NotNull(ResourceHelpers.OpenResource(icons.GetTableViewIcon(module), new[] { Host.Plugin }));
            // In RealTimeScan mode the module still has a custom icon but no parts view glyph, so
            // GetPartsViewIcon gives null.
            SetMode(2, SlotProgramModes.RealTimeScan);
            Assert.True(icons.HasCustomIcon(module));
            Assert.Null(icons.GetPartsViewIcon(module));
        }

        [Fact]
        public void RefreshNamesNothingWhenTheSlotCountChanges()
        {
            _host.AddContent(_diagram, CompactDAQModuleCatalogItem.Name, _chassis.Slot(1));

            // The written list has one entry while the chassis has eight slots. When the list
            // length does not match, no module is named for refresh.
            _chassis.SetValue(CrioSymbols.SlotProgramModes, new[] { SlotProgramModes.LabVIEWFpga });

            Assert.Empty(_host.Refreshed);
        }

        [Fact]
        public void ChassisLabelsShowTheControllerAliasAndModelName()
        {
            var labels = _chassis.QueryService<LabelService>().Single();
            var controller = _chassis.Subprocesses.OfKind<CrioSystemControllerKind>().Single();

            Assert.Equal(new[] { "$hardwareName, $modelName", "$hardwareName", "$modelName", "$aliasName" }, labels.GetLabelOptions(_chassis).Select(o => o.RawValue));
            // The first option's raw value is "$hardwareName, $modelName", and it is shown to the
            // user as "Hostname, Model".
            Assert.Equal("Hostname, Model", labels.GetLabelOptions(_chassis).First().DisplayName);
            // No alias is set yet, so the hostname part and its comma drop out and only the model
            // name is left.
            Assert.Equal("cRIO-9045", labels.GetLabelString("$hardwareName, $modelName", _chassis));
            // The controller is the only descendant whose changes affect the chassis labels, which
            // is why setting its alias changes the label strings below.
            Assert.Equal(new ISystemModelContent[] { controller }, labels.GetDescendantContentsAffectingLabels(_chassis));

            controller.SetValue(DiscoverySymbols.HardwareAlias, "crio-lab");

            Assert.Equal("crio-lab, cRIO-9045", labels.GetLabelString("$hardwareName, $modelName", _chassis));
            Assert.Equal("crio-lab", labels.GetLabelString("$hardwareName", _chassis));
            Assert.Equal("Chassis name", _chassis.QueryService<HardwareAliasDisplayService>().Single().Label);
        }

        [Fact]
        public void ChassisAliasMustBeAHostnameAndDefaultsToCrio1()
        {
            var aliases = _chassis.QueryService<HardwareAliasService>().First();

            Assert.Equal("cRIO1", aliases.GetDefaultHardwareAlias(_chassis));
            // The rules shown here: an underscore inside the name is accepted, a leading
            // underscore is rejected, and a hyphen is rejected.
            Assert.True(aliases.ValidateHardwareAlias("cRIO_2", _chassis, out _));
            Assert.False(aliases.ValidateHardwareAlias("_cRIO", _chassis, out var message));
            Assert.StartsWith("The hostname is not valid.", message);
            Assert.False(aliases.ValidateHardwareAlias("crio-2", _chassis, out _));
        }

        [Fact]
        public void ChassisGetsANameScopeBoundToItsDefinitionAndModulesContentReferences()
        {
            var envoys = _host.GetEnvoys(_diagram);
            var inSlot = _host.AddContent(_diagram, Host.Crio("NI_9401"), _chassis.Slot(3));
            var loose = _host.AddContent(_diagram, Host.Crio("NI_9205"));

            var scope = envoys.GetAssociatedEnvoy(_chassis);
            Assert.IsType<CrioChassisDefinition>(scope.ReferenceDefinition);
            // While the chassis has no alias, the chassis definition finds it under its model
            // name.
            Assert.Same(_chassis, scope.ReferenceDefinition.FindContent("cRIO-9045"));
            var function = inSlot.Subprocesses.OfKind<CSeriesModuleFunctionKind>().Single();
            var reference = envoys.GetAssociatedEnvoy(function);
            // A module's function in a slot is named after the slot (slot 3 gives "Mod3"). Its
            // envoy hangs under the chassis's scope and is not persistent.
            Assert.Equal("Mod3", reference.Name.Last);
            Assert.Same(scope, reference.Parent);
            Assert.False(reference.IsPersistent);
            // A module outside any chassis is named from its model name instead: NI_9205 gives
            // "NI9205".
            Assert.Equal("NI9205", envoys.GetAssociatedEnvoy(loose.Subprocesses.Single(p => p.Kind is CSeriesModuleFunctionKind)).Name.Last);

            function.SetValue(DiscoverySymbols.HardwareAlias, "Counter");
            // An alias on the function renames its reference at once.
            Assert.Equal("Counter", reference.Name.Last);
            inSlot.SetValue(DiscoverySymbols.HardwareAlias, "Inputs");
            var swapped = _host.SwapModel(_chassis, Host.Crio("cRIO-9045"));
            // After the swap, the function's envoy is looked up again. It now takes the module's
            // alias "Inputs" rather than the function's own "Counter", and its parent is the envoy
            // of the swapped chassis.
            Assert.Equal("Inputs", envoys.GetAssociatedEnvoy(function).Name.Last);
            Assert.Same(envoys.GetAssociatedEnvoy(swapped), envoys.GetAssociatedEnvoy(function).Parent);
        }

        [Fact]
        public void FpgaTargetGetsANameScopeWithItsNameScopingInfo()
        {
            var fpga = _chassis.SelfAndDescendantContent.OfKind<CrioFpgaKind>().Single();
            var target = _host.GetEnvoys(_diagram).GetAssociatedEnvoy(fpga);
            Assert.Equal("FPGA", target.Name.Last);
            Assert.Same(_host.GetEnvoys(_diagram).GetAssociatedEnvoy(_chassis), target.Parent);
            // Name scoping info is offered only after the FPGA binding keyword is added to the
            // target.
            Assert.Empty(target.QueryService<IProvideNameScopingInfo>());

            target.ChangeBindingKeywords(new[] { (BindingKeyword)CrioPaletteConstants.CompactRioFpgaTargetBindingKeyword }, Enumerable.Empty<BindingKeyword>());

            var info = target.QueryService<IProvideNameScopingInfo>().Single();
            Assert.Equal("FPGA", info.TargetScopeDisplayName);
            Assert.Equal(string.Empty, info.DocumentLanguageName);
        }

        [Fact]
        public void ModuleFunctionConnectsToItsChildrenAndChassisPortsComeFromTheController()
        {
            var module = _host.AddContent(_diagram, Host.Crio("NI_9401"), _chassis.Slot(1));
            var function = module.Subprocesses.OfKind<CSeriesModuleFunctionKind>().Single();
            var controller = _chassis.Subprocesses.OfKind<CrioSystemControllerKind>().Single();
            var port = new SystemModelContent(_host.GetKind(typeof(CSeriesConnectorPortKind)), "Port", _host.Services);
            ((SystemModelContent)function).Add(port);
            var container = new SystemModelContent(_host.GetKind(typeof(RSeriesIOContainerKind)), "IO", _host.Services);
            container.Add(new SystemModelContent(_host.GetKind(typeof(CSeriesModuleFunctionKind)), "IO.Function", _host.Services));

            // The function's connected neighbours are its own ports followed by the function
            // itself, in that order.
            Assert.Equal(new IProcess[] { port, (IProcess)function }, function.QueryService<IConnectivityService>().Single().GetConnectedNeighbors((IProcess)function));
            // For an R Series IO container, the connected neighbours are exactly its subprocesses.
            Assert.Equal(container.Subprocesses, container.QueryService<IConnectivityService>().Single().GetConnectedNeighbors(container));
            // The cast assumes that the chassis's port management service is the flexible one. The
            // chassis's connectors are the controller's four connector ports.
            var ports = ((FlexiblePortManagementService)_chassis.QueryService<PortManagementService>().Single()).GetConnectors(_chassis);
            Assert.Equal(controller.Subprocesses.OfKind<ConnectorPortKind>(), ports);
            Assert.Equal(4, ports.Count());
        }

        [Fact]
        public void PaletteListsCrioChassisCSeriesAndToggledRSeriesWithTheirNames()
        {
            var palette = _host.ListPalette();

            var chassisCategory = palette.Single(e => e.Type == typeof(CrioChassisPaletteCategory));
            Assert.Equal("CompactRIO", chassisCategory.DisplayName);
            Assert.Equal(typeof(CSeriesPaletteCategory), chassisCategory.ParentCategory);
            // Fifteen catalog items sit directly under the CompactRIO chassis category. Entries
            // without a catalog name are categories and are not counted.
            Assert.Equal(15, palette.Count(e => e.ParentCategory == typeof(CrioChassisPaletteCategory) && e.CatalogName != null));
            Assert.Equal("cRIO-9045 CompactRIO Controller", palette.Single(e => e.CatalogName == Host.Crio("cRIO-9045")).DisplayName);
            Assert.Equal("C Series modules", palette.Single(e => e.Type == typeof(CSeriesModulesPaletteCategory)).DisplayName);
            // Without the feature toggle, no R Series item appears in the palette.
            Assert.DoesNotContain(palette, e => e.Type == typeof(Pxie7820RDisplayInfo));

            using (Host.Toggles("CompactRio.FeatureToggle.SystemDesignerRSeriesSupport"))
            {
                // Host.Start is called inside the using block, so this palette comes from a host
                // started while the toggle is on. It lists the two R Series items in this order.
                var rSeries = Host.Start().ListPalette().Where(e => e.ParentCategory == typeof(RSeriesModulesPaletteCategory));
                Assert.Equal(new[] { "PXIe-7820R", "PXIe-7821R" }, rSeries.Select(e => e.DisplayName));
            }
        }
    }
}
