// What the phone's markup compiler would generate from About.xaml.
namespace 生活窍门和医学常识;

public partial class About
{
    public void InitializeComponent() => System.Windows.Application.LoadComponent(this, new System.Uri("/生活窍门和医学常识;component/About.xaml", System.UriKind.Relative));
}
