// Stand-in for the phone's Silverlight runtime (System.Windows): the application, its resources and XAML loader,
// the controls that the views use, and a MessageBox that prints.
using System.Collections;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Resources;
using System.Xml.Linq;

namespace System.Windows
{
    public class Application
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";

        public Application() => Current = this;

        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }
        public IList ApplicationLifetimeObjects { get; } = new List<object>();
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        // "/Assembly;component/path" names a resource of that assembly.
        public static StreamResourceInfo GetResourceStream(Uri uriResource)
        {
            string[] parts = uriResource.OriginalString.TrimStart('/').Split(";component/");
            return new StreamResourceInfo(Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]));
        }

        public static void LoadComponent(object component, Uri resourceLocator) =>
            Fill(component, XElement.Load(GetResourceStream(resourceLocator).Stream), component);

        // A child element is the content; "Owner.Name" fills or sets Name, or calls Owner.SetName.
        static object Fill(object target, XElement element, object component)
        {
            Type type = target.GetType();
            foreach (XAttribute attribute in element.Attributes())
            {
                if (attribute.Name == X + "Name")
                    component.GetType().GetField(attribute.Value, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, target);
                else if (type.GetEvent(attribute.Name.LocalName) is EventInfo e)
                    e.AddEventHandler(target, Delegate.CreateDelegate(e.EventHandlerType, component, attribute.Value));
                else if (type.GetProperty(attribute.Name.LocalName) is PropertyInfo p)
                    p.SetValue(target, attribute.Value);
            }
            foreach (XElement child in element.Elements())
            {
                string[] name = child.Name.LocalName.Split('.');
                string property = name.Length > 1 ? name[1] : target is StackPanel ? "Children" : target is Microsoft.Phone.Shell.ApplicationBar ? "Buttons" : "Content";
                PropertyInfo p = type.GetProperty(property);
                foreach (XElement item in name.Length == 1 ? new[] { child } : child.Elements())
                {
                    object value = Fill(Activator.CreateInstance(FindType(item.Name)), item, component);
                    if (p == null)
                        FindType(child.Name.Namespace + name[0]).GetMethod("Set" + property).Invoke(null, new[] { target, value });
                    else if (p.GetValue(target) is IList list)
                        list.Add(value);
                    else
                        p.SetValue(target, value);
                }
            }
            return target;
        }

        static Type FindType(XName name)
        {
            string clr = name.NamespaceName.StartsWith("clr-namespace:") ? name.NamespaceName.Split(';')[0][14..] : "System.Windows.Controls";
            // Ignores any assembly= part and looks only in this assembly, whereas the XAML parser
            // loads the assembly that is named.
            return typeof(Application).Assembly.GetType(clr + "." + name.LocalName);
        }
    }

    /// <summary>
    /// Carries no exception, unlike Silverlight's arguments, which have ExceptionObject and
    /// Handled.
    /// </summary>
    public class ApplicationUnhandledExceptionEventArgs : EventArgs { }

    public static class MessageBox
    {
        /// <summary>
        /// Prints and returns nothing, whereas the phone's MessageBox blocks until dismissed and
        /// returns a MessageBoxResult.
        /// </summary>
        public static void Show(string messageBoxText) => Console.WriteLine("[MessageBox] " + messageBoxText);
    }

    public class UIElement
    {
        internal Microsoft.Phone.Controls.GestureListener GestureListener;
    }
}

namespace System.Windows.Controls
{
    public class ContentControl : UIElement
    {
        public object Content { get; set; }
    }

    public class Button : ContentControl
    {
        public event EventHandler<Input.GestureEventArgs> Tap;
    }

    public class TextBlock : UIElement
    {
        public string Text { get; set; }
    }

    public class StackPanel : UIElement
    {
        public List<UIElement> Children { get; } = new();
    }

    public enum Orientation { Vertical, Horizontal }
}

namespace System.Windows.Input
{
    public class GestureEventArgs : EventArgs { }
}

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs { }

    public class NavigationFailedEventArgs : EventArgs { }
}

namespace System.Windows.Resources
{
    public class StreamResourceInfo(Stream stream) { public Stream Stream { get; } = stream; }
}

namespace System.Windows.Ink { class Unused { } }

namespace System.Windows.Media.Animation { class Unused { } }
