using NationalInstruments.SourceModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{        
    internal class ChassisSlotProgramModeService : SlotProgramModeService
    { 
        /// <summary>
        /// Used to get the Slot Mode.
        /// </summary>
        /// <param name="content">The content whose slot mode should be found.</param>
        /// <returns>The mode for the slot .</returns>
        protected override SlotProgramModes GetSlotProgramModeForContent(ISystemModelContent content)
        {
            // Content outside a chassis has no slot, so it reports None.
            var chassis = GetOwningChassis(content);
            if (chassis == null)
            {
                return SlotProgramModes.None;
            }

            // A negative index means the content was not found in any slot of this chassis; it is
            // checked before indexing the mode array.
            var slot = GetSlotIndexInChassis(content, chassis);
            if (slot < 0)
            {
                return SlotProgramModes.None;
            }

            // Expects the chassis SlotProgramModes value to hold one entry per slot index.
            return chassis.GetValue(CrioSymbols.SlotProgramModes)[slot];
        }

        /// <summary>
        /// Gets the index of the slot the specified content is located in.
        /// </summary>
        protected override int GetSlotIndexForContent(ISystemModelContent content)
        {
            var chassis = GetOwningChassis(content);
            return GetSlotIndexInChassis(content, chassis);
        }

        /// <summary>
        /// Gets the slot content for the specified content.
        /// The specified content itself is returned.
        /// </summary>
        /// <param name="content">The content whose slot content should be found.</param>
        /// <returns>The content itself.</returns>
        protected override ISystemModelContent GetParentSlotContentOrSelfForContent(ISystemModelContent content)
        {
            // Slot content is the content itself; no walk up to a parent is done.
            return content;
        }
    }
}
