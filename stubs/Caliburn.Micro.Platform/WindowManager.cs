// Stand-in for the WPF platform part of Caliburn.Micro (not served by any registry): shows a
// model's view in a window, as a dialog or as the main window.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;

namespace Caliburn.Micro
{
    public interface IWindowManager
    {
        bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null);

        void ShowWindow(object rootModel, object context = null, IDictionary<string, object> settings = null);
    }

    public class WindowManager : IWindowManager
    {
        public virtual bool? ShowDialog(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            return CreateWindow(rootModel, true, context, settings).ShowDialog();
        }

        public virtual void ShowWindow(object rootModel, object context = null, IDictionary<string, object> settings = null)
        {
            CreateWindow(rootModel, false, context, settings).Show();
        }

        /// <summary>
        /// Locates and binds the view, puts it in a window whose title follows the model's
        /// DisplayName, then applies each setting to the window property of that name.
        /// </summary>
        protected virtual Window CreateWindow(object rootModel, bool isDialog, object context, IDictionary<string, object> settings)
        {
            var view = ViewLocator.LocateForModel(rootModel, context);
            ViewModelBinder.Bind(rootModel, view, context);
            var window = EnsureWindow(rootModel, view, isDialog);

            if (rootModel is IHaveDisplayName)
                window.SetBinding(Window.TitleProperty, new Binding("DisplayName") { Source = rootModel, Mode = BindingMode.OneWay });

            if (settings != null)
            {
                foreach (var pair in settings)
                {
                    var property = window.GetType().GetProperty(pair.Key);
                    if (property != null)
                        property.SetValue(window, pair.Value, null);
                }
            }

            return window;
        }

        protected virtual Window EnsureWindow(object model, object view, bool isDialog)
        {
            return new Window { Content = view, SizeToContent = SizeToContent.WidthAndHeight };
        }
    }
}
