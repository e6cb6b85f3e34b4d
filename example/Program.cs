/*
 * Builds a CompactRIO system model from command-line arguments and prints it. Main asks the host
 * for a diagram and adds the chassis to it. For each SLOT=MODULE argument it finds the slot by
 * number and adds the module with that slot as the target. Print then walks the chassis content
 * tree recursively. Any ArgumentException turns into an error message and exit code 1.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.CompactRio.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDesigner;
using NationalInstruments.SystemModel;

namespace NationalInstruments.CompactRio.Example
{
    /// <summary>
    /// Loads the CompactRIO plug-in into the stand-in host, creates a chassis with C Series modules in its slots,
    /// and prints the content tree. Usage: CrioExample [CHASSIS] [SLOT=MODULE ...], e.g. cRIO-9045 1=NI_9401 3=NI_9205.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var host = new SystemDesignerHost(Assembly.Load("NationalInstruments.CompactRio.SystemDesign"));
            var diagram = host.CreateDiagram();
            try
            {
                // With no arguments the chassis defaults to cRIO-9045.
                var chassis = host.AddContent(diagram, CatalogName(args.FirstOrDefault() ?? "cRIO-9045"));
                foreach (var argument in args.Skip(1))
                {
                    var parts = argument.Split('=');
                    // The argument must split into exactly two parts with an integer first part.
                    // For example, "3=NI_9205" gives slot 3, while "3", "a=NI_9205" or "1=2=3"
                    // throw.
                    int slotNumber = parts.Length == 2 && int.TryParse(parts[0], out var number) ? number : throw new ArgumentException("Expected SLOT=MODULE, got " + argument);
                    // The chassis itself and all of its descendants are searched, and the first
                    // slot whose SlotNumber matches is used.
                    var slot = chassis.SelfAndDescendantContent.OfKind<ChassisSlotKind>().FirstOrDefault(s => s.GetValue(Symbols.SlotNumber) == slotNumber)
                        ?? throw new ArgumentException(chassis.Name + " has no slot " + slotNumber);
                    host.AddContent(diagram, CatalogName(parts[1]), slot);
                }
                Print(chassis, 0);
                return 0;
            }
            catch (ArgumentException e)
            {
                Console.Error.WriteLine("error: " + e.Message);
                return 1;
            }
        }

        private static XName CatalogName(string name) => XName.Get(name, CrioSystemModelNamespaceSchema.XmlNamespaceName);

        private static void Print(SystemModelContent content, int depth)
        {
            // Only slot nodes show their program mode.
            string mode = content.Kind is ChassisSlotKind ? ", mode " + SlotProgramModeService.GetSlotProgramMode(content) : string.Empty;
            // Each depth level indents the line by two spaces.
            Console.WriteLine($"{new string(' ', depth * 2)}{content.Name} [{content.Kind}] alias {content.AliasName}, model {content.GetModelName()}{mode}");
            foreach (var child in content.Children)
            {
                Print(child, depth + 1);
            }
        }
    }
}
