// Stand-in for the Windows Phone 7 Silverlight runtime and SDK, which do not run here: only the
// members that App, MainPage and the shell stand-in call, with a small XAML loader in place of the
// runtime's. There is no layout, drawing, style, dependency property or theme resource.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Navigation;

// The phone's runtime raises the application's lifetime events and UnhandledException; it is not
// here, so those events are only subscribed to.
#pragma warning disable CS0067

namespace System.Windows
{
    public class Application
    {
        internal static readonly XNamespace XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }

        public SilverlightHost Host { get; } = new SilverlightHost();

        public UIElement RootVisual { get; set; }

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        /// <summary>
        /// Applies the XAML resource that the address names (the part after "component/", in the
        /// component's assembly) to the component.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string path = resourceLocator.OriginalString;
            XElement root = ReadXaml(component.GetType().Assembly, path.Substring(path.IndexOf("component/") + "component/".Length));
            Apply(component, root, component);
        }

        internal static XElement ReadXaml(Assembly assembly, string resourceName)
        {
            using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                return XElement.Load(stream);
        }

        // Event attributes are wired to the component's methods, string properties are set, and
        // child elements whose class is here are created, loaded the same way and added.
        private static void Apply(object target, XElement element, object component)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                XName name = attribute.Name;
                string member = name == XamlNamespace + "Name" ? "Name" : name.NamespaceName == "" ? name.LocalName : null;
                if (member == null)
                    continue;
                EventInfo evt = target.GetType().GetEvent(member);
                PropertyInfo property = target.GetType().GetProperty(member);
                if (evt != null)
                    evt.AddEventHandler(target, Delegate.CreateDelegate(evt.EventHandlerType, component, attribute.Value));
                else if (property != null && property.CanWrite && property.PropertyType.IsAssignableFrom(typeof(string)))
                    property.SetValue(target, attribute.Value);
            }

            // A property element such as Grid.RowDefinitions hands its children to its element.
            foreach (XElement child in element.Elements().SelectMany(e => e.Name.LocalName.Contains(".") ? e.Elements() : new[] { e }))
            {
                string ns = child.Name.NamespaceName;
                string clrNamespace = ns.StartsWith("clr-namespace:") ? ns.Substring("clr-namespace:".Length).Split(';')[0] : "System.Windows.Controls";
                Type type = typeof(Application).Assembly.GetType(clrNamespace + "." + child.Name.LocalName);
                if (type == null)
                    continue;
                object created = Activator.CreateInstance(type);
                Apply(created, child, component);
                if (target is UIElement parent && created is UIElement createdElement)
                    parent.Children.Add(createdElement);
            }
        }
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
    }

    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }

    public class UIElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class FrameworkElement : UIElement
    {
        public string Name { get; set; }

        /// <summary>
        /// Searches the children, depth first, for the element of that name.
        /// </summary>
        public object FindName(string name)
        {
            foreach (UIElement child in Children)
            {
                FrameworkElement element = child as FrameworkElement;
                if (element == null)
                    continue;
                if (element.Name == name)
                    return element;
                object found = element.FindName(name);
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public static class MessageBox
    {
        // Writes to the console in place of the dialog.
        public static void Show(string messageBoxText)
        {
            Console.WriteLine("MessageBox: " + messageBoxText);
        }
    }
}

namespace System.Windows.Controls
{
    public class Grid : FrameworkElement
    {
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }

        public bool IsEnabled { get; set; } = true;

        public event RoutedEventHandler Click;

        /// <summary>
        /// A tap: raises Click.
        /// </summary>
        public void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs
    {
    }

    public class NavigationFailedEventArgs : EventArgs
    {
    }

    public delegate void NavigatedEventHandler(object sender, NavigationEventArgs e);

    public delegate void NavigationFailedEventHandler(object sender, NavigationFailedEventArgs e);
}

namespace System.Windows.Ink
{
}

namespace System.Windows.Media.Animation
{
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : FrameworkElement
    {
    }

    public class PhoneApplicationFrame : FrameworkElement
    {
        public event NavigatedEventHandler Navigated;

        public event NavigationFailedEventHandler NavigationFailed;

        public object Content { get; private set; }

        /// <summary>
        /// Creates the page whose XAML is at that address in the app's resources, holds it as
        /// Content and child, and raises Navigated; a page that fails raises NavigationFailed.
        /// </summary>
        public bool Navigate(Uri source)
        {
            UIElement page;
            try
            {
                Assembly assembly = Application.Current.GetType().Assembly;
                XElement root = Application.ReadXaml(assembly, source.OriginalString.TrimStart('/'));
                page = (UIElement)Activator.CreateInstance(assembly.GetType(root.Attribute(Application.XamlNamespace + "Class").Value, true));
            }
            catch (Exception)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                throw;
            }
            Content = page;
            Children.Clear();
            Children.Add(page);
            Navigated?.Invoke(this, new NavigationEventArgs());
            return true;
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public class PhoneApplicationService
    {
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ClosingEventArgs> Closing;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }
}
