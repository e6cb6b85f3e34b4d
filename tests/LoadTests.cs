/*
 * Checks that the plug-in composes into a fresh host and that its catalog templates build the
 * expected structure: chassis slots, controller ports and FPGA, module functions, and items that
 * appear only with a feature toggle on. Each toggle test first confirms the item is missing from a
 * host started without the toggle, then starts a second host inside Host.Toggles. The last test
 * runs the Example program's Main with the console redirected, and checks both the exit codes and
 * the printed text.
 */
using System;
using System.IO;
using System.Linq;
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.Restricted.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDesigner;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.CompactRio.SystemDesign.Tests
{
    public class LoadTests
    {
        private const string RSeriesToggle = "CompactRio.FeatureToggle.SystemDesignerRSeriesSupport";
        private const string DiscoveryToggle = "SystemDesigner.FeatureToggle.RemoteSystemDiscovery";

        [Fact]
        public void PluginPartsAreComposedInTheHost()
        {
            var host = Host.Start();

            Assert.Contains(host.Kinds, k => k is CrioChassisKind);
            Assert.Contains(host.Kinds, k => k is CSeriesModuleFunctionKind);
            // The symbols export must be tagged with the same namespace name that Host.Crio
            // qualifies names with.
            Assert.Contains(host.Composition.GetExports<SymbolsExport>(), e => e.Value is CrioSymbols && (string)e.Metadata["NamespaceName"] == Host.Crio("x").NamespaceName);
            var schema = host.Composition.GetExports<NamespaceSchema>().Select(e => e.Value).OfType<CrioSystemModelNamespaceSchema>().Single();
            Assert.Equal(new Version(8, 1, 0, 1), schema.Version);
            // Exactly three builders come from the plug-in assembly, so adding or removing one
            // there changes this count.
            Assert.Equal(3, host.Builders.Count(b => b.GetType().Assembly == Host.Plugin));
            Assert.Contains(Host.Crio("cRIO-9045"), host.CatalogItems.Keys);
            Assert.Contains(Host.Crio("NI_9401.Function"), host.CatalogItems.Keys);
            // The item map resolves a hardware identifier to the catalog name of the chassis with
            // that product id.
            Assert.True(host.ItemMap.TryGetCatalogItemName(new HardwareIdentifier(0, 0, 31274), out var chassis));
            Assert.Equal(Host.Crio("cRIO-9058"), chassis);
            Assert.Single(host.Composition.GetExports<IRemoteSystemFilter>());
            Assert.Single(host.Composition.GetExports<NationalInstruments.Core.IAssemblyResources>());
            Assert.Contains(host.Composition.GetExports<object>(), e => e.Value is CompactRioFeatureToggles);
        }

        [Fact]
        public void CrioChassisItemBuildsSlotsControllerPortsAndFpga()
        {
            var chassis = Host.Start().GetCatalogTemplate(Host.Crio("cRIO-9045"));

            var slots = chassis.SelfAndDescendantContent.OfKind<ChassisSlotKind>().ToList();
            // Slot numbers run from 1 to 8, and the default list holds one RealTimeCpu per slot,
            // so list index i belongs to slot i + 1.
            Assert.Equal(Enumerable.Range(1, 8), slots.Select(s => s.GetValue(Symbols.SlotNumber)));
            Assert.Equal(Enumerable.Repeat(SlotProgramModes.RealTimeCpu, 8), chassis.GetValue(CrioSymbols.SlotProgramModes));
            Assert.Equal("cRIO-9045", chassis.GetModelName());
            var controller = (IProcess)chassis.Subprocesses.OfKind<CrioSystemControllerKind>().Single();
            // The controller is hidden, yet it still counts as a system controller for discovery.
            Assert.True(controller.GetValue(Symbols.Hidden));
            Assert.True(DiscoveryUtilities.IsSystemController(controller));
            Assert.Equal(2, controller.Subprocesses.OfKind<NetworkPortKind>().Count());
            Assert.Single(controller.Subprocesses.OfKind<SerialPortKind>());
            Assert.Contains(controller.Subprocesses, p => p.GetValue(Symbols.ConnectorType) == UsbConnectorCatalogItem.Name);
            Assert.Equal("Built-in FPGA", controller.Subprocesses.OfKind<CrioFpgaKind>().Single().GetModelName());
        }

        [Fact]
        public void SmallerChassisHasFourSlotsOneNetworkPortAndNoSerialPort()
        {
            // This four-slot chassis is the one the Example run below uses, so slot 5 is out of
            // range there.
            var chassis = Host.Start().GetCatalogTemplate(Host.Crio("cRIO-9053"));

            var controller = chassis.Subprocesses.OfKind<CrioSystemControllerKind>().Single();
            Assert.Equal(4, chassis.SelfAndDescendantContent.OfKind<ChassisSlotKind>().Count());
            Assert.Single(controller.Subprocesses.OfKind<NetworkPortKind>());
            Assert.Empty(controller.Subprocesses.OfKind<SerialPortKind>());
        }

        [Fact]
        public void CSeriesModuleItemBuildsWithItsFunctionAndFitsASlot()
        {
            var host = Host.Start();
            var diagram = host.CreateDiagram();
            var chassis = host.AddContent(diagram, Host.Crio("cRIO-9045"));
            var module = host.AddContent(diagram, Host.Crio("NI_9205"));

            host.PutInSlot(chassis.Slot(2), module);

            var function = module.Subprocesses.OfKind<CSeriesModuleFunctionKind>().Single();
            Assert.Equal("9205", function.GetModelName());
            Assert.True(function.GetValue(Symbols.Hidden));
            // PutInSlot makes the slot the module's parent.
            Assert.Same(chassis.Slot(2), module.Parent);
        }

        [Fact]
        public void RSeriesBoardsNeedTheirToggleAndBuildAHiddenFpgaBoard()
        {
            // Without the toggle, the R Series items are missing from the catalog.
            Assert.DoesNotContain(Host.Crio("PXIe-7820R"), Host.Start().CatalogItems.Keys);
            using (Host.Toggles(RSeriesToggle))
            {
                // The host is started inside the toggle scope so that the board is in its catalog.
                var host = Host.Start();
                Assert.True(CompactRioFeatureToggles.IsSystemDesignerRSeriesSupportEnabled);

                var board = host.GetCatalogTemplate(Host.Crio("PXIe-7822R"));

                var fpga = board.Subprocesses.OfKind<RSeriesBoardKind>().Single();
                Assert.True(fpga.GetValue(Symbols.Hidden));
                Assert.Equal("7822", fpga.GetModelName());
                Assert.Equal("PXIe-7822R", board.GetModelName());
            }
        }

        [Fact]
        public void UsbLanAdapterNeedsDiscoveryToggleAndHasAReadOnlyAlias()
        {
            Assert.DoesNotContain(Host.Crio("UsbLanAdapterWholeDevice"), Host.Start().CatalogItems.Keys);
            using (Host.Toggles(DiscoveryToggle))
            {
                var adapter = Host.Start().GetCatalogTemplate(Host.Crio("UsbLanAdapterWholeDevice"));

                Assert.IsType<CrioUsbDeviceKind>(adapter.Kind);
                // A USB adapter's hardware alias is marked read-only.
                Assert.True(adapter.GetValue(DiscoverySymbols.IsHardwareAliasReadOnly));
            }
        }

        [Fact]
        public void ExampleBuildsAChassisWithModulesAndRefusesUnknownNames()
        {
            var output = new StringWriter();
            var error = new StringWriter();
            // The console writers are swapped so that Main's output and error text can be read
            // back. The finally block puts fresh writers on the standard streams even when an
            // assertion fails.
            Console.SetOut(output);
            Console.SetError(error);
            try
            {
                // Main returns 0 for a valid chassis and slot. It returns 1 both for slot 5 on
                // this four-slot chassis and for an unknown chassis name.
                Assert.Equal(0, Example.Program.Main(new[] { "cRIO-9053", "2=NI_9401" }));
                Assert.Equal(1, Example.Program.Main(new[] { "cRIO-9053", "5=NI_9401" }));
                Assert.Equal(1, Example.Program.Main(new[] { "cRIO-9999" }));
            }
            finally
            {
                Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
                Console.SetError(new StreamWriter(Console.OpenStandardError()) { AutoFlush = true });
            }

            // The slot itself has no model name, so nothing follows model in its line. The module
            // placed there is printed as its function item.
            Assert.Contains("Slot 2 [Process.ChassisSlot] alias Slot 2, model , mode RealTimeCpu", output.ToString());
            Assert.Contains("NI_9401.Function [Process.CSeriesModuleFunction]", output.ToString());
            Assert.Contains("has no slot 5", error.ToString());
            Assert.Contains("cRIO-9999", error.ToString());
        }
    }
}
