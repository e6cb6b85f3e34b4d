/*
 * Supplies name scoping info for envoys bound to the cRIO FPGA target keyword. It reports no
 * document language name and uses the last segment of the envoy's name as the target scope display
 * name.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    [BindsToKeyword(CrioPaletteConstants.CompactRioFpgaTargetBindingKeyword)]
    [ExportEnvoyServiceFactory(typeof(IProvideNameScopingInfo))]
    internal class CrioTargetNameScopingInfoFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new CrioTargetNameScopingInfo();
        }

        private class CrioTargetNameScopingInfo : ProvideNameScopingInfo
        {
            public override string DocumentLanguageName
            {
                get { return String.Empty; }
            }

            public override string TargetScopeDisplayName
            {
                // Only the final part of the associated envoy's name is shown, without its parent
                // segments.
                get { return this.AssociatedEnvoy.Name.Last; }
            }
        }
    }
}
