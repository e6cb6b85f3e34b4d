/*
 * Builds catalog entries for C Series modules. One method creates a module root of the C Series
 * form-factor kind and gives it a single slot connector. The other creates a hidden root process
 * of the function kind that carries the given model name and the fixed "C Series Module" alias.
 */
using NationalInstruments.CompactRio.Resources;
using NationalInstruments.DAQmx.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
    internal static class CSeriesModuleBuilder
    {
        internal static void BuildCSeriesModule(ICatalogBuilderHelper helper, string catalogName)
        {
            var moduleHelper = helper.GetHighLevelHelper<IModuleHighLevelHelper>();
            var module = moduleHelper.CreateRoot(CSeriesModuleFormFactorKind.Name, @"C Series Module", catalogName, null, 1);
            moduleHelper.AddModuleConnector(module, new CSeriesSlotConnectorInfo());
        }

        internal static void BuildCSeriesModuleFunction(ICatalogBuilderHelper helper, string baseCatalogName, string modelName)
        {
            // The suffix must match the one each function catalog item appends to form its XML
            // name, so "NI_9201" becomes "NI_9201.Function".
            string localName = baseCatalogName + ".Function";
            var tree = helper.CreateCatalogItem(localName);
            var root = helper.CreateRootProcess<CSeriesModuleFunctionKind>(tree, localName);
            helper.SetValue(root, Symbols.Hidden, true);
            helper.SetValue(root, Symbols.AliasName, @"C Series Module");
            helper.SetValue(root, Symbols.ModelName, modelName);
        }
    }
}
