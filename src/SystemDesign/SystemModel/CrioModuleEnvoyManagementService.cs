using System.Globalization;
using System.Linq;
using NationalInstruments.CompactRio.Resources;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Envoys.PropertySynchronizers;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
    /// <summary>
    /// Creates a chassis module envoy for all chassis module processes.
    /// </summary>
    public class CrioModuleEnvoyManagementService : BaseEnvoyManagementService
    {
        /// <inheritdoc/>
        public override void OnCreated(ISystemModelContent content, IEnvoyFacadeHelper envoyFacadeHelper, FileStreamInfo info)
        {
            // Uses the nearest envoy found by starting with this content and then walking up its
            // ancestors.
            var envoyToAffectWith = content.SelfAndAncestorContent.Select(envoyFacadeHelper.GetAssociatedEnvoy).FirstOrDefault(e => e != null);

            // Falls back to the root envoy only when the root's reference definition is not an
            // EnvoyManager.
            if (envoyToAffectWith == null && !(envoyFacadeHelper.RootEnvoy.ReferenceDefinition is EnvoyManager))
            {
                // Set the root envoy as the one to affect with
                envoyToAffectWith = envoyFacadeHelper.RootEnvoy;
            }

            var keywords = EnvoyBindingKeywordService.CalculateBindingKeywords(content, content.FindOwningTargetProcess()).ToList();

            // The alias is read from the parent, not from this content. A child's alias follows
            // its parent's alias whenever the parent has one.
            if (!((ISystemModelContent)content.Parent).TryGetValue(DiscoverySymbols.HardwareAlias, out string hardwareAlias))
            {
                // We could not find the HardwareAlias symbol on the content.
                // This is the first time we are seeing this content.
                // Set it's initial alias name
                var defaultName = GetDefaultName(content);
                new AliasNameSetter(content) { Symbol = DiscoverySymbols.HardwareAlias }.RenameWithoutRefactor(defaultName);
            }
            else
            {
                // Set or overwrite the alias name persisted in the v2 file.
                // Support refactor by checking if the names match.  If they do not,
                // the parent could refactor and we should overwrite the child names.
                if (!content.TryGetValue(DiscoverySymbols.HardwareAlias, out string localAlias) || localAlias != hardwareAlias)
                {
                    // Copies the parent's alias only when this content has none or a different
                    // one. A parent rename therefore carries through to the child on the next
                    // creation.
                    new AliasNameSetter(content) { Symbol = DiscoverySymbols.HardwareAlias }.RenameWithoutRefactor(((ISystemModelContent)content.Parent).GetValue(DiscoverySymbols.HardwareAlias));
                }
            }

            // The envoy is named from the alias, so the alias must be set by the branches above
            // before this line.
            var envoy = envoyToAffectWith!.CreateContentReference(content.Identifier, (BindingKeyword)string.Empty, new QualifiedName(content.GetValue(DiscoverySymbols.HardwareAlias)), NameUniqueness, ContentReferenceStyle.Compatibility, keywords);
            envoy.SetPersistent(false);
            envoyFacadeHelper.AddEnvoyProcessMapping(envoy, content);
        }

        /// <inheritdoc />
        public override DynamicPropertySymbol<string> AliasNameSynchronizationSymbol => DiscoverySymbols.HardwareAlias;

        // Retrieves a default name for a new cRIO module
        private static string GetDefaultName(ISystemModelContent content)
        {
            // First() throws if the parent offers no HardwareAliasService, and the cast throws if
            // the parent is not an IQueryService.
            var hardwareAliasService = ((IQueryService)content.Parent).QueryService<HardwareAliasService>().First();
            var name = hardwareAliasService.GetDefaultHardwareAlias((ISystemModelContent)content.Parent);
            // A null or empty alias from the service falls back to the slot, model or parent name.
            return string.IsNullOrEmpty(name) ? GetInternalDefaultName(content) : name;
        }

        // When a cRIO-generic device fails to auto-detect its underlying model name (often if the device's not
        // actually present), this provides a better default name than just "cRIO-generic".
        private static string GetInternalDefaultName(ISystemModelContent content)
        {
            // Takes the slot from the nearest SlotKind ancestor of the parent. For example, slot 3
            // gives "Mod3", and the invariant culture keeps the digits unlocalized.
            if (((ISystemModelContent)content.Parent).AncestorContent.OfKind<SlotKind>().FirstOrDefault() is ISystemModelContent slot &&
                slot.TryGetValue(Symbols.SlotNumber, out int slotNumber))
            {
                return "Mod" + slotNumber.ToString(CultureInfo.InvariantCulture);
            }

            // Used only when no slot number is found. For example, model name "M" gives "NIM".
            if (content.TryGetValue(Symbols.ModelName, out string productModelName))
            {
                return "NI" + productModelName;
            }

            // Last resort when there is neither a slot number nor a model name.
            return ((ISystemModelContent)content.Parent).Name;
        }
    }
}
