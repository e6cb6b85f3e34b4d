/*
 * Builds an R Series board catalog item. It creates a root form-factor process with a nested board
 * process, gives the root a display model name and context help, and adds a PXIe peripheral module
 * connector. The board is hidden and gets the FPGA alias and the bare model name.
 */
using System.Linq;
using NationalInstruments.CompactRio.Resources;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
    internal static class RSeriesBuilder
    {
        /// <summary>
        /// Passed to CreateRoot and also set on the board process, so both carry "FPGA".
        /// </summary>
        public const string DefaultFpgaTargetAliasName = "FPGA";

        internal static void BuildRSeries(ICatalogBuilderHelper builder, string catalogName, string displayName, string modelName)
        {
            IModuleHighLevelHelper highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var rootProcess = highLevelHelper.CreateRoot(RSeriesBoardFormFactorKind.Name, RSeriesBoardKind.Name, DefaultFpgaTargetAliasName, catalogName);
            builder.SetValue(rootProcess, NationalInstruments.SystemModel.Symbols.ModelName, LocalizedStrings.DisplayModelNamePrefix + displayName);
            // The help key is "PXIe-" plus the model number, so "7820" gives "PXIe-7820".
            builder.SetValue(rootProcess, NationalInstruments.SystemModel.Symbols.ContextHelpInfo, new ContextHelpProperty("PXIe-" + modelName, "Model", null, null));
            // First() throws if CreateRoot produced no board-kind process; it depends on
            // RSeriesBoardKind.Name being passed above.
            var boardProcess = rootProcess.SelfAndDescendantProcesses.OfKind<RSeriesBoardKind>().First();
            highLevelHelper.AddModuleConnector(rootProcess, new SlotConnectorInfo("ModuleConnector.Process", PxiePeripheralConnectorCatalogItem.Name));
            builder.SetValue(boardProcess, NationalInstruments.SystemModel.Symbols.Hidden, true);
            builder.SetValue(boardProcess, NationalInstruments.SystemModel.Symbols.AliasName, DefaultFpgaTargetAliasName);
            // The board gets only the model number, for example "7820", while the root gets the
            // prefix plus the display name.
            builder.SetValue(boardProcess, NationalInstruments.SystemModel.Symbols.ModelName, modelName);
        }
    }
}
