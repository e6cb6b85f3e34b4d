using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
    /// <summary>
    /// Service that can determine the slot program modes for the slot that contains a
    /// particular module.
    /// </summary>
    internal class ModuleSlotProgramModeService : SlotProgramModeService
    {
        /// <inheritdoc/>
        protected override SlotProgramModes GetSlotProgramModeForContent(ISystemModelContent content)
        {
            // The slot found here is the nearest enclosing chassis slot, not the module itself.
            var slotContent = GetParentSlotContentOrSelfForContent(content);
            // If the slot content is not rooted, it is being cloned for the palette or analysis panel,
            // and its value is not valid.
            if (!slotContent.IsRooted())
            {
                return SlotProgramModes.None;
            }
            return GetSlotProgramMode(slotContent);
        }

        /// <inheritdoc/>
        protected override int GetSlotIndexForContent(ISystemModelContent content)
        {
            var slotContent = GetParentSlotContentOrSelfForContent(content);
            // The owning chassis is looked up from the original content rather than from the slot.
            var owningChassis = GetOwningChassis(content);
            return GetSlotIndexInChassis(slotContent, owningChassis);
        }

        /// <inheritdoc/>
        protected override ISystemModelContent GetParentSlotContentOrSelfForContent(ISystemModelContent content)
        {
            // Only ancestors are searched, so the content itself is never returned. The result is
            // null when no ancestor is a chassis slot.
            return content.AncestorContent.OfKind<ChassisSlotKind>().FirstOrDefault();
        }
    }
}
