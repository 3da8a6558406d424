// Stand-in for the WPF platform part of Caliburn.Micro (not served by any registry): finds a
// model's view by name and binds it to the model by the x:Name conventions the views rely on.
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Caliburn.Micro
{
    public static class ViewLocator
    {
        /// <summary>
        /// The view of A.ViewModels.BViewModel is A.Views.BView, from the model's assembly.
        /// </summary>
        public static UIElement LocateForModel(object model, object context)
        {
            var modelType = model.GetType();
            var viewName = modelType.FullName.Replace(".ViewModels.", ".Views.");
            if (viewName.EndsWith("ViewModel"))
                viewName = viewName.Substring(0, viewName.Length - "Model".Length);

            var viewType = modelType.Assembly.GetType(viewName);
            return (UIElement)System.Activator.CreateInstance(viewType);
        }
    }

    public static class ViewModelBinder
    {
        /// <summary>
        /// Makes the model the view's DataContext, applies the conventions to each named element
        /// and attaches the view to the model.
        /// </summary>
        public static void Bind(object viewModel, UIElement view, object context)
        {
            var element = (FrameworkElement)view;
            element.DataContext = viewModel;
            // Listed before the conventions run, so the views they place in content controls are
            // bound to their own models only.
            foreach (var named in NamedElements(element).ToList())
                ApplyConvention(named, viewModel);

            ((IViewAware)viewModel).AttachView(view, context);
        }

        private static IEnumerable<FrameworkElement> NamedElements(DependencyObject parent)
        {
            foreach (var child in LogicalTreeHelper.GetChildren(parent).OfType<DependencyObject>())
            {
                var element = child as FrameworkElement;
                if (element != null && !string.IsNullOrEmpty(element.Name))
                    yield return element;
                foreach (var descendant in NamedElements(child))
                    yield return descendant;
            }
        }

        /// <summary>
        /// Button: Click calls the method of its name. ContentControl: shows the view of the model
        /// in the property of its name. TextBox, Label, CheckBox: bind Text, Content or
        /// IsChecked to that property. ComboBox: ItemsSource to that property and SelectedItem to
        /// "Selected" + its name. A binding already set in the XAML is kept.
        /// </summary>
        private static void ApplyConvention(FrameworkElement element, object viewModel)
        {
            var type = viewModel.GetType();
            var name = element.Name;

            if (element is Button)
            {
                var method = type.GetMethod(name, System.Type.EmptyTypes);
                if (method != null && Message.GetAttach(element) == null)
                    ((Button)element).Click += (s, e) => method.Invoke(viewModel, null);
                return;
            }

            var property = type.GetProperty(name);
            if (property == null)
                return;

            if (element.GetType() == typeof(ContentControl))
            {
                var child = property.GetValue(viewModel, null);
                var childView = ViewLocator.LocateForModel(child, null);
                Bind(child, childView, null);
                ((ContentControl)element).Content = childView;
            }
            else if (element is TextBox)
                BindIfFree(element, TextBox.TextProperty, name, property.CanWrite ? BindingMode.TwoWay : BindingMode.OneWay);
            else if (element is Label)
                BindIfFree(element, ContentControl.ContentProperty, name, BindingMode.OneWay);
            else if (element is CheckBox)
                BindIfFree(element, CheckBox.IsCheckedProperty, name, property.CanWrite ? BindingMode.TwoWay : BindingMode.OneWay);
            else if (element is ComboBox)
            {
                BindIfFree(element, ItemsControl.ItemsSourceProperty, name, BindingMode.OneWay);
                if (type.GetProperty("Selected" + name) != null)
                    BindIfFree(element, ComboBox.SelectedItemProperty, "Selected" + name, BindingMode.TwoWay);
            }
        }

        private static void BindIfFree(FrameworkElement element, DependencyProperty target, string path, BindingMode mode)
        {
            if (BindingOperations.GetBindingBase(element, target) == null)
                element.SetBinding(target, new Binding(path) { Mode = mode });
        }
    }
}
