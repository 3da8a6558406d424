// Stand-in for the WPF platform part of Caliburn.Micro (not served by any registry): the
// cal:Message.Attach property that calls a model's method when an element raises an event.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://www.caliburnproject.org", "Caliburn.Micro")]

namespace Caliburn.Micro
{
    /// <summary>
    /// Reads "[Event E] = [Action M(args)]" messages, several separated by ';'. When E fires, M is
    /// called on the element's DataContext, with $source standing for the element and $eventArgs
    /// for the event's arguments.
    /// </summary>
    public static class Message
    {
        public static readonly DependencyProperty AttachProperty =
            DependencyProperty.RegisterAttached("Attach", typeof(string), typeof(Message), new PropertyMetadata(null, OnAttachChanged));

        private static readonly Regex Pattern =
            new Regex(@"\[\s*Event\s+(\w+)\s*\]\s*=\s*\[\s*Action\s+(\w+)\s*(?:\(([^)]*)\))?\s*\]");

        public static void SetAttach(DependencyObject d, string value)
        {
            d.SetValue(AttachProperty, value);
        }

        public static string GetAttach(DependencyObject d)
        {
            return (string)d.GetValue(AttachProperty);
        }

        private static void OnAttachChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = (FrameworkElement)d;
            foreach (var text in ((string)e.NewValue).Split(';'))
            {
                var match = Pattern.Match(text);
                var eventInfo = d.GetType().GetEvent(match.Groups[1].Value);
                var arguments = match.Groups[3].Value.Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToArray();
                var action = new ActionMessage(element, match.Groups[2].Value, arguments);
                eventInfo.AddEventHandler(d, Delegate.CreateDelegate(eventInfo.EventHandlerType, action, typeof(ActionMessage).GetMethod("Invoke")));
            }
        }

        private class ActionMessage
        {
            private readonly FrameworkElement element;
            private readonly string methodName;
            private readonly string[] arguments;

            public ActionMessage(FrameworkElement element, string methodName, string[] arguments)
            {
                this.element = element;
                this.methodName = methodName;
                this.arguments = arguments;
            }

            public void Invoke(object sender, EventArgs e)
            {
                var target = element.DataContext;
                var method = target.GetType().GetMethods()
                    .First(x => x.Name == methodName && x.GetParameters().Length == arguments.Length);

                var values = arguments.Select(x => x == "$source" ? element : x == "$eventArgs" ? (object)e : x).ToArray();
                method.Invoke(target, values);
            }
        }
    }
}
