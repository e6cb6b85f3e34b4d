// Stand-in for NI's host framework (shell commands and the configuration pane): commands, command parameters,
// the presentation context that records a pane, and the edit site that records what dialogs show. Written from
// the CompactRIO plug-in's calls; no WPF is used.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.Core
{
    /// <summary>A selected item of an editor.</summary>
    public interface IViewModel
    {
        IModelElement Model { get; }
    }

    /// <summary>An image of the platform.</summary>
    public sealed class PlatformImage
    {
        public static readonly PlatformImage NullImage = new PlatformImage();
    }

    /// <summary>Runs tasks the caller does not wait for.</summary>
    public static class AsyncHelpers
    {
        /// <summary>Gets the faults of tasks nobody awaited, as the host logs them.</summary>
        public static List<Exception> UnobservedFaults { get; } = new List<Exception>();

        public static void IgnoreAwait(Task task, string caller = null)
        {
            task.ContinueWith(t => { lock (UnobservedFaults) { UnobservedFaults.Add(t.Exception); } }, TaskContinuationOptions.OnlyOnFaulted);
        }
    }

    /// <summary>Gives the host an assembly's strings.</summary>
    public interface IAssemblyResources
    {
        System.Resources.ResourceManager GetResources();
    }
}

namespace NationalInstruments.Controls.Shell
{
    /// <summary>How a command treats several selected items.</summary>
    public enum MultipleSelectionSupport
    {
        Supported,
        RequireSingle,
        SameSelectedObjectType,
    }

    /// <summary>One choice of a choice command.</summary>
    public sealed class ChoiceCommandParameterChoice
    {
        public ChoiceCommandParameterChoice(object value, PlatformImage image, string text)
        {
            Value = value;
            Image = image;
            Text = text;
        }

        public object Value { get; }

        public PlatformImage Image { get; }

        public string Text { get; }
    }

    /// <summary>The parameter of a choice command: its choices, the chosen one, and the value picked.</summary>
    public sealed class ChoiceCommandParameter : CommandParameter
    {
        public ChoiceCommandParameter(object parameter)
            : base(parameter)
        {
        }

        public IEnumerable<ChoiceCommandParameterChoice> Choices { get; set; }

        public object Chosen { get; set; }

        public object Value { get; set; }

        public string State { get; set; }
    }
}

namespace NationalInstruments.Shell
{
    /// <summary>The parameter a command runs with.</summary>
    public interface ICommandParameter
    {
        object Parameter { get; }

        void SetText(string text);
    }

    /// <summary>A plain command parameter.</summary>
    public class CommandParameter : ICommandParameter
    {
        public CommandParameter(object parameter)
        {
            Parameter = parameter;
        }

        public object Parameter { get; }

        /// <summary>Gets the text the command shows.</summary>
        public string Text { get; private set; }

        public void SetText(string text) => Text = text;
    }

    /// <summary>A command.</summary>
    public interface ICommandEx
    {
        string LabelTitle { get; }

        string UniqueId { get; }

        string UIType { get; }

        double Weight { get; }

        object SmallImageSource { get; }

        object LargeImageSource { get; }

        bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site);

