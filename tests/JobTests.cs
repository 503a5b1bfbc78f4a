/*
 * Each test sets the saved "NowCount" through IsolatedStorageHelper, starts the app with
 * Phone.Start, sends typed inputs with Phone.Do, and then checks the first line of txt_Content and
 * the captured console output. The count is set before every start because the settings store
 * outlives a single test.
 */
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using PhoneHost;
using Xunit;
using 生活窍门和医学常识;

public class JobTests
{
    readonly StringWriter console = new();

    /// <summary>
    /// xUnit builds a new instance for each test, so each test's output lands in its own writer.
    /// </summary>
    public JobTests() => Console.SetOut(console);

    static MainPage Page => (MainPage)Phone.Page;
    /// <summary>
    /// Only the first line is compared, so a tip counts as shown when its title heads the text.
    /// </summary>
    static string Title => Page.txt_Content.Text.Split('\n')[0];

    static MainPage StartAt(string nowCount)
    {
        IsolatedStorageHelper.SetSetting("NowCount", nowCount);
        Phone.Start();
        return Page;
    }

    [Theory]
    [InlineData("")]
    [InlineData("0")]
    public void StartShowsTheHeadingAndStartsTheAds(string nowCount)
    {
        SOMAWP7.SomaAdViewer ad = StartAt(nowCount).somaAdViewer;
        Assert.Equal("生活窍门和医学常识", Page.txt_Content.Text);
        // Expects the ads to be running after start with a 30000 interval, age 35 and country
        // "China".
        Assert.Equal((true, 30000, 35, "China"), (ad.Running, ad.AdInterval, ad.Age, ad.Country));
    }

    /// <summary>
    /// An empty message always matches, so those cases check only the title. "5" then 下一条 wraps to
    /// the same tip as the empty count, and "1" then 上一条 stays on it with a first-record message.
    /// </summary>
    [Theory]
    [InlineData("", "下一条", "切洋葱不流泪", "")]
    [InlineData("5", "下一条", "切洋葱不流泪", "已经到最后一条了！将重新从第一条开始！")]
    [InlineData("3", "上一条", "鱼刺卡喉", "")]
    [InlineData("1", "上一条", "切洋葱不流泪", "已经是第一条记录了！")]
    [InlineData("3", "flick 180", "烫伤", "")]
    [InlineData("3", "flick 350", "鱼刺卡喉", "")]
    [InlineData("4", "发短信", "烫伤", "[SMS] to: \n烫伤\n\n立即")]
    public void EachButtonOrFlickShowsItsTipAndMessage(string nowCount, string input, string title, string message)
    {
        StartAt(nowCount);
        Phone.Do(input);
        Assert.Equal(title, Title);
        Assert.Contains(message, console.ToString());
    }

    [Fact]
    public void VerticalFlickKeepsTheTip()
    {
        StartAt("3");
        // A vertical flick goes through Raise because Phone.Do only sends horizontal ones.
        Phone.Raise(GestureService.GetGestureListener(Page), "Flick", new FlickGestureEventArgs(Orientation.Vertical, 180));
        Assert.Equal("流鼻血", Title);
    }

    [Fact]
    public void RestartResumesAtTheSavedTip()
    {
        StartAt("2");
        Phone.Do("下一条");
        // The count moved by the first 下一条 must survive the restart; the second 下一条 then lands on
        // the tip that "3" with flick 180 gives.
        Phone.Start();
        Phone.Do("下一条");
        Assert.Equal("烫伤", Title);
    }

    [Fact]
    public void AboutSearchesTheMakersAppsThenBackReturnsToTheTipThenStopsTheAdsAndCloses()
    {
        MainPage page = StartAt("2");
        Phone.Do("关于");
        Phone.Do("tap 更多应用");
        Assert.Contains("[Marketplace] Applications: ElviDex", console.ToString());
        Phone.Do("back");
        Assert.Equal(("鱼刺卡喉", page), (Title, Page));
        // The second back on the first page raises Closing and makes Do return false, and by then
        // the ads must be stopped.
        Assert.False(Phone.Do("back"));
        Assert.False(page.somaAdViewer.Running);
    }

    [Fact]
    public void IsolatedStorageHelperSavesReadsAndDeletesAFile()
    {
        IsolatedStorageHelper.SaveToFile("notes", "tip.txt", "多喝水");
        // The file is read back by its folder and name joined with a backslash.
        Assert.Equal("多喝水", IsolatedStorageHelper.ReadFromFile("notes\\tip.txt"));
        Assert.True(IsolatedStorageHelper.DeleteFile("notes", "tip.txt"));
        // The file is already gone, so the second delete gives false.
        Assert.False(IsolatedStorageHelper.DeleteFile("notes", "tip.txt"));
    }
}
