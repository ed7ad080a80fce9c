/*
 * Runs a timed scrambled-word round. On load it may start a one-second countdown from the
 * passvalue1 query value, then picks one of five puzzles at random and writes that puzzle's
 * letters onto five buttons. Letter buttons append to textBlock4, and button6 clears it. Button7
 * compares the typed text with the chosen puzzle's word and, on a match, opens Page4 with the same
 * start value. When the countdown reaches zero, a loss is shown and the player is sent to
 * MainPage; leaving the page stops the timer.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Windows.Threading;

namespace Scarambling
{
    public partial class Page2 : PhoneApplicationPage
    {
        /// <summary>
        /// Its State dictionary receives the countdown text in textBlock5_TextInput.
        /// </summary>
        PhoneApplicationService pa = PhoneApplicationService.Current;
        DispatcherTimer t1;
        /// <summary>
        /// The raw passvalue1 text is kept so button7_Click can forward the same start value to
        /// Page4.
        /// </summary>
        string value;
        int count = 0;
        string t = "";
        /// <summary>
        /// an holds the chosen puzzle, 1 to 5, and is read by button7_Click to select the expected
        /// word; counter holds the seconds left.
        /// </summary>
        int an = 0, counter = 0;
        int[] d;

        public Page2()
        {
            InitializeComponent();
        }

        private void button6_Click(object sender, RoutedEventArgs e)
        {
            // Clears the typed answer so the player can start the word again.
            textBlock4.Text = "";
        }

        private void button6_Click_1(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Each letter button appends its current caption, which the Loaded handler sets per
        /// puzzle. A button can be pressed repeatedly, so BETWEEN is typed from B, T, E, W, N by
        /// pressing E three times.
        /// </summary>
        private void button3_Click(object sender, RoutedEventArgs e)
        {
            textBlock4.Text += button3.Content;
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
              textBlock4.Text += button1.Content;
        }

        private void button2_Click(object sender, RoutedEventArgs e)
        {
                textBlock4.Text += button2.Content;
        }

        private void button4_Click(object sender, RoutedEventArgs e)
        {
             textBlock4.Text += button4.Content; 
        }

        private void button5_Click(object sender, RoutedEventArgs e)
        {
             textBlock4.Text += button5.Content; 
        }

        private void button7_Click(object sender, RoutedEventArgs e)
        {
            // The match is exact and case-sensitive against uppercase words, which works because
            // the captions are uppercase.
            switch (an)
            {


                case 1: t = textBlock4.Text;
                    if (t == "BETWEEN")
                    {
                        count++;
                        // The original start value is forwarded rather than the seconds left, so
                        // Page4 restarts the countdown: with passvalue1=60 and 20 seconds spent,
                        // Page4 starts again at 60.
                        NavigationService.Navigate(new Uri("/Page4.xaml?passvalue1=" + value, UriKind.Relative));
                    }
                    else
                        MessageBox.Show("wrong answer");
                    break;
                case 2: t = textBlock4.Text;
                    if (t == "MESSAGE")
                    {
                        count++;
                        NavigationService.Navigate(new Uri("/Page4.xaml?passvalue1=" + value, UriKind.Relative));
                    }
                    else
                        MessageBox.Show("wrong answer");
                    break;
                case 3: t = textBlock4.Text;
                    if (t == "EXALT")
                    {
                        count++;
                        NavigationService.Navigate(new Uri("/Page4.xaml?passvalue1=" + value, UriKind.Relative));
                    }
                    else
                        MessageBox.Show("wrong answer");
                    break;
                case 4: t = textBlock4.Text;
                    if (t == "DOUSE")
                    {
                        count++;
                        NavigationService.Navigate(new Uri("/Page4.xaml?passvalue1=" + value, UriKind.Relative));
                    }
                    else
                        MessageBox.Show("wrong answer");
                    break;
                case 5: t = textBlock4.Text;
                    if (t == "PIANO")
                    {
                        count++;
                        NavigationService.Navigate(new Uri("/Page4.xaml?passvalue1=" + value, UriKind.Relative));
                    }
                    else
                        MessageBox.Show("wrong answer");
                    break;
            }
            // This runs on both branches because Navigate returns before the page actually
            // changes, so a wrong guess must be retyped from scratch.
            textBlock4.Text = "";
        }

        private void PhoneApplicationPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Without passvalue1, no timer is created and counter stays 0, so the round has no
            // time limit.
            if (NavigationContext.QueryString.TryGetValue("passvalue1", out value))
            {
                t1 = new DispatcherTimer();
                t1.Interval = new TimeSpan(0, 0, 1);
                t1.Tick += new EventHandler(t1_Tick);
                t1.Start();
                counter = int.Parse(value);
            }
            Random r = new Random();
            int[] s = { 1, 2, 3, 4, 5 };
            // Sorting by random keys shuffles 1 to 5, and only the first element is used. For
            // example, {3,1,5,2,4} gives an = 3, the letters T, L, X, A, E and the answer EXALT.
            d = s.OrderBy(x => r.Next()).ToArray();
            an = d[0];
            switch (an)
            {
                case 1:
                    button1.Content = "B";
                    button2.Content = "T";
                    button3.Content = "E";
                    button4.Content = "W";
                    button5.Content = "N";
                    break;
                case 2:
                    button1.Content = "M";
                    button2.Content = "S";
                    button3.Content = "E";
                    button4.Content = "A";
                    button5.Content = "G";
                    break;
                case 3:
                    button1.Content = "T";
                    button2.Content = "L";
                    button3.Content = "X";
                    button4.Content = "A";
                    button5.Content = "E";
                    break;
                case 4:
                    button1.Content = "D";
                    button2.Content = "S";
                    button3.Content = "U";
                    button4.Content = "O";
                    button5.Content = "E";
                    break;
                case 5:
                    button1.Content = "I";
                    button2.Content = "A";
                    button3.Content = "N";
                    button4.Content = "O";
                    button5.Content = "P";
                    break;
            }
          }

       
        private void t1_Tick(object sender, EventArgs e)
        {
            // Starting from 60, the display shows 59 after the first tick and reaches 0 on the
            // sixtieth. A start value of 0 or less never equals 0 after decrementing, so the timer
            // does not stop on its own.
            counter--;
            textBlock5.Text = counter.ToString();
            if (counter == 0)
            {
                t1.Stop();

                MessageBox.Show("Oops! Time up \n You lost the game");
                NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
            }


        }

        private void button8_Click(object sender, RoutedEventArgs e)
        {
            
        }

        private void textBlock5_TextInput(object sender, TextCompositionEventArgs e)
        {
            // Copies the shown countdown into application-wide state under "var1" whenever
            // textBlock5 receives text input.
            pa.State["var1"] = textBlock5.Text;
        }

        protected override void OnBackKeyPress(System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling the default back navigation makes the hardware Back key always go to
            // MainPage rather than to the previous page.
            e.Cancel = true;
            NavigationService.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
        }

        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Stops the countdown so its ticks do not keep firing, or navigating, once this page
            // is left.
            t1.Stop();
        }


    }
}
