/*
 * Start screen whose two buttons navigate to Page1 and Page3.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace Scarambling
{
    public partial class MainPage : PhoneApplicationPage
    {
        
        // Constructor
        public MainPage()
        {
            InitializeComponent();

        }

      

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // The path is relative to the application package root.
            NavigationService.Navigate(new Uri("/Page1.xaml",UriKind.Relative));
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
            // Page3 in turn offers a button that leads to Page1.
            NavigationService.Navigate(new Uri("/Page3.xaml",UriKind.Relative));
        }
    }
}
