/*
 * After a model swap, resizes the SlotProgramModes value of the new process to its count of
 * ChassisSlotKind content: unchanged when equal, truncated when smaller, otherwise extended. Extra
 * entries come from the catalog's list past the old count or, without a catalog value, are
 * RealTimeCpu. For example, 4 old modes and 8 slots with no catalog value gain four RealTimeCpu
 * entries.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
    internal class CrioChassisModelSwapCustomizationService : ModelSwapCustomizationService
    {
        public override void PostModelSwap(IProcess newProcess, object memento)
        {
            var oldModes = newProcess.GetValue<IReadOnlyList<SlotProgramModes>>(CrioSymbols.SlotProgramModes);
            var chassisSlotCount = newProcess.SelfAndDescendantContent.OfKind<ChassisSlotKind>().Count();
            if (oldModes.Count == chassisSlotCount)
            {
                return;
            }

            var newModes = CalculateNewSlotProgramModes(newProcess, oldModes, chassisSlotCount);
            newProcess.SetValue(CrioSymbols.SlotProgramModes, newModes);
        }

        private static IReadOnlyList<SlotProgramModes> CalculateNewSlotProgramModes(IProcess newProcess, IReadOnlyList<SlotProgramModes> oldModes, int newSlotCount)
        {
            if (newSlotCount < oldModes.Count)
            {
                // Keeps the first newSlotCount modes, dropping those of removed slots.
                return oldModes.Take(newSlotCount).ToList();
            }

            IEnumerable<SlotProgramModes> extraModes;
            if (newProcess.FindSystemModelFacade().TryGetCatalogValue(newProcess, CrioSymbols.SlotProgramModes, out IReadOnlyList<SlotProgramModes> catalogProgramModes))
            {
                extraModes = catalogProgramModes.Skip(oldModes.Count);
            }
            else
            {
                extraModes = Enumerable.Repeat(SlotProgramModes.RealTimeCpu, newSlotCount - oldModes.Count);
            }

            return oldModes.Concat(extraModes).ToList();
        }
    }
}
