using System;
using System.ComponentModel.Composition;
using System.Resources;
using NationalInstruments.CommonModel;
using NationalInstruments.CompactRio.Resources;

namespace NationalInstruments.CompactRio.SystemDesign.SystemDiagram
{
    /// <summary>
    /// The provider to load the error info from physical resource.
    /// </summary>
    [Export(typeof(IStringResourceProvider))]
    [ExportMetadata("ResourceDictionary", CrioErrorMessage.ResourceDictionaryName)]
    internal class CrioErrorMessageProvider : IStringResourceProvider
    {
        /// <summary>
        /// The CrioErrorDescription resx
        /// </summary>
        public ResourceManager Descriptions { get; } = new ResourceManager(typeof(CrioErrorDescription));

        /// <inheritdoc/>
        public ResourceManager AttributeTitles => null;

        /// <inheritdoc/>
        public Func<string, object, string> AttributeValuesTranslator => null;
    }
}
