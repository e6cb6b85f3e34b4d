/*
 * Registers envoy management services for three kinds: the cRIO chassis, the R Series IO container
 * and the cRIO FPGA. The chassis service hangs a new scope, typed by CrioChassisDefinition and
 * named after the content's alias, under the nearest envoy found from the content upward, then
 * sets its binding keywords and maps the envoy to the content. The FPGA service does likewise from
 * the ancestors only, using a system diagram target model scope without name uniqueness.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.CompactRio.SystemDesign.SystemModel
{
    /// <summary>
    /// Exports the envoy creation service used by the Crio chassis kind.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(CrioSymbols.CrioModelPersistenceNamespace)]
    class CrioEnvoyCreationServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<IEnvoyManagementService, CrioChassisKind>(new CrioChassisEnvoyManagementService());
            // The IO container uses the shared content-reference service, with unique names and a
            // true flag, rather than a service defined in this class.
            helper.RegisterService<IEnvoyManagementService, RSeriesIOContainerKind>(new ContentReferenceEnvoyManagementService(NameUniqueness.Unique, true));
            helper.RegisterService<IEnvoyManagementService, CrioFpgaKind>(new CrioTargetEnvoyManagementService());
        }

        /// <summary>
        ///  Envoy management service for Crio Chassis.
        /// </summary>
        private class CrioChassisEnvoyManagementService : BaseEnvoyManagementService
        {
            /// <inheritdoc/>
            public override void OnCreated(ISystemModelContent content, IEnvoyFacadeHelper envoyFacadeHelper, FileStreamInfo info)
            {
                // Starts from the content itself, so a chassis that already has an envoy becomes
                // its own parent; the root envoy is the fallback when none is found.
                var parentEnvoy = content.SelfAndAncestorContent.Select(envoyFacadeHelper.GetAssociatedEnvoy).FirstOrDefault(e => e != null) ?? envoyFacadeHelper.RootEnvoy;
                var scope = parentEnvoy.AddNewScope(CrioChassisDefinition.ModelDefinitionTypeKeyword, new QualifiedName(content.AliasName));
                var crioEnvoy = scope.Envoy;
                var bindingKeywords = EnvoyBindingKeywordService.CalculateBindingKeywords(content, content.FindOwningTargetProcess());
                // Adds the computed keywords and removes none.
                crioEnvoy.ChangeBindingKeywords(bindingKeywords, Enumerable.Empty<BindingKeyword>());
                envoyFacadeHelper.AddEnvoyProcessMapping(crioEnvoy, content);
            }

            /// <inheritdoc />
            public bool IsNameScoping => true;
        }

        /// <summary>
        /// Envoy management service for Crio Target.
        /// </summary>
        private class CrioTargetEnvoyManagementService : BaseEnvoyManagementService
        {
            /// <inheritdoc/>
            public override void OnCreated(ISystemModelContent content, IEnvoyFacadeHelper envoyFacadeHelper, FileStreamInfo info)
            {
                // Skips the content itself, unlike the chassis service, so the scope lands under
                // an ancestor's envoy or the root.
                Envoy parentEnvoy = content.AncestorContent.Select(envoyFacadeHelper.GetAssociatedEnvoy).FirstOrDefault(envoy => envoy != null) ?? envoyFacadeHelper.RootEnvoy;
                var scope = NameScopingEnvoyExtensions.AddNewScope(parentEnvoy.EnvoyManager, parentEnvoy, "NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramTargetModel", string.Empty, new QualifiedName(content.AliasName), NameUniqueness);
                envoyFacadeHelper.AddEnvoyProcessMapping(scope.Envoy, content);
            }

            /// <inheritdoc />
            public bool IsNameScoping => true;

            /// <summary>
            /// Passed to AddNewScope above, so target scopes do not require unique names.
            /// </summary>
            public override NameUniqueness NameUniqueness => NameUniqueness.None;
        }
    }
}
