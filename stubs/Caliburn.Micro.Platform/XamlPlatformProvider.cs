// Stand-in for the WPF platform part of Caliburn.Micro (not served by any registry): the
// platform provider that lets Caliburn.Micro.Core run on the WPF dispatcher and close dialogs.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace Caliburn.Micro
{
    /// <summary>
    /// Runs Caliburn.Micro's UI-thread and view-lifecycle hooks on the current WPF application's
    /// dispatcher and windows.
    /// </summary>
    public class XamlPlatformProvider : IPlatformProvider
    {
        private static Dispatcher Dispatcher
        {
            get { return Application.Current.Dispatcher; }
        }

        public bool InDesignMode
        {
            get { return DesignerProperties.GetIsInDesignMode(new DependencyObject()); }
        }

        public bool PropertyChangeNotificationsOnUIThread
        {
            get { return true; }
        }

        public void BeginOnUIThread(Action action)
        {
            Dispatcher.BeginInvoke(action);
        }

        public Task OnUIThreadAsync(Func<Task> action)
        {
            return Dispatcher.CheckAccess() ? action() : Dispatcher.InvokeAsync(action).Task.Unwrap();
        }

        public void OnUIThread(Action action)
        {
            if (Dispatcher.CheckAccess())
                action();
            else
                Dispatcher.Invoke(action);
        }

        public object GetFirstNonGeneratedView(object view)
        {
            return view;
        }

        public void ExecuteOnFirstLoad(object view, Action<object> handler)
        {
            var element = (FrameworkElement)view;
            RoutedEventHandler loaded = null;
            loaded = (s, e) =>
            {
                element.Loaded -= loaded;
                handler(element);
            };
            element.Loaded += loaded;
        }

        public void ExecuteOnLayoutUpdated(object view, Action<object> handler)
        {
            var element = (FrameworkElement)view;
            EventHandler updated = null;
            updated = (s, e) =>
            {
                element.LayoutUpdated -= updated;
                handler(element);
            };
            element.LayoutUpdated += updated;
        }

        /// <summary>
        /// Closes the dialog that holds the model's view through its DialogResult, which ShowDialog
        /// then returns.
        /// </summary>
        public Func<CancellationToken, Task> GetViewCloseAction(object viewModel, ICollection<object> views, bool? dialogResult)
        {
            // Unlike Caliburn.Micro, which calls Close when dialogResult is null, this stub always
            // sets DialogResult, even to null, and never calls Close.
            return token =>
            {
                foreach (var view in views)
                    Window.GetWindow((DependencyObject)view).DialogResult = dialogResult;
                return Task.FromResult(true);
            };
        }
    }
}
