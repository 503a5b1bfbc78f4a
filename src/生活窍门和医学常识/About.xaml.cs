/*
 * Shows app information, and its button opens the phone's store search, listing applications that
 * match a fixed search term.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Tasks;

namespace 生活窍门和医学常识
{
    public partial class About : PhoneApplicationPage
    {
        public About()
        {
            InitializeComponent();
        }

        private void Button_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // Setting the content type to applications keeps music and other store content out of
            // the results.
            MarketplaceSearchTask market = new MarketplaceSearchTask();
            market.ContentType = MarketplaceContentType.Applications;
            market.SearchTerms = "ElviDex";
            market.Show();
        }
    }
}
