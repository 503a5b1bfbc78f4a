// What the phone's markup compiler would generate from App.xaml.
namespace 生活窍门和医学常识;

public partial class App
{
    public void InitializeComponent() => System.Windows.Application.LoadComponent(this, new System.Uri("/生活窍门和医学常识;component/App.xaml", System.UriKind.Relative));
}
