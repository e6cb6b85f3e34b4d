// Stand-in for NI's host framework (system management): discovery symbols, hardware matching, resource changes,
// deployment and operation progress, written from the CompactRIO plug-in's calls.
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments
{
    using NationalInstruments.SystemManagement;

    /// <summary>Symbols of discovered hardware.</summary>
    public static class DiscoverySymbols
    {
        private static readonly XNamespace _ns = "http://www.ni.com/SystemManagement";

        public static readonly DynamicPropertySymbol<string> HardwareAlias = DynamicPropertySymbol.CreateBuilder<string>("Process.HardwareAlias", _ns).ToSymbol();
        public static readonly DynamicPropertySymbol<bool> IsHardwareAliasReadOnly = DynamicPropertySymbol.CreateBuilder<bool>("Process.IsHardwareAliasReadOnly", _ns).ToSymbol();
        public static readonly DynamicPropertySymbol<bool> IsSystemController = DynamicPropertySymbol.CreateBuilder<bool>("Process.IsSystemController", _ns).ToSymbol();
        public static readonly DynamicPropertySymbol<string> SerialNumber = DynamicPropertySymbol.CreateBuilder<string>("Process.SerialNumber", _ns).ToSymbol();
        public static readonly DynamicPropertySymbol<string> FirmwareVersion = DynamicPropertySymbol.CreateBuilder<string>("Process.FirmwareVersion", _ns).ToSymbol();
        public static readonly DynamicPropertySymbol<string> SystemUserComment = DynamicPropertySymbol.CreateBuilder<string>("Process.SystemUserComment", _ns).ToSymbol();
        public static readonly DynamicPropertySymbol<int> SupportedResetModes = DynamicPropertySymbol.CreateBuilder<int>("Process.SupportedResetModes", _ns).ToSymbol();
        public static readonly DynamicPropertySymbol<int> SupportedSelfTestModes = DynamicPropertySymbol.CreateBuilder<int>("Process.SupportedSelfTestModes", _ns).ToSymbol();
    }

    /// <summary>Helpers over discovered content.</summary>
    public static class DiscoveryUtilities
    {
        public static bool IsSystemController(ISystemModelContent content) => content.GetValue(DiscoverySymbols.IsSystemController);

        /// <summary>Gets the identifier of the remote system that holds the discovered content.</summary>
        public static string GetPersistentSystemIdForContent(ISystemModelContent content) =>
            content.SelfAndAncestorContent.Select(c => c.GetValue(DiscoverySymbols.SerialNumber)).FirstOrDefault(s => s != null);

        /// <summary>Gets the content's match in what discovery found, or null.</summary>
        public static ISystemModelContent FindMatchingDiscoveryContent(this ISystemModelContent content)
        {
            var discovery = content?.Curator?.Discovery;
            if (discovery == null)
            {
                return null;
            }
            var root = content.GetRootAncestorOrSelf();
            var rootMatch = discovery.Root.Children.FirstOrDefault(d => HardwareMatchComparer.For(root).Compare(root, d).MatchType != HardwareMatchType.None);
            if (rootMatch == null || root == content)
            {
                return rootMatch;
            }
            var match = content.FindAtSamePath(root, rootMatch);
            return HardwareMatchComparer.For(content).MeetsBasicMatchCriteria(content, match) ? match : null;
        }

        /// <summary>Gets the alias that discovery found for the content, or its own.</summary>
        public static string GetDiscoveryContentHardwareAlias(this ISystemModelContent content)
        {
            var discovered = content.Curator?.IsDiscovery == true ? content : content.FindMatchingDiscoveryContent();
            return (discovered ?? content).GetValue(DiscoverySymbols.HardwareAlias);
        }

        /// <summary>Whether a deployment operation can run on the content's hardware now.</summary>
        public static bool CanPerformDeploymentOperationForContent(this ISystemModelContent content)
        {
            var discovered = content?.Curator?.IsDiscovery == true ? content : content?.FindMatchingDiscoveryContent();
            return discovered != null && !DeploymentOperationStatusTracker.Instance.IsBusy(discovered);
        }

        public static bool DeviceSupportsReset(this ISystemModelContent content) => content.GetValue(DiscoverySymbols.SupportedResetModes) != 0;

        public static bool DeviceSupportsSelfTest(this ISystemModelContent content) => content.GetValue(DiscoverySymbols.SupportedSelfTestModes) != 0;
    }
}