        void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site);
    }

    /// <summary>A command with no behaviour of its own, such as a group.</summary>
    public class ShellRelayCommand : ICommandEx
    {
        public string LabelTitle { get; set; }

        public string UniqueId { get; set; }

        public string UIType { get; set; }

        public double Weight { get; set; }

        public object SmallImageSource { get; set; }

        public object LargeImageSource { get; set; }

        public virtual bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site) => true;

        public virtual void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
        }

        public override string ToString() => UniqueId ?? LabelTitle;
    }

    /// <summary>A command that runs delegates on the selection.</summary>
    public class ShellSelectionRelayCommand : ShellRelayCommand
    {
        private readonly Action<ICommandParameter, IEnumerable<IViewModel>, ICompositionHost, DocumentEditSite> _execute;
        private readonly Func<ICommandParameter, IEnumerable<IViewModel>, ICompositionHost, DocumentEditSite, bool> _canExecute;

        public ShellSelectionRelayCommand(
            Action<ICommandParameter, IEnumerable<IViewModel>, ICompositionHost, DocumentEditSite> execute,
            Func<ICommandParameter, IEnumerable<IViewModel>, ICompositionHost, DocumentEditSite, bool> canExecute)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public Controls.Shell.MultipleSelectionSupport MultipleSelectionBehavior { get; set; }

        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site) =>
            _canExecute(parameter, selection, host, site);

        public override void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site) =>
            _execute(parameter, selection, host, site);

        /// <summary>Binds the command to a parameter.</summary>
        public ShellCommandInstance SetParameter(object parameter) => new ShellCommandInstance(this, parameter);
    }

    /// <summary>A command bound to a parameter; as a command it runs with that parameter.</summary>
    public sealed class ShellCommandInstance : ICommandEx
    {
        internal ShellCommandInstance(ICommandEx command, object parameter)
        {
            Command = command;
            Parameter = parameter;
        }

        public ICommandEx Command { get; }

        public object Parameter { get; }

        public string LabelTitle => Command.LabelTitle;

        public string UniqueId => Command.UniqueId;

        public string UIType => Command.UIType;

        public double Weight => Command.Weight;

        public object SmallImageSource => Command.SmallImageSource;

        public object LargeImageSource => Command.LargeImageSource;

        /// <summary>Makes the parameter the host hands the command: a choice parameter for a choice command.</summary>
        public ICommandParameter CreateParameter() => UIType == "choice" ? new ChoiceCommandParameter(Parameter) : new CommandParameter(Parameter);

        public bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site) =>
            Command.CanExecute(parameter, selection, host, site);

        public void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site) =>
            Command.Execute(parameter, selection, host, site);

        public override string ToString() => Command.ToString();
    }

    /// <summary>What a dialog showed.</summary>
    public sealed class ShownDialog
    {
        public ShownDialog(string caption, string message, bool isError)
        {
            Caption = caption;
            Message = message;
            IsError = isError;
        }

        public string Caption { get; }

        public string Message { get; }

        public bool IsError { get; }

        public override string ToString() => Caption + ": " + Message;
    }

    /// <summary>The editor a command runs in; records the dialogs shown, in order.</summary>
    public sealed class DocumentEditSite
    {
        public List<ShownDialog> ShownDialogs { get; } = new List<ShownDialog>();

        /// <summary>Gets or sets whether the editor has an edit not yet committed.</summary>
        public bool HasBlockingEditPending { get; set; }

        public void Show(ShownDialog dialog)
        {
            lock (ShownDialogs)
            {
                ShownDialogs.Add(dialog);
            }
        }
    }

    /// <summary>Help identifiers of commands.</summary>
    public static class ContextHelpHelper
    {
        public static string CreateCommandHelpId(string owner, string command) => owner + "." + command;
    }

    /// <summary>Delegates for commands that do nothing when run.</summary>
    public static class ShellDocumentCommandHelpers
    {
        public static void HandleNoop(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
        }
    }

    /// <summary>Gets the edit site of a presentation.</summary>
    public static class ShellCommands
    {
        public static DocumentEditSite GetEditSite(ICommandPresentationContext context) => context.EditSite;
    }
}

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>Base of the factories that say how a command or group is shown.</summary>
    public abstract class CommandVisualFactory
    {
        public override string ToString() => GetType().Name;
    }

    /// <summary>Shows a group's commands in a wrap panel.</summary>
    public sealed class WrapPanelLayoutFactory : CommandVisualFactory
    {
        public static readonly WrapPanelLayoutFactory ForConfigurationPane = new WrapPanelLayoutFactory();
        public static readonly WrapPanelLayoutFactory ForConfigurationPaneCollapsed = new WrapPanelLayoutFactory();
    }

    /// <summary>Shows a group as a category.</summary>
    public sealed class CategoryLayoutFactory : CommandVisualFactory
    {
        public static readonly CategoryLayoutFactory ForConfigurationPane = new CategoryLayoutFactory();
    }

    /// <summary>Shows a choice command as a combo box.</summary>
    public sealed class ChoiceComboBoxFactory : CommandVisualFactory
    {
        public static readonly ChoiceComboBoxFactory ForConfigurationPane = new ChoiceComboBoxFactory();

        public bool CreateLabel { get; set; } = true;
    }

    /// <summary>One entry of a presented pane.</summary>
    public sealed class PresentationEntry
    {
        public PresentationEntry(string action, ICommandEx command, CommandVisualFactory factory, int depth)
        {
            Action = action;
            Command = command;
            Factory = factory;
            Depth = depth;
        }

        /// <summary>Gets "Pane", "Group", "Add" or "Remove".</summary>
        public string Action { get; }

        public ICommandEx Command { get; }

        public CommandVisualFactory Factory { get; }

        public int Depth { get; }

        public override string ToString() => new string(' ', Depth * 2) + Action + " " + Command;
    }

    /// <summary>Where command content services put their commands.</summary>
    public interface ICommandPresentationContext
    {
        DocumentEditSite EditSite { get; }

        IDisposable AddConfigurationPaneContent();

        IDisposable AddGroup(ICommandEx group, CommandVisualFactory layoutFactory);

        void Add(ICommandEx command);

        void Add(ICommandEx command, CommandVisualFactory factory);

        void Remove(ICommandEx command);
    }

    /// <summary>The host's presentation context: records what is added and removed, in order.</summary>
    public sealed class CommandPresentationContext : ICommandPresentationContext
    {
        private int _depth;

        public CommandPresentationContext(DocumentEditSite site)
        {
            EditSite = site;
        }

        public DocumentEditSite EditSite { get; }

        public List<PresentationEntry> Entries { get; } = new List<PresentationEntry>();

        public IDisposable AddConfigurationPaneContent() => Enter("Pane", null, null);

        public IDisposable AddGroup(ICommandEx group, CommandVisualFactory layoutFactory) => Enter("Group", group, layoutFactory);

        public void Add(ICommandEx command) => Add(command, null);

        public void Add(ICommandEx command, CommandVisualFactory factory) => Entries.Add(new PresentationEntry("Add", command, factory, _depth));

        public void Remove(ICommandEx command) => Entries.Add(new PresentationEntry("Remove", command, null, _depth));

        private IDisposable Enter(string action, ICommandEx command, CommandVisualFactory factory)
        {
            Entries.Add(new PresentationEntry(action, command, factory, _depth++));
            return new Leave(this);
        }

        private sealed class Leave : IDisposable
        {
            private CommandPresentationContext _context;

            public Leave(CommandPresentationContext context)
            {
                _context = context;
            }

            public void Dispose()
            {
                if (_context != null)
                {
                    _context._depth--;
                    _context = null;
                }
            }
        }
    }

    /// <summary>Commands of every configuration pane.</summary>
    public static class ConfigurationPaneCommands
    {
        public static readonly ICommandEx DocumentationGroupCommand = new ShellRelayCommand { UniqueId = "ConfigurationPane.Documentation", LabelTitle = "Documentation" };

        public static ICommandEx CreateGenericGroupCommand() => new ShellRelayCommand { UniqueId = "ConfigurationPane.GenericGroup" };
    }
}
