using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;

namespace NationalInstruments.CompactRio.SystemDesign.SystemManagement
{
	/// <summary>
	/// Consolidates updates from the ni-rio expert in the Compact RIO Device Enumeration Expert
	/// to the diagram.
	/// </summary>
	public class CrioFpgaResourceChangeService : SystemApiResourceChangeService
	{
		internal const String RioExpertName = "ni-rio";

		//---------------------------------------------------------------------
		protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
		{

			// Only the item name from the highest-weighted ni-rio expert is used. When there is
			// none, any existing ResourceName stays as it is.
			String resourceName = bag.GetItemNameForHighestWeightedExpert(RioExpertName);
			if (resourceName != null)
				context.SetValue(content, CrioSymbols.ResourceName, resourceName);
			// ModelName is always set to the localized cRIO FPGA name, whether or not a resource
			// name was found.
			context.SetValue(content, Symbols.ModelName, Resources.LocalizedStrings.CrioFpgaModelName);
		}

		//-------------------------------------------------------------------------
		protected override Boolean SupportsChangeModeForDeployment(ResourceChangeMode mode)
		{
			// Returning false here because a cRIO can only be shipped during the
			// initial deployment.
			return false;
		}

		//---------------------------------------------------------------------
		// FPGA cannot be updated on the FPGA
		protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext context)
		{
		}
	}
}
