// Stand-in for the phone's library (Microsoft.Phone) and its toolkit's gestures: frame, pages, application
// service and bar, gesture listener, and the SMS and Marketplace tasks, which print what they show.
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationFrame : ContentControl
    {
        readonly Stack<PhoneApplicationPage> backStack = new();

        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        public bool CanGoBack => backStack.Count > 0;

        /// <summary>
        /// Loads and shows the page before returning, whereas the phone's frame navigates
        /// asynchronously.
        /// </summary>
        public void Navigate(Uri source)
        {
            try
            {
                Assembly app = Application.Current.GetType().Assembly;
                XElement xaml = XElement.Load(app.GetManifestResourceStream(source.ToString()[1..]));
                PhoneApplicationPage page = (PhoneApplicationPage)Activator.CreateInstance(app.GetType(xaml.Attribute(Application.X + "Class").Value));
                page.NavigationService = this;
                if (Content != null)
                    backStack.Push((PhoneApplicationPage)Content);
                Show(page);
            }
            catch (Exception)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                throw;
            }
        }

        public void GoBack() => Show(backStack.Pop());

        void Show(PhoneApplicationPage page)
        {
            Content = page;
            // Navigated carries neither page nor address here, unlike the phone's arguments, which
            // give the new content and URI.
            Navigated?.Invoke(this, new NavigationEventArgs());
        }
    }

    public class PhoneApplicationPage : ContentControl
    {
        /// <summary>
        /// Here this is the frame itself, while on the phone it is a separate NavigationService
        /// object.
        /// </summary>
        public PhoneApplicationFrame NavigationService { get; internal set; }
        public Shell.ApplicationBar ApplicationBar { get; set; }
        public event EventHandler<CancelEventArgs> BackKeyPress;
    }

    public static class GestureService
    {
        /// <summary>
        /// Gives null where no listener was set, unlike the toolkit, which creates and attaches
        /// one.
        /// </summary>
        public static GestureListener GetGestureListener(UIElement obj) => obj.GestureListener;

        public static void SetGestureListener(UIElement obj, GestureListener value) => obj.GestureListener = value;
    }

    public class GestureListener
    {
        public event EventHandler<FlickGestureEventArgs> Flick;
    }

    public class FlickGestureEventArgs(Orientation direction, double angle) : EventArgs
    {
        public Orientation Direction { get; } = direction;
        public double Angle { get; } = angle;
    }
}

namespace Microsoft.Phone.Shell
{
    public class PhoneApplicationService
    {
        public PhoneApplicationService() => Current = this;

        public static PhoneApplicationService Current { get; private set; }
        public IdleDetectionMode UserIdleDetectionMode { get; set; }
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;
    }

    public enum IdleDetectionMode { Enabled, Disabled }

    public class LaunchingEventArgs : EventArgs { }

    public class ActivatedEventArgs : EventArgs { }

    public class DeactivatedEventArgs : EventArgs { }

    public class ClosingEventArgs : EventArgs { }

    public class ApplicationBar
    {
        public List<ApplicationBarMenuItem> Buttons { get; } = new();
        public List<ApplicationBarMenuItem> MenuItems { get; } = new();
    }

    public class ApplicationBarMenuItem
    {
        public string Text { get; set; }
        public event EventHandler Click;
    }

    public class ApplicationBarIconButton : ApplicationBarMenuItem { }
}

namespace Microsoft.Phone.Tasks
{
    public enum MarketplaceContentType { Applications }

    public class MarketplaceSearchTask
    {
        public MarketplaceContentType ContentType { get; set; }
        public string SearchTerms { get; set; }
        public void Show() => Console.WriteLine("[Marketplace] " + ContentType + ": " + SearchTerms);
    }

    public class SmsComposeTask
    {
        public string To { get; set; }
        public string Body { get; set; }
        public void Show() => Console.WriteLine("[SMS] to: " + To + "\n" + Body);
    }
}
