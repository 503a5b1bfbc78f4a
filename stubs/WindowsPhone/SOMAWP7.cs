// Stand-in for Smaato's ad control (SOMAWP7): it keeps its settings and whether it runs, and reaches no ad server.
namespace SOMAWP7;

public class SomaAdViewer : System.Windows.UIElement
{
    public int Pub { get; set; }
    public int Adspace { get; set; }
    public int AdInterval { get; set; }
    public int Age { get; set; }
    public string Country { get; set; }
    public bool Running { get; private set; }

    public void StartAds() => Running = true;

    public void StopAds() => Running = false;
}