namespace NationalInstruments.SystemManagement
{
    /// <summary>How well two contents match.</summary>
    public enum HardwareMatchType
    {
        None,
        Basic,
        All,
    }

    /// <summary>The result of comparing two contents.</summary>
    public sealed class HardwareCompareResult<T>
    {
        public HardwareCompareResult(T a, T b, HardwareMatchType matchType)
        {
            A = a;
            B = b;
            MatchType = matchType;
        }

        public T A { get; }

        public T B { get; }

        public HardwareMatchType MatchType { get; }
    }

    /// <summary>Compares diagram content with discovered content.</summary>
    public interface IHardwareMatchComparer
    {
        bool MeetsBasicMatchCriteria(ISystemModelContent a, ISystemModelContent b);

        /// <summary>Compares two contents by this comparer's rules.</summary>
        HardwareCompareResult<ISystemModelContent> Compare(ISystemModelContent a, ISystemModelContent b);
    }

    /// <summary>
    /// The plain matching rules: a basic match needs the same kind and equal basic symbols (the model name); a full
    /// match also needs equal supplementary symbols and fully matching descendants (children paired by name).
    /// </summary>
    public class HardwareMatchComparer : IHardwareMatchComparer
    {
        /// <summary>Gets the comparer registered for the content's kind, or the plain one.</summary>
        public static IHardwareMatchComparer For(ISystemModelContent content) => content.QueryService<IHardwareMatchComparer>().FirstOrDefault() ?? new HardwareMatchComparer();

        protected virtual StringComparison StringSymbolComparison => StringComparison.Ordinal;

        public virtual bool MeetsBasicMatchCriteria(ISystemModelContent a, ISystemModelContent b)
        {
            if (a == null || b == null || a.Kind.GetType() != b.Kind.GetType())
            {
                return false;
            }
            var symbols = new HashSet<DynamicPropertySymbol>();
            AddBasicMatchingSymbols(a, symbols);
            return symbols.All(s => SymbolValuesAreEqual(a, b, s));
        }

        public HardwareCompareResult<ISystemModelContent> Compare(ISystemModelContent a, ISystemModelContent b)
        {
            if (!MeetsBasicMatchCriteria(a, b))
            {
                return new HardwareCompareResult<ISystemModelContent>(a, b, HardwareMatchType.None);
            }
            var symbols = new HashSet<DynamicPropertySymbol>();
            AddSupplementaryMatchingSymbols(a, symbols);
            bool all = symbols.All(s => SymbolValuesAreEqual(a, b, s))
                && GenerateDescendantCompareResults(a, b).All(r => r.MatchType == HardwareMatchType.All);
            return new HardwareCompareResult<ISystemModelContent>(a, b, all ? HardwareMatchType.All : HardwareMatchType.Basic);
        }

        /// <summary>Compares two contents by the comparer registered for their kind.</summary>
        protected HardwareCompareResult<ISystemModelContent> CompareContents(ISystemModelContent a, ISystemModelContent b) =>
            a == null ? new HardwareCompareResult<ISystemModelContent>(a, b, HardwareMatchType.None) : For(a).Compare(a, b);

        protected virtual void AddBasicMatchingSymbols(ISystemModelContent content, ISet<DynamicPropertySymbol> symbolSet) => symbolSet.Add(Symbols.ModelName);

        protected virtual void AddSupplementaryMatchingSymbols(ISystemModelContent content, ISet<DynamicPropertySymbol> symbolSet)
        {
        }

