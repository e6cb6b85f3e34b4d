using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
    /// <summary>
    /// Abstract base class for services that can determine the program mode for a module's slot.
    /// </summary>
    /// <remarks>
    /// This class exists to allow different methods for retrieving the slot for a module.  The
    /// primary service will determine the slot based on the ancestor hierarchy of the module.
    /// However, the discovery service (or others) will have to determine the slot based on the
    /// descendant hierarchy.
    /// </remarks>
    public abstract class SlotProgramModeService
    {
        /// <summary>
        /// Gets the slot program mode for a given module.
        /// </summary>
        /// <param name="content">
        /// The content for which to get the slot program mode.
        /// </param>
        /// <returns>
        /// The program mode for the slot that contains the given module.
        /// </returns>
        protected abstract SlotProgramModes GetSlotProgramModeForContent(ISystemModelContent content);

        /// <summary>
        /// Gets the slot index for a given module.
        /// </summary>
        /// <param name="content">
        /// The content for which to get the slot index.
        /// </param>
        /// <returns>
        /// The index within its owning chassis of the slot
        /// that contains the given module.
        /// </returns>
        protected abstract int GetSlotIndexForContent(ISystemModelContent content);

        /// <summary>
        /// Gets the parent slot content of the given module, or the content itself if it IS the slot.
        /// </summary>
        /// <param name="content">
        /// The content for which to get the parent slot (or itself).
        /// </param>
        /// <returns>
        /// The content's parent slot (or the content itself if it is a slot).
        /// </returns>
        protected virtual ISystemModelContent GetParentSlotContentOrSelfForContent(ISystemModelContent content)
        {
            // Many of the the content we are concerned with might actually be a slot content (or child thereof).
            // We need to check the passed in content to see if it is a Slot too.
            return content;
        }

        /// <summary>
        /// Gets the index of the slot content within its owning chassis.
        /// </summary>
        /// <param name="slotContent">
        /// The slot for which to get the index.
        /// </param>
        /// <returns>
        /// The slot index.
        /// </returns>
        protected int GetSlotIndexInChassis(ISystemModelContent slotContent, ISystemModelContent owningChassis)
        {
            // A missing slot or chassis gives -1, the same value GetSlotIndex returns when no
            // service can be queried, so callers cannot tell the two cases apart.
            if (slotContent == null || owningChassis == null)
            {
                return -1;
            }
            // Only slot-kind content is counted, so other descendants do not shift the index. The
            // index is zero-based and follows the order of SelfAndDescendantContent. For example,
            // if the chassis holds three slots, the third one gives 2.
            var chassisSlots = owningChassis.SelfAndDescendantContent.OfKind<ChassisSlotKind>().ToList();
            // IndexOf gives -1 when slotContent is not one of this chassis's slots, for instance
            // when a module is passed instead of the slot that holds it.
            return chassisSlots.IndexOf(slotContent);
        }

        /// <summary>
        /// Gets the chassis that owns the given content (or the content itself if it IS the chassis).
        /// </summary>
        /// <param name="content">
        /// The content for which to get the parent chassis (or itself).
        /// </param>
        /// <returns>
        /// The content's owning chassis (or the content itself if it is the chassis).
        /// </returns>
        protected ISystemModelContent GetOwningChassis(ISystemModelContent content)
        {
            // FirstOrDefault over self-and-ancestors picks the nearest chassis, which is the
            // content itself when it is one. It gives null when no chassis is above it, and
            // GetSlotIndexInChassis then returns -1.
            return content.SelfAndAncestorContent.OfKind<CrioChassisKind>().FirstOrDefault();
        }

        /// <summary>
        /// Trys to query for the SlotProgramModeService, and calls GetSlotProgramModeForContent to get
        /// the mode for the passed in content.
        /// </summary>
        /// <param name="content">
        /// The content for which to get the slot program mode.
        /// </param>
        /// <returns>
        /// The result of the GetSlotProgramModeForContent, or SlotProgramModes.None if the service is unable to be queried.
        /// </returns>
        public static SlotProgramModes GetSlotProgramMode(ISystemModelContent content)
        {
            // Only the first service found is used. If there is none, the null-conditional call
            // gives null and the result falls back to None (0), meaning no mode flags are set.
            return content.QueryService<SlotProgramModeService>().FirstOrDefault()?.GetSlotProgramModeForContent(content) ?? SlotProgramModes.None;
        }

        /// <summary>
        /// Trys to query for the SlotProgramModeService, and calls GetSlotIndexForContent to get
        /// the slot index for the passed in content.
        /// </summary>
        /// <param name="content">
        /// The content for which to get the slot index.
        /// </param>
        /// <returns>
        /// The result of the GetSlotIndexForContent, or -1 if the service is unable to be queried.
        /// </returns>
        public static int GetSlotIndex(ISystemModelContent content)
        {
            // With no service the result is -1, the same value a service reports for a slot it
            // cannot locate.
            return content.QueryService<SlotProgramModeService>().FirstOrDefault()?.GetSlotIndexForContent(content) ?? -1;
        }

        /// <summary>
        /// Trys to query for the SlotProgramModeService, and calls GetParentSlotContentOrSelfForContent to get
        /// the parent slot content (or self) for the passed in content.
        /// </summary>
        /// <param name="content">
        /// The content for which to get the parent slot content (or self).
        /// </param>
        /// <returns>
        /// The parent slot content for the module (or itself), or null if the service is unable to be queried.
        /// </returns>
        public static ISystemModelContent GetParentSlotContentOrSelf(ISystemModelContent content)
        {
            // Unlike the two helpers above, this one has no fallback, so it returns null when no
            // service can be queried.
            return content.QueryService<SlotProgramModeService>().FirstOrDefault()?.GetParentSlotContentOrSelfForContent(content);
        }
    }
}
