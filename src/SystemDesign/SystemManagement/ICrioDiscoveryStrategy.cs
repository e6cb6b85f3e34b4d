using System.Xml.Linq;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.CompactRio.SystemDesign.SystemManagement
{
    /// <summary>
    /// Creates the cRIO content for the resources that <see cref="CrioDiscoveryCreationService"/> accepts.
    /// </summary>
    internal interface ICrioDiscoveryStrategy
    {
        /// <summary>Creates the chassis for a chassis resource.</summary>
        void CreateChassis(IDiscoveryResource resource, IDiscoveryCreationContext context, XName catalogName);

        /// <summary>Creates the chassis from the system resource and associates the system resource with its system controller.</summary>
        void CreateChassisAndController(ISystemApiBackEnd backEnd, IDiscoveryResource systemResource, IDiscoveryCreationContext context, IReadOnlyPropertyBag systemBag, XName catalogName);

        /// <summary>Associates the FPGA resource with the FPGA of the chassis created before.</summary>
        void AssociateFPGA(ISystemApiBackEnd backEnd, IDiscoveryResource resource, IDiscoveryCreationContext context, IReadOnlyPropertyBag propertyBag, XName catalogName);
    }
}