        protected virtual IEnumerable<HardwareCompareResult<ISystemModelContent>> GenerateDescendantCompareResults(ISystemModelContent a, ISystemModelContent b)
        {
            foreach (var child in ((SystemModelContent)a).Children.Where(c => c.Kind is DeviceKind))
            {
                var other = ((SystemModelContent)b).Children.FirstOrDefault(c => c.Name == child.Name);
                yield return CompareContents(child, other);
            }
        }

        protected bool SymbolValuesAreEqual(ISystemModelContent a, ISystemModelContent b, DynamicPropertySymbol symbol)
        {
            if (a == null || b == null)
            {
                return a == b;
            }
            var x = ((SystemModelContent)a).GetUntypedValue(symbol);
            var y = ((SystemModelContent)b).GetUntypedValue(symbol);
            return x is string s && y is string t ? string.Equals(s, t, StringSymbolComparison) : symbol.AreEqual(x, y);
        }
    }

    /// <summary>Customizes how a module update copies discovered values onto diagram content.</summary>
    public interface IModuleUpdateCustomizationService
    {
        void UpdateDiagramProcessToMatchDiscovery(IFacade facade, IProcess discoveryProcess, IProcess diagramProcess);
    }

    /// <summary>Copies the identity of discovered content (alias, hardware alias, serial number) onto diagram content.</summary>
    public class ModuleUpdateSymbolCopierService : IModuleUpdateCustomizationService
    {
        public virtual void UpdateDiagramProcessToMatchDiscovery(IFacade facade, IProcess discoveryProcess, IProcess diagramProcess)
        {
            if (discoveryProcess == null || diagramProcess == null)
            {
                return;
            }
            foreach (var symbol in new DynamicPropertySymbol[] { Symbols.AliasName, DiscoverySymbols.HardwareAlias, DiscoverySymbols.SerialNumber })
            {
                var value = ((SystemModelContent)discoveryProcess).GetUntypedValue(symbol);
                if (value != null)
                {
                    ((SystemModelContent)diagramProcess).SetUntypedValue(symbol, value);
                }
            }
        }
    }

    /// <summary>How hardware of a catalog item is detected.</summary>
    public enum HardwareDetection
    {
        Manual,
        DetectableBlocking,
    }

    /// <summary>Gives a catalog item how its hardware is detected.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class WithHardwareDetectionMetadataAttribute : Attribute
    {
        public WithHardwareDetectionMetadataAttribute(HardwareDetection hardwareDetection)
        {
            HardwareDetection = hardwareDetection;
        }

        public HardwareDetection HardwareDetection { get; }
    }

    /// <summary>The platform a catalog item runs on.</summary>
    public enum PlatformSupportType
    {
        WindowsCrioPharlap,
        EmbeddedController,
    }

    /// <summary>Gives a catalog item its platform.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class WithPlatformSupportMetadataAttribute : Attribute
    {
        public WithPlatformSupportMetadataAttribute(PlatformSupportType platformSupport)
        {
            PlatformSupport = platformSupport;
        }

        public PlatformSupportType PlatformSupport { get; }
    }

    /// <summary>A remote system found on the network.</summary>
    public interface IRemoteSystem
    {
        string DeviceClass { get; }

        string OperatingSystemArchitecture { get; }

        int ProductId { get; }
    }

    /// <summary>Decides whether remote systems belong to a plug-in.</summary>
    public interface IRemoteSystemFilter
    {
        bool SupportsSystem(IRemoteSystem system);
    }

    /// <summary>Exports a remote-system filter for a device class and operating systems.</summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportRemoteSystemFilterAttribute : ExportAttribute
    {
        public ExportRemoteSystemFilterAttribute(string deviceClass, string[] operatingSystems)
            : base(typeof(IRemoteSystemFilter))
        {
            DeviceClass = deviceClass;
            OperatingSystems = operatingSystems;
        }

        public string DeviceClass { get; }

        public string[] OperatingSystems { get; }
    }

    /// <summary>What a resource change is made for.</summary>
    public enum ResourceChangeMode
    {
        Update,
        Deployment,
        RemoteSystemDeployment,
    }

