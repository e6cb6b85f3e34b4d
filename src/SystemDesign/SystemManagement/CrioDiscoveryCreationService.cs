/*
 * Turns discovered system resources into cRIO system model content and filters remote systems by
 * device class. For each resource, CreateContentForResource reads its property bag, maps its model
 * number through the hardware-identifier catalog map and drops anything outside the cRIO
 * namespace. The system resource creates the chassis and is tied to the chassis's
 * system-controller slot. A resource passing the chassis test creates a chassis, and an FPGA
 * resource is tied to the FPGA slot of the chassis already created for its model number. Content
 * creation itself is delegated to an ICrioDiscoveryStrategy, which the internal constructor can
 * replace.
 */
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel.Persistence.Xml;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.CompactRio.SystemDesign.SystemManagement
{
	#region IDiscoveryCreationService<ISystemApiBackEnd>

	/// <summary>
	/// The SupportedTags export metadata lists the same three tags that the SupportedTags property
	/// yields, so both lists need to change together.
	/// </summary>
	[Export(typeof(IDiscoveryCreationService<ISystemApiBackEnd>))]
	[ExportMetadata("SupportedTags", new[] { CrioDiscoveryConstants.CrioParent, CrioDiscoveryConstants.NIRio, CrioDiscoveryConstants.NISystemConfiguration })]
	internal sealed class CrioDiscoveryCreationService : IDiscoveryCreationService<ISystemApiBackEnd>
	{
		// This unique name is passed to the discovery context for the chassis content, both when
		// the chassis is created alone and when it is created together with the controller.
		private const string ChassisUniqueName = "CompactRIO-Chassis";
		// This unique name is used when the built-in FPGA resource is associated with the existing
		// FPGA slot content.
		private const string FpgaUniqueName = "CompactRIO-Built-In-FPGA";

		private readonly HardwareIdentifierToCatalogItemMap _itemMap;
		private readonly ICrioDiscoveryStrategy _discoveryStrategy;

		//-------------------------------------------------------------------------
		[ImportingConstructor]
		public CrioDiscoveryCreationService(HardwareIdentifierToCatalogItemMap itemMap)
			: this(itemMap, new DefaultCrioDiscoveryStrategy())
		{
		}

		// Lets a different ICrioDiscoveryStrategy be supplied; the importing constructor always
		// passes DefaultCrioDiscoveryStrategy.
		internal CrioDiscoveryCreationService(HardwareIdentifierToCatalogItemMap itemMap, ICrioDiscoveryStrategy crioDiscoveryStrategy)
		{
			_itemMap = itemMap;
			_discoveryStrategy = crioDiscoveryStrategy;
		}

		//-------------------------------------------------------------------------
		public IEnumerable<String> SupportedTags
		{
			get
			{
				yield return CrioDiscoveryConstants.CrioParent;
				yield return CrioDiscoveryConstants.NIRio;
				yield return CrioDiscoveryConstants.NISystemConfiguration;
			}
		}

		//-------------------------------------------------------------------------
		public void CreateContentForResource(ISystemApiBackEnd backEnd, IDiscoveryResource resource, IDiscoveryCreationContext context)
		{
			var propertyBag = backEnd.GetBagForResource(resource);
			if (propertyBag == null)
				return;

			var modelNumber = GetModelNumber(propertyBag);
			// GetModelNumber returns 0, which equals UInt32.MinValue, when the bag has no model
			// number, so such resources produce nothing.
			if (modelNumber == UInt32.MinValue)
				return;

			// Only the model number goes into the identifier and the first two fields are zero,
			// the same shape the remote system filter builds from a product id.
			var hid = new HardwareIdentifier(0, 0, (Int32)modelNumber);
			// A model number without a catalog entry produces no content.
			if (!_itemMap.TryGetCatalogItemName(hid, out var catalogName))
				return;

			// Skip non-cRIO devices when using the NI-RIO Device Enumeration Expert
			if (catalogName.NamespaceName != CrioSystemModelNamespaceSchema.XmlNamespaceName)
				return;

			// Check if the resource we are working on is the system resource. In this case we create the cRIO target
			// since we showed it as singe target. We also create the chassis target but we associate it with the
			// corresponding slot content.
			if (resource == backEnd.SystemResource)
			{
				// The system resource is fully handled here and never reaches the chassis or FPGA
				// checks below.
				_discoveryStrategy.CreateChassisAndController(backEnd, resource, context, propertyBag, catalogName);
				return;
			}

			var systemResourcePropertyBag = backEnd.GetBagForResource(backEnd.SystemResource);
			// A chassis must share the system resource's model number, connect to a chassis bus
			// and carry the IsProductNI flag. When the system resource has no bag, this check is
			// skipped and only the FPGA check remains.
			if (systemResourcePropertyBag != null && IsChassis(propertyBag, GetModelNumber(systemResourcePropertyBag)))
			{
				_discoveryStrategy.CreateChassis(resource, context, catalogName);
				return;
			}

			// Check if this is the FPGA from the cRIO backplane
			if (IsFPGA(propertyBag))
				_discoveryStrategy.AssociateFPGA(backEnd, resource, context, propertyBag, catalogName);
		}

		//-------------------------------------------------------------------------
		public static Boolean IsController(IReadOnlyPropertyBag propertyBag) => GetDriverProgrammaticName(propertyBag) == CrioDiscoveryConstants.NISystemConfiguration;

		//-------------------------------------------------------------------------
		public static Boolean IsFPGA(IReadOnlyPropertyBag propertyBag) => propertyBag.HasService(ServiceType.FPGA);

		//-------------------------------------------------------------------------
		public static AttrBusType GetConnectsToBusType(IReadOnlyPropertyBag propertyBag)
		{
			// The property is unboxed as UInt32 with a default of 0U and then converted to the
			// enum, so the stored value must be a boxed UInt32 for the cast to succeed.
			return (AttrBusType)(UInt32)propertyBag.GetPropertyOrDefault(AttributeTag.ConnectsToBusType, 0U);
		}

		//-------------------------------------------------------------------------
		public static String GetDriverProgrammaticName(IReadOnlyPropertyBag propertyBag) => (String)propertyBag.GetPropertyOrDefault(AttributeTag.DriverProgName0, String.Empty);

		//-------------------------------------------------------------------------
		public static UInt32 GetModelNumber(IReadOnlyPropertyBag propertyBag)
		{
			// The property is unboxed as UInt32 and defaults to 0U when absent; callers treat 0 as
			// "no model number".
			return (UInt32)propertyBag.GetPropertyOrDefault(AttributeTag.ModelNumber, 0U);
		}

		//-------------------------------------------------------------------------
		public static Boolean IsNationalInstrumentsDevice(IReadOnlyPropertyBag propertyBag) => (Boolean)propertyBag.GetPropertyOrDefault(AttributeTag.IsProductNI, false);

		//-------------------------------------------------------------------------
		/// <summary>
		/// Indicates if the given bag represents a device that is a cRIO chassis.
		/// </summary>
		/// <param name="propertyBag">A specific system bag.</param>
		/// <param name="systemModelNumber">The model number of the cRIO chassis.</param>
		public static Boolean IsChassis(IReadOnlyPropertyBag propertyBag, UInt32 systemModelNumber)
		{
			// All three conditions must hold; for example, a resource with the system's model
			// number but a different bus type is not a chassis.
			return GetModelNumber(propertyBag) == systemModelNumber
				&& GetConnectsToBusType(propertyBag) == AttrBusType.Chassis
				&& IsNationalInstrumentsDevice(propertyBag);
		}

		//-------------------------------------------------------------------------
		public static IDiscoveryResource FindBackEndChassis(ISystemApiBackEnd backEnd, UInt32 modelNumber)
		{
			// Returns the first resource passing IsChassis for this model number, or null when
			// none matches.
			return backEnd.GetResourcesWhere(r => IsChassis(r, modelNumber)).FirstOrDefault();
		}

		//-------------------------------------------------------------------------
		internal class DefaultCrioDiscoveryStrategy : ICrioDiscoveryStrategy
		{
			public void CreateChassis(IDiscoveryResource resource, IDiscoveryCreationContext context, XName catalogName)
			{
				context.CreateContentForResource(resource, catalogName, ChassisUniqueName);
			}

			//---------------------------------------------------------------------
			public void CreateChassisAndController(ISystemApiBackEnd backEnd, IDiscoveryResource systemResource, IDiscoveryCreationContext context, IReadOnlyPropertyBag systemBag, XName catalogName)
			{
				var modelNumber = GetModelNumber(systemBag);
				// The chassis is located by the system resource's model number, so the system and
				// chassis resources must report the same model number.
				var chassisResource = FindBackEndChassis(backEnd, modelNumber);
				if (chassisResource == null)
					return; //This should actually never happen unless the device was removed.

				// Content is created for the chassis resource, not the system resource; the system
				// resource is then associated with a slot inside that new chassis tree.
				var chassis = context.CreateContentForResource(chassisResource, catalogName, ChassisUniqueName);

				// The first system-controller slot in the new chassis tree receives the system
				// resource; if there is none, nothing is associated and the chassis content
				// remains.
				ISystemModelContent slot = chassis.SelfAndDescendantContent
					.OfKind<CrioSystemControllerKind>()
					.FirstOrDefault();
				if (slot == null)
					return;

				const String UniqueName = "SystemController";
				context.AssociateResourceWithExistingContent(systemResource, slot, UniqueName);
			}

			//---------------------------------------------------------------------
			public void AssociateFPGA(ISystemApiBackEnd backEnd, IDiscoveryResource resource, IDiscoveryCreationContext context, IReadOnlyPropertyBag propertyBag, XName catalogName)
			{
				// Get the previously created chassis
				var modelNumber = GetModelNumber(propertyBag);
				// The FPGA bag's own model number is used to find the chassis, so a chassis is
				// found only when the FPGA reports the same model number as the chassis.
				var chassisResource = FindBackEndChassis(backEnd, modelNumber);
				if (chassisResource == null)
					return; // Not expected to happen since the chassis was found in the parent processor

				// Check if the chassis already exists
				var chassis = context.GetAssociatedContentForResource(chassisResource);
				if (chassis == null)
					return; // We should never reach this point.

				// Find the FPGA slot in the chassis
				var fpgaSlot = chassis.SelfAndDescendantContent
				   .OfKind<CrioFpgaKind>()
				   .FirstOrDefault();
				if (fpgaSlot == null)
					return; // We should never reach this point.

				// The FPGA resource is associated with the existing slot content rather than
				// creating new content, so it reuses the FPGA slot already present under the
				// chassis.
				context.AssociateResourceWithExistingContent(resource, fpgaSlot, FpgaUniqueName);
			}
		}
	}
	#endregion

	#region CrioRemoteSystemFilter
	/// <summary>
	/// The device class and operating system architecture named in this export are rechecked in
	/// SupportsSystem before the catalog map is consulted.
	/// </summary>
	[NationalInstruments.SystemManagement.ExportRemoteSystemFilterAttribute(CrioRemoteSystemFilter.DeviceClass, new String[] { "NI-Linux x64" })]
	[PartCreationPolicy(CreationPolicy.Shared)]
	internal class CrioRemoteSystemFilter : IRemoteSystemFilter
	{
		public const string DeviceClass = "cRIO";
		private readonly HardwareIdentifierToCatalogItemMap _itemMap;

		[ImportingConstructor]
		public CrioRemoteSystemFilter(HardwareIdentifierToCatalogItemMap itemMap)
		{
			_itemMap = itemMap;
		}

		public Boolean SupportsSystem(IRemoteSystem system)
		{
			// Both the device class and the architecture must match exactly; a mismatch in either
			// rejects the system.
			if ((system.DeviceClass != DeviceClass) || (system.OperatingSystemArchitecture != "NI-Linux x64"))
				return false;
														   
			// The system is accepted only when its product id maps to a catalog item; the item
			// name itself is discarded.
			return _itemMap.TryGetCatalogItemName(new HardwareIdentifier(0, 0, system.ProductId), out _);
		}
	}
	#endregion

	internal static class CrioSystemApiTags
	{
		public static readonly AttributeTag CrioComboChassisSlotProgramMode0 = new AttributeTag(0x20004000, PropertyType.String);
	}
}
