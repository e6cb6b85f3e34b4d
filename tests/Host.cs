/*
 * Gives the tests one way to start a SystemDesignerHost with the plug-in assembly, to switch
 * feature toggles on for a scope, and to name catalog items and chassis slots. Toggles are set
 * through static FeatureToggleSupport calls that every test shares, so a test needing a toggle
 * starts its host inside the toggle scope. Test parallelization is switched off for the assembly,
 * so one test's toggles or console redirection cannot reach another.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.FeatureToggles;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDesigner;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.CompactRio.SystemDesign.Tests
{
    /// <summary>Starts the stand-in host with the plug-in, as the application loads it.</summary>
    internal static class Host
    {
        /// <summary>
        /// The plug-in is loaded by name once for the whole run. LoadTests compares builder
        /// assemblies against it.
        /// </summary>
        public static readonly Assembly Plugin = Assembly.Load("NationalInstruments.CompactRio.SystemDesign");

        /// <summary>
        /// Every call returns a new host, so tests never share one.
        /// </summary>
        public static SystemDesignerHost Start() => new SystemDesignerHost(Plugin);

        /// <summary>Switches feature toggles on until disposed.</summary>
        public static IDisposable Toggles(params string[] toggles)
        {
            foreach (var toggle in toggles)
            {
                FeatureToggleSupport.SetEnabled(toggle, true);
            }
            // Disposing the returned object sets each of these toggles to false.
            return new Off(toggles);
        }

        /// <summary>
        /// Keeps the array passed to Toggles, so that Dispose switches off exactly the names that
        /// were switched on.
        /// </summary>
        private sealed class Off : IDisposable
        {
            private readonly string[] _toggles;

            public Off(string[] toggles)
            {
                _toggles = toggles;
            }

            public void Dispose()
            {
                foreach (var toggle in _toggles)
                {
                    FeatureToggleSupport.SetEnabled(toggle, false);
                }
            }
        }

        /// <summary>
        /// Qualifies a catalog name with the plug-in's XML namespace, the form that catalog keys
        /// and CatalogName use.
        /// </summary>
        public static XName Crio(string name) => XName.Get(name, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        /// <summary>
        /// Finds a slot by its 1-based SlotNumber anywhere under the chassis. Single throws if no
        /// slot, or more than one slot, has that number.
        /// </summary>
        public static ISystemModelContent Slot(this ISystemModelContent chassis, int number) =>
            chassis.SelfAndDescendantContent.OfKind<global::NationalInstruments.SystemModel.ChassisSlotKind>().Single(s => s.GetValue(global::NationalInstruments.SystemModel.Symbols.SlotNumber) == number);
    }
}
