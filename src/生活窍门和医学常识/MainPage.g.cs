// What the phone's markup compiler would generate from MainPage.xaml.
namespace 生活窍门和医学常识;

public partial class MainPage
{
    internal System.Windows.Controls.TextBlock txt_Content;
    internal SOMAWP7.SomaAdViewer somaAdViewer;

    public void InitializeComponent() => System.Windows.Application.LoadComponent(this, new System.Uri("/生活窍门和医学常识;component/MainPage.xaml", System.UriKind.Relative));
}
