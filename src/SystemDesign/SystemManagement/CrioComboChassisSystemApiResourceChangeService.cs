using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.CompactRio.SystemDesign.SystemModel;

namespace NationalInstruments.CompactRio.SystemDesign.SystemManagement
{
    /// <summary>
    /// Watches CrioChassisCombo for changes to the discoverable properties and updates its source model representation.
    /// </summary>
    internal class CrioComboChassisSystemApiResourceChangeService : SystemApiResourceChangeService
    {
        /// <inheritdoc/>
        protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
        {
            UpdateListSymbolFromBag(context, bag, AttributeTag.ProvidesNumSlots, CrioSystemApiTags.CrioComboChassisSlotProgramMode0, CrioSymbols.SlotProgramModes, content, x => (SlotProgramModes)(uint)x.Value);
            // The serial number is read from the bag of the system resource, not from the combo's
            // own bag.
            UpdateSerialNumberFromControllerBag(backEnd, content, context);
        }

        /// <inheritdoc/>
        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            // Only the two deployment modes are accepted here.
            return mode == ResourceChangeMode.Deployment || mode == ResourceChangeMode.RemoteSystemDeployment;
        }

        /// <inheritdoc/>
        protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext context)
        {
            UpdateBagFromChangeDescriptorList(bag, AttributeTag.ProvidesNumSlots, CrioSystemApiTags.CrioComboChassisSlotProgramMode0, CrioSymbols.SlotProgramModes, changeDescriptor, x => (SysProperty)(uint)x);
            if (changeDescriptor.Mode == ResourceChangeMode.RemoteSystemDeployment)
            {
                // When we are in deployment mode, we have no way to modify the bus type SysProperty so it would get overridden since we have the wrong value
                // for it in the bag.  So we are setting it to force it to use the source system model's value.
                bag.SetProperty(AttributeTag.ProvidesBusType, (SysProperty)7u, false);
            }
        }

        private static void UpdateSerialNumberFromControllerBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IDiscoveryModificationContext context)
        {
            var controllerBag = backEnd.GetBagForResource(backEnd.SystemResource);
            context.UpdateSymbolFromBag(controllerBag, AttributeTag.SerialNumber, DiscoverySymbols.SerialNumber, content);
        }

        private static void UpdateListSymbolFromBag<T>(
            IDiscoveryModificationContext context,
            IReadOnlyPropertyBag bag,
            AttributeTag countTag,
            AttributeTag valueTag0,
            DynamicPropertySymbol<IReadOnlyList<T>> symbol,
            ISystemModelContent content,
            Func<SysProperty, T> converter)
        {
            // The slot count comes from ProvidesNumSlots and defaults to 0 when that tag is
            // absent. A count of 4 reads the four tags from SlotProgramMode0 through
            // SlotProgramMode0 + 3.
            var count = (int)bag.GetPropertyOrDefault(countTag, 0);
            var value = new List<T>(count);
            for (int i = 0; i < count; i++)
            {
                var valueTag = valueTag0 + i;
                // A slot with no tag in the bag still gets default(T), so list positions stay
                // aligned with slot indices.
                var itemValue = bag.ContainsProperty(valueTag) ? converter(bag[valueTag]) : default(T);
                value.Add(itemValue);
            }
            // An empty list is never written, so a bag without slot data leaves the symbol's
            // existing value in place.
            if (value.Count > 0)
            {
                context.SetValue(content, symbol, value);
            }
        }

        private static void UpdateBagFromChangeDescriptorList<T>(
            PropertyBag bag,
            AttributeTag countTag,
            AttributeTag valueTag0,
            DynamicPropertySymbol<IReadOnlyList<T>> symbol,
            ResourceChangeDescriptor changeDescriptor,
            Func<T, SysProperty> converter)
        {
            // Only the first change entry for this symbol is used. If there is none, both values
            // below stay null.
            var changes = changeDescriptor.SymbolChanges.FirstOrDefault(x => x.Symbol == symbol);
            // Deal with the changes whether we are in unlocked or locked mode (where we apply the whole changeset)
            var oldValue = changes?.SourceValue as IReadOnlyList<T>;
            // The `as` cast turns a value that is not an IReadOnlyList<T> into null, which is
            // treated the same as having no change.
            var newValue = changes?.TargetValue as IReadOnlyList<T>;

            if (newValue == null && changeDescriptor.Mode == ResourceChangeMode.RemoteSystemDeployment)
            {
                // This happens in deployment scenarios where the tool triggers SetPropertyValue through calls
                // to ResourceSetGroup. So our change descriptor will not have symbol change information since
                // the tool does not have access to the complete picture of changed symbols.
                // Instead, apply the symbol value directly from the incoming source system model over the 
                // hash-matched target controller chassis combo to ensure the latest source system model information is applied
                // to the target controller chassis combo before the chassis is redeployed.
                changeDescriptor.Content.TryGetValue(symbol, out newValue);
            }

            // This covers both a missing change entry and remote deployment content that does not
            // carry the symbol.
            if (newValue == null)
            {
                return; // nothing to change
            }

            if (changeDescriptor.Mode == ResourceChangeMode.RemoteSystemDeployment
                || changeDescriptor.Mode == ResourceChangeMode.Deployment)
            {
                // The slot count tag is rewritten only in the deployment modes. Other modes keep
                // the existing count in the bag.
                bag.SetProperty(countTag, (SysProperty)(uint)newValue.Count);
            }
            if (changeDescriptor.Mode == ResourceChangeMode.RemoteSystemDeployment)
            {
                // Remote deployment marks every slot to be sent, whatever the old values were.
                for (int i = 0; i < newValue.Count; i++)
                {
                    bag.SetProperty(valueTag0 + i, converter(newValue[i]), true);
                }
            }
            else
            {
                for (int i = 0; i < newValue.Count; i++)
                {
                    // Outside remote deployment, only slots whose converted value differs are
                    // marked to be sent, and every slot is sent when there is no old list. When an
                    // old list exists, it must have at least as many entries as the new one.
                    var sendToController = oldValue == null || !converter(oldValue[i]).Equals(converter(newValue[i]));
                    bag.SetProperty(valueTag0 + i, converter(newValue[i]), sendToController);
                }
            }
        }
    }
}
