/*
 * Shows entries from a bundled Unicode text resource one at a time and remembers the position in
 * the "NowCount" setting. A single StreamReader walks the resource in order. Moving forward reads
 * the next two lines, while going back or restoring a position reopens the resource and skips
 * lines. It also runs a banner ad viewer, offers to share the text by SMS and links to the About
 * page.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using System.IO;
using Microsoft.Phone.Tasks;

namespace 生活窍门和医学常识
{
    public partial class MainPage : PhoneApplicationPage
    {
        public MainPage()
        {
            InitializeComponent();

            somaAdViewer.Pub = 0;
            somaAdViewer.Adspace = 0;
            somaAdViewer.AdInterval = 30000;

            somaAdViewer.Age = 35;
            somaAdViewer.Country = "China";

            somaAdViewer.StartAds();

            // The sri field initializer has already opened the resource, because field
            // initializers run before the constructor body.
            sr = new StreamReader(sri.Stream,Encoding.Unicode);
            string nowCount = IsolatedStorageHelper.GetIsoSetting("NowCount");

            // Position 0 shows only the resource's first line, while a saved position is restored
            // by skipping lines.
            if (nowCount == "" || nowCount == "0")
            {
                nowNumber = 0;
                IsolatedStorageHelper.SetSetting("NowCount", "0");
                aline = sr.ReadLine();
                txt_Content.Text = aline;
            }
            else
            {
                nowNumber = int.Parse(nowCount);
                DisplayNowItem();
            }
        }

        private void DisplayNowItem()
        {
            sri = App.GetResourceStream(new Uri("/生活窍门和医学常识;component/shenghuo.txt", UriKind.Relative));
            sr = new StreamReader(sri.Stream, Encoding.Unicode);
            for (int i = 1; i < nowNumber * 2; i++)
            {
                sr.ReadLine();
            }
            txt_Content.Text = sr.ReadLine() + "\n\n" + sr.ReadLine();
        }
        StreamReader sr;
        string aline;
        int nowNumber;
        private System.Windows.Resources.StreamResourceInfo sri = App.GetResourceStream(new Uri("/生活窍门和医学常识;component/shenghuo.txt", UriKind.Relative));
        
        private void Next_Click(object sender, EventArgs e)
        {
            DisplayNextItem();
        }

        private void DisplayNextItem()
        {
            nowNumber++;
            IsolatedStorageHelper.SetSetting("NowCount", nowNumber.ToString());
            aline = sr.ReadLine();
            if (aline != null)
            {
                txt_Content.Text = aline + "\n\n" + sr.ReadLine();
            }
            else
            {
                // When the reader runs out, the position wraps to entry 1 rather than 0, so the
                // first line is not shown again.
                nowNumber = 1;
                DisplayNowItem();
                IsolatedStorageHelper.SetSetting("NowCount", nowNumber.ToString());
                MessageBox.Show("已经到最后一条了！将重新从第一条开始！");
            }
        }

        private void Pre_Click(object sender, EventArgs e)
        {
            DisplayPreItem();
        }

        private void DisplayPreItem()
        {
            // Going back stops at entry 1, which matches the wrap target used in DisplayNextItem.
            if (nowNumber > 1)
            {
                nowNumber--;
                IsolatedStorageHelper.SetSetting("NowCount", nowNumber.ToString());
                DisplayNowItem();
            }
            else
            {
                MessageBox.Show("已经是第一条记录了！");
            }
        }

        private void PhoneApplicationPage_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            somaAdViewer.StopAds();
        }

        private void AboutUs_Click(object sender, EventArgs e)
        {
            NavigationService.Navigate(new Uri("/About.xaml", UriKind.Relative));
        }

        private void GestureListener_Flick(object sender, FlickGestureEventArgs e)
        {
            if (e.Direction.ToString() == "Horizontal")
            {
                // Rounded angles strictly between 135 and 225 move forward, and angles below 45 or
                // above 315 move back. For example, 179.6 rounds to 180 and moves forward.
                if (Math.Round(e.Angle) > 135 && Math.Round(e.Angle) < 225)
                {
                    DisplayNextItem();
                }

                if (Math.Round(e.Angle) < 45 || Math.Round(e.Angle) > 315)
                {
                    DisplayPreItem();
                }
            }
        }

        private void SendMessage_Click(object sender, EventArgs e)
        {
            SmsComposeTask smsComposeTask = new SmsComposeTask();
            // An empty recipient leaves the choice of number to the user in the SMS composer.
            smsComposeTask.To = "";
            smsComposeTask.Body = txt_Content.Text;
            smsComposeTask.Show();
        }
    }
}