    /// <summary>One symbol's change.</summary>
    public sealed class SymbolChange
    {
        internal SymbolChange(DynamicPropertySymbol symbol, object sourceValue, object targetValue)
        {
            Symbol = symbol;
            SourceValue = sourceValue;
            TargetValue = targetValue;
        }

        public DynamicPropertySymbol Symbol { get; }

        public object SourceValue { get; }

        public object TargetValue { get; }
    }

    /// <summary>A change to deploy to the hardware of some content.</summary>
    public sealed class ResourceChangeDescriptor
    {
        private ResourceChangeDescriptor(ResourceChangeMode mode, ISystemModelContent content, IReadOnlyList<SymbolChange> changes)
        {
            Mode = mode;
            Content = content;
            SymbolChanges = changes;
        }

        public ResourceChangeMode Mode { get; }

        public ISystemModelContent Content { get; }

        public IReadOnlyList<SymbolChange> SymbolChanges { get; }

        public static Builder CreateBuilder() => new Builder();

        /// <summary>Builds a descriptor.</summary>
        public sealed class Builder
        {
            private readonly List<SymbolChange> _changes = new List<SymbolChange>();
            private ResourceChangeMode _mode;
            private ISystemModelContent _content;

            public Builder WithMode(ResourceChangeMode mode)
            {
                _mode = mode;
                return this;
            }

            public Builder WithContent(ISystemModelContent content)
            {
                _content = content;
                return this;
            }

            public Builder WithSymbolValueChange<T>(DynamicPropertySymbol<T> symbol, T sourceValue, T targetValue)
            {
                _changes.Add(new SymbolChange(symbol, sourceValue, targetValue));
                return this;
            }

            public ResourceChangeDescriptor Build() => new ResourceChangeDescriptor(_mode, _content, _changes);
        }
    }

    /// <summary>What a resource change service is handed when it writes a change into a bag.</summary>
    public interface IResourceChangeContext
    {
    }

    /// <summary>Whether dependent resources are deployed too.</summary>
    public enum ResourceDependencyMode
    {
        Deploy,
        Ignore,
    }

    /// <summary>The troubleshooting operations.</summary>
    public enum TroubleshootingOperations
    {
        ResetHardware,
        SelfTestHardware,
    }

    /// <summary>The result of a deployment or operation.</summary>
    public class DeploymentResult
    {
        public static readonly DeploymentResult NoOperation = new DeploymentResult(false, null);

        public DeploymentResult(bool failed, string message)
        {
            Failed = failed;
            Message = message;
        }

        public bool Failed { get; }

        public string Message { get; }
    }

    /// <summary>The result of deploying a resource change.</summary>
    public class ResourceChangeDeploymentResult : DeploymentResult
    {
        public static new readonly ResourceChangeDeploymentResult NoOperation = new ResourceChangeDeploymentResult(false, null);

        public ResourceChangeDeploymentResult(bool failed, string message)
            : base(failed, message)
        {
        }
    }

    /// <summary>An operation run on hardware.</summary>
    public interface IDeploymentOperation
    {
        string Name { get; }
    }

    /// <summary>The product's troubleshooting operations.</summary>
    public interface IProductDeploymentOperations
    {
        IDeploymentOperation ResetDevice { get; }

        IDeploymentOperation SelfTest { get; }
    }

    /// <summary>Deploys changes and runs operations on discovered hardware.</summary>
    public interface IDeploymentManager
    {
        Task<ResourceChangeDeploymentResult> DeployResourceChangesAsync(string systemId, ResourceChangeDescriptor change, ResourceDependencyMode dependencyMode);

        Task<DeploymentResult> ExecuteAsync(IDeploymentOperation operation, ISystemModelContent content);
    }

    /// <summary>Tracks which hardware has an operation running.</summary>
    public sealed class DeploymentOperationStatusTracker
    {
        private readonly Dictionary<ISystemModelContent, int> _running = new Dictionary<ISystemModelContent, int>();

        public static DeploymentOperationStatusTracker Instance { get; } = new DeploymentOperationStatusTracker();

