// Stand-in for MaterialDesignThemes' DialogHost (not served): shows dialog content over its own
// content until the dialog is closed, and hands the close parameter to the awaiting caller.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;

namespace MaterialDesignThemes.Wpf
{
    public class DialogHost : ContentControl
    {
        public static readonly RoutedCommand CloseDialogCommand = new RoutedCommand();

        public static readonly DependencyProperty IdentifierProperty =
            DependencyProperty.Register(nameof(Identifier), typeof(object), typeof(DialogHost));

        public static readonly DependencyProperty DialogContentProperty =
            DependencyProperty.Register(nameof(DialogContent), typeof(object), typeof(DialogHost));

        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register(nameof(IsOpen), typeof(bool), typeof(DialogHost),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsOpenChanged));

        private static readonly HashSet<DialogHost> LoadedInstances = new HashSet<DialogHost>();

        private TaskCompletionSource<object> _closed;
        private object _closeParameter;

        static DialogHost()
        {
            // This stub's template is a Grid that lays a half-transparent overlay with the centred
            // dialog over the content, while the library's default style shows the dialog in a
            // popup with transitions.
            var root = new FrameworkElementFactory(typeof(Grid));
            root.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            var overlay = new FrameworkElementFactory(typeof(Grid));
            overlay.SetValue(Panel.BackgroundProperty, new SolidColorBrush(Color.FromArgb(0x80, 0, 0, 0)));
            overlay.SetBinding(VisibilityProperty, new Binding(nameof(IsOpen))
            {
                RelativeSource = RelativeSource.TemplatedParent,
                Converter = new BooleanToVisibilityConverter(),
            });
            var dialog = new FrameworkElementFactory(typeof(ContentPresenter));
            dialog.SetValue(ContentPresenter.ContentSourceProperty, nameof(DialogContent));
            dialog.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Center);
            dialog.SetValue(VerticalAlignmentProperty, VerticalAlignment.Center);
            overlay.AppendChild(dialog);
            root.AppendChild(overlay);
            TemplateProperty.OverrideMetadata(typeof(DialogHost),
                new FrameworkPropertyMetadata(new ControlTemplate(typeof(DialogHost)) { VisualTree = root }));
        }

        public DialogHost()
        {
            Loaded += (sender, e) => LoadedInstances.Add(this);
            Unloaded += (sender, e) => LoadedInstances.Remove(this);
            CommandBindings.Add(new CommandBinding(CloseDialogCommand, (sender, e) => Close(e.Parameter), (sender, e) => e.CanExecute = IsOpen));
        }

        public object Identifier
        {
            get => GetValue(IdentifierProperty);
            set => SetValue(IdentifierProperty, value);
        }

        public object DialogContent
        {
            get => GetValue(DialogContentProperty);
            set => SetValue(DialogContentProperty, value);
        }

        public bool IsOpen
        {
            get => (bool)GetValue(IsOpenProperty);
            set => SetValue(IsOpenProperty, value);
        }

        public static Task<object> Show(object content, object dialogIdentifier)
        {
            var hosts = LoadedInstances.Where(h => dialogIdentifier == null || Equals(h.Identifier, dialogIdentifier)).ToList();
            if (hosts.Count != 1)
            {
                throw new InvalidOperationException($"{hosts.Count} loaded DialogHost instances match the identifier '{dialogIdentifier}'; exactly one is needed.");
            }

            return hosts[0].Open(content);
        }

        private Task<object> Open(object content)
        {
            if (IsOpen)
            {
                throw new InvalidOperationException("The DialogHost is already open.");
            }

            _closed = new TaskCompletionSource<object>();
            _closeParameter = null;
            DialogContent = content;
            IsOpen = true;
            return _closed.Task;
        }

        private void Close(object parameter)
        {
            _closeParameter = parameter;
            IsOpen = false;
        }

        private static void OnIsOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var host = (DialogHost)d;
            if ((bool)e.NewValue)
            {
                return;
            }

            var closed = host._closed;
            host._closed = null;
            host.DialogContent = null;
            closed?.TrySetResult(host._closeParameter);
        }
    }
}
