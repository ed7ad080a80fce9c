/*
 * Offers three difficulty buttons, and each opens Page2 with a different passvalue1 in the query.
 * The frame places that value in the new page's NavigationContext.QueryString. The Back key is
 * taken over, so it returns to MainPage instead of closing the app.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace Scarambling
{
    public partial class Page1 : PhoneApplicationPage
    {
        public Page1()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // The query after '?' is split on '&' and '=' by the frame, so Page2 reads "60" under
            // the key passvalue1.
            NavigationService.Navigate(new Uri("/Page2.xaml?passvalue1=60", UriKind.Relative));
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/Page2.xaml?passvalue1=40", UriKind.Relative));
        }

        private void button3_Click(object sender, RoutedEventArgs e)
        {
            NavigationService.Navigate(new Uri("/Page2.xaml?passvalue1=20", UriKind.Relative));
        }

        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            // Cancel stops the default back, which would otherwise close the app and make
            // Phone.Input return false.
            e.Cancel = true;
            NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }
    }
}
