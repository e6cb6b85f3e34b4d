/*
 * Decides which modules to redraw when a chassis's slot program modes change. An update to another
 * symbol, an update with a null side, or old and new lists of different lengths yields nothing.
 * Otherwise the chassis slots under the content are paired by position with the old and new mode
 * lists, and the modules of each slot whose mode differs are returned.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments;
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Unification;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// SystemDiagram refresh service for the WebConnected/ComboChassis SlotProgramMode Symbol.
    /// </summary>
    internal class CrioComboChassisSystemDiagramVisualRefreshService : SystemDiagramVisualRefreshService
    {
        /// <inheritdoc/>
        public override IEnumerable<ISystemModelContent> GetContentToRefresh(ISystemModelContent content, SymbolValueUpdate symbolValueUpdate)
        {
            // Only refresh views when changing the SlotProgramModes Symbol.
            if ((symbolValueUpdate.Symbol != CrioSymbols.SlotProgramModes) ||
                (symbolValueUpdate.OldValue == null) ||
                (symbolValueUpdate.NewValue == null))
            {
                return Enumerable.Empty<ISystemModelContent>();
            }

            // Both values are taken to be per-slot lists in the same order as the slot enumeration
            // below; a value of another type makes the cast throw.
            var oldValues = (IReadOnlyList<SlotProgramModes>)symbolValueUpdate.OldValue;
            var newValues = (IReadOnlyList<SlotProgramModes>)symbolValueUpdate.NewValue;

            if (oldValues.Count != newValues.Count)
            {
                return Enumerable.Empty<ISystemModelContent>();
            }

            // Only refresh devices that are changing values.
            return ((IProcess)content).SelfAndDescendantProcesses.OfKind<ChassisSlotKind>()
                .Where((s, i) => oldValues[i] != newValues[i])
                .SelectMany(s => s.Subprocesses.OfKind<ModuleKind>());
        }
    }
}
