/*
 * Asks a timed question about which word in a sentence is the adjective; Page2 navigates here
 * after a correct word. On load it may start a fresh one-second countdown from passvalue1 and
 * shows one of four sentences chosen at random. Button1 compares textBox1 with the expected word
 * for that sentence and moves to Page5 on a match. When the countdown reaches zero, a loss is
 * shown and the player returns to MainPage; leaving the page stops it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Windows.Threading;

namespace Scarambling
{
    public partial class Page4 : PhoneApplicationPage
    {
        DispatcherTimer t3;
        int an = 0, counter = 0;
        int[] d;
        string t = "";
        PhoneApplicationService pa = PhoneApplicationService.Current;
        string value2;

        public Page4()
        {
            InitializeComponent();
        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Without passvalue1, no timer starts and the question has no time limit.
            if (NavigationContext.QueryString.TryGetValue("passvalue1", out value2))
            {
                t3 = new DispatcherTimer();
                t3.Interval = new TimeSpan(0, 0, 1);
                t3.Tick += new EventHandler(t3_Tick);
                t3.Start();
                // Convert.ToInt16 accepts only -32768 to 32767; a larger value throws
                // OverflowException.
                counter = Convert.ToInt16(value2);
            }
            Random r = new Random();
            int[] a = { 1, 2, 3, 4 };
            // This uses the same random shuffle as Page2, and only d[0] matters: d[0] = 2 shows
            // the sentence about being proud and expects "proud".
            d = a.OrderBy(x => r.Next()).ToArray();
            an = d[0];
            switch (an)
            {
                case 1:
                    textBlock1.Text = "On average, how many cups of caffeinated coffee or tea do you drink each day.\n what is the adjective";
                    break;
                case 2:
                    textBlock1.Text = "Be proud to be an Indian.\n what is the adjective?";
                    break;
                case 3:
                    textBlock1.Text = "childern likes choclates.\n what is the adjective";
                    break;
                case 4:
                    textBlock1.Text = "I like reading books.\n what is the adjective";
                    break;
            }


        }

        /// <summary>
        /// The remaining seconds are counted but not displayed here; reaching exactly 0 stops the
        /// timer and ends the game.
        /// </summary>
        private void t3_Tick(object sender, EventArgs e)
        {
            counter--;

            if (counter == 0)
            {
                t3.Stop();
                MessageBox.Show("Oops! Time up \n You lost the game");
                NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            }

        }

        /// <summary>
        /// Comparison is exact, case-sensitive and untrimmed, so "Proud" or "proud " counts as
        /// wrong. Unlike Page2, the box is not cleared after a miss.
        /// </summary>
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            switch (an)
            {
                case 1: t = textBox1.Text;

                    if (t == "caffeinated")
                        NavigationService.Navigate(new Uri("/Page5.xaml", UriKind.Relative));
                    else
                        MessageBox.Show("wrong answer");
                    break;
                case 2: t = textBox1.Text;

                    if (t == "proud")
                        NavigationService.Navigate(new Uri("/Page5.xaml", UriKind.Relative));
                    else
                        MessageBox.Show("wrong answer");
                    break;
                case 3: t = textBox1.Text;

                    if (t == "likes")
                        NavigationService.Navigate(new Uri("/Page5.xaml", UriKind.Relative));
                    else
                        MessageBox.Show("wrong answer");
                    break;
                case 4: t = textBox1.Text;

                    if (t == "reading")
                        NavigationService.Navigate(new Uri("/Page5.xaml", UriKind.Relative));
                    else
                        MessageBox.Show("wrong answer");
                    break;
            }
        }

        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            // The hardware Back key always returns to MainPage instead of the previous question
            // page.
            e.Cancel = true;
            NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }

        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Stops the countdown so it cannot end the game after the player has moved on.
            t3.Stop();
        }
    }
}
