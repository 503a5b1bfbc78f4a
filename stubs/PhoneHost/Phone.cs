// Stand-in for the phone itself: starts the app, prints its page after each step, and takes typed lines for
// touches: a button's label, "flick ANGLE", "tap LABEL" or "back".
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using 生活窍门和医学常识;

namespace PhoneHost;

public static class Phone
{
    static App app;
    public static PhoneApplicationPage Page => (PhoneApplicationPage)app.RootFrame.Content;
    static IEnumerable<ApplicationBarMenuItem> BarItems => Page.ApplicationBar?.Buttons.Concat(Page.ApplicationBar.MenuItems) ?? [];

    public static void Main()
    {
        Start();
        do
            Console.WriteLine(string.Join("\n", Texts(app.RootVisual).Append(string.Join(" ", BarItems.Select(b => "[" + b.Text + "]")))));
        while (Console.ReadLine() is string line && Do(line));
    }

    public static void Start()
    {
        app = new App();
        Raise(PhoneApplicationService.Current, "Launching", new LaunchingEventArgs());
        app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
    }

    public static bool Do(string line)
    {
        try
        {
            if (line == "back")
                return Back();
            // Flicks are always reported as horizontal, whereas the toolkit reports the direction
            // the finger moved.
            if (line.StartsWith("flick ") && double.TryParse(line[6..], out double angle))
                Raise(GestureService.GetGestureListener(Page), "Flick", new FlickGestureEventArgs(Orientation.Horizontal, angle));
            else if (line.StartsWith("tap "))
                Raise(((StackPanel)Page.Content).Children.OfType<Button>().First(b => b.Content.Equals(line[4..])), "Tap", new System.Windows.Input.GestureEventArgs());
            else
                Raise(BarItems.First(b => b.Text == line), "Click", EventArgs.Empty);
        }
        catch (InvalidOperationException)
        {
            Console.WriteLine("No such button: " + line);
        }
        catch (TargetInvocationException e)
        {
            // The raised arguments hold no exception, and the app keeps running. On the phone, an
            // exception left unhandled ends the app.
            Raise(app, "UnhandledException", new ApplicationUnhandledExceptionEventArgs());
            Console.WriteLine("Unhandled: " + e.InnerException.Message);
        }
        return true;
    }

    static bool Back()
    {
        CancelEventArgs args = new CancelEventArgs();
        Raise(Page, "BackKeyPress", args);
        if (!args.Cancel && app.RootFrame.CanGoBack)
            app.RootFrame.GoBack();
        else if (!args.Cancel)
        {
            Raise(PhoneApplicationService.Current, "Closing", new ClosingEventArgs());
            return false;
        }
        return true;
    }

    public static void Raise(object sender, string name, EventArgs args)
    {
        FieldInfo field = sender.GetType().GetEvent(name).DeclaringType.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
        (field.GetValue(sender) as Delegate)?.DynamicInvoke(sender, args);
    }

    static IEnumerable<string> Texts(object element) => element switch
    {
        StackPanel panel => panel.Children.SelectMany(Texts),
        Button button => ["[" + button.Content + "]"],
        ContentControl control => Texts(control.Content),
        TextBlock text => [text.Text],
        _ => [],
    };
}