        public IDisposable BeginOperation(ISystemModelContent content)
        {
            lock (_running)
            {
                _running.TryGetValue(content, out int count);
                _running[content] = count + 1;
            }
            return new Handle(this, content);
        }

        public bool IsBusy(ISystemModelContent content)
        {
            lock (_running)
            {
                return _running.TryGetValue(content, out int count) && count > 0;
            }
        }

        private sealed class Handle : IDisposable
        {
            private readonly DeploymentOperationStatusTracker _tracker;
            private ISystemModelContent _content;

            public Handle(DeploymentOperationStatusTracker tracker, ISystemModelContent content)
            {
                _tracker = tracker;
                _content = content;
            }

            public void Dispose()
            {
                if (_content != null)
                {
                    lock (_tracker._running)
                    {
                        _tracker._running[_content]--;
                    }
                    _content = null;
                }
            }
        }
    }

    /// <summary>An operation on content, with its task.</summary>
    public sealed class OperationTrackingInfo
    {
        public OperationTrackingInfo(ISystemModelContent content, Task<DeploymentResult> task, IDisposable trackingHandle)
        {
            Content = content;
            Task = task;
            TrackingHandle = trackingHandle;
        }

        public OperationTrackingInfo(ISystemModelContent content, Task<ResourceChangeDeploymentResult> task, IDisposable trackingHandle)
            : this(content, task.ContinueWith(t => (DeploymentResult)t.Result, TaskContinuationOptions.ExecuteSynchronously), trackingHandle)
        {
        }

        public ISystemModelContent Content { get; }

        public Task<DeploymentResult> Task { get; }

        public IDisposable TrackingHandle { get; }
    }
}

namespace NationalInstruments.SystemDiagram.Design
{
    using NationalInstruments.Shell;
    using NationalInstruments.SystemManagement;

    /// <summary>Shows an operation's progress and result on the edit site.</summary>
    public class OperationProgressInfo : IDisposable
    {
        private readonly OperationTrackingInfo _operation;

        public OperationProgressInfo(OperationTrackingInfo operation)
        {
            _operation = operation;
        }

        public DocumentEditSite EditSite { get; set; }

        public string ProgressCaption { get; set; }

        public string ProgressMessage { get; set; }

        public string SuccessCaption { get; set; }

        public string SuccessMessage { get; set; }

        public bool ShowResultsOnSuccess { get; set; }

        private DeploymentResult Result { get; set; }

        /// <summary>Shows the progress until the operation ends.</summary>
        public async Task ShowSpinningProgressAsync()
        {
            EditSite?.Show(new ShownDialog(ProgressCaption, ProgressMessage, false));
            try
            {
                Result = await _operation.Task.ConfigureAwait(false);
            }
            catch (Exception e)
            {
                Result = new DeploymentResult(true, e.Message);
            }
        }

        /// <summary>Shows a failure, or the success when it is to be shown.</summary>
        public void ShowOperationResultIfNeeded()
        {
            if (Result?.Failed == true)
            {
                EditSite?.Show(new ShownDialog(ProgressCaption, Result.Message, true));
            }
            else if (Result != null && ShowResultsOnSuccess)
            {
                EditSite?.Show(new ShownDialog(SuccessCaption, SuccessMessage, false));
            }
        }

        public void Dispose() => _operation.TrackingHandle.Dispose();
    }

    /// <summary>Shows the progress of a resource change deployment; its success is always shown.</summary>
    public sealed class ResourceChangeDeploymentProgressInfo : OperationProgressInfo
    {
        public ResourceChangeDeploymentProgressInfo(OperationTrackingInfo operation)
            : base(operation)
        {
            ShowResultsOnSuccess = true;
        }
    }

    /// <summary>Shows operation progress.</summary>
    public static class OperationProgressUtilities
    {
        public static Task ShowSpinningProgressAsync(OperationProgressInfo progressInfo) => progressInfo.ShowSpinningProgressAsync();

        public static void ShowOperationResultIfNeeded(OperationProgressInfo progressInfo) => progressInfo.ShowOperationResultIfNeeded();
    }
}
