/*
 * Each test builds a fresh Phone, and with it a new App, then drives it only through Input lines
 * or a direct frame navigation. Everything the app prints collects in one StringWriter: screens
 * from navigation and input, and messages from timer ticks. Assertions check either that whole log
 * or the current page through Screen(). The countdown tests depend on real Thread.Sleep waits
 * racing the DispatcherTimer stub, so their timing margins matter.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Scarambling.Tests
{
    // The game, played through the example's phone as a player plays it; what the app shows goes to Console.
    public class GameTests
    {
        readonly StringWriter screen = new StringWriter();

        /// <summary>
        /// Synchronized because timer ticks write from a thread-pool thread while the test thread
        /// also writes; xUnit makes a new instance for each test, so each log starts empty.
        /// </summary>
        public GameTests() { Console.SetOut(TextWriter.Synchronized(screen)); }

        // The word whose letters Page2's five buttons show, tapped letter by letter, then Submit.
        static void TapWordAndSubmit(Phone phone)
        {
            // Keeps screen lines of exactly three characters, such as "[D]", so only one-letter
            // buttons count; Trim removes the '\r' left by splitting Environment.NewLine on '\n'.
            var letters = phone.Screen().Split('\n').Select(l => l.Trim()).Where(l => l.Length == 3 && l[0] == '[').Select(l => l[1]);
            // Except works on distinct letters, so BETWEEN matches buttons B, E, T, W, N; buttons
            // D, O, U, S, E pick DOUSE alone, and Single throws if zero or two words fit.
            string word = new[] { "BETWEEN", "MESSAGE", "EXALT", "DOUSE", "PIANO" }.Single(w => !w.Except(letters).Any());
            foreach (char letter in word)
                phone.Input("tap " + letter);
            phone.Input("tap Submit");
        }

        static string Adjective(Phone phone)
        {
            // Single throws unless exactly one of these words is on the current screen.
            return new[] { "caffeinated", "proud", "likes", "reading" }.Single(phone.Screen().Contains);
        }

        static void Navigate(string uri)
        {
            var app = (App)System.Windows.Application.Current;
            // Locks the app as Phone.Input does, so no timer tick runs mid-navigation; this skips
            // Page1 and sets any countdown value directly.
            lock (app) app.RootFrame.Navigate(new Uri(uri, UriKind.Relative));
        }

        [Fact]
        public void StartsOnTheMainPageWhoseHelpShowsHowToPlayAndStartsTheGame()
        {
            var phone = new Phone();
            Assert.IsType<MainPage>(phone.Page);
            // Removing '\r' lets the assertion use '\n' whatever Environment.NewLine is.
            Assert.Contains("[Play]\n[Help]", screen.ToString().Replace("\r", ""));

            phone.Input("tap Help");
            Assert.IsType<Page3>(phone.Page);
            Assert.Contains("How to play", phone.Screen());
            // Input returns false only when the Back key goes uncancelled and the app closes, so
            // True here means Page3 handled Back itself.
            Assert.True(phone.Input("back"));
            Assert.IsType<MainPage>(phone.Page);
            phone.Input("tap Help");
            phone.Input("tap Start");
            Assert.IsType<Page1>(phone.Page);
            Assert.True(phone.Input("back"));
            Assert.IsType<MainPage>(phone.Page);
        }

        [Fact]
        public void ALevelStartsTheWordRoundWhoseWordLeadsOnAndAWrongOneIsCleared()
        {
            var phone = new Phone();
            phone.Input("tap Play");
            Assert.IsType<Page1>(phone.Page);
            phone.Input("tap Hard");
            Assert.IsType<Page2>(phone.Page);
            Thread.Sleep(1500);
            Assert.Contains("Time left:\n19\n", phone.Screen().Replace("\r", ""));

            phone.Input("tap " + phone.Screen().Split('\n')[2].Trim()[1]);
            phone.Input("tap Submit");
            Assert.Contains("wrong answer", screen.ToString());
            // An empty line right after [Submit] shows the built-up letters were cleared.
            Assert.Contains("[Submit]\n\n", phone.Screen().Replace("\r", ""));

            TapWordAndSubmit(phone);
            Assert.IsType<Page4>(phone.Page);
            Assert.True(phone.Input("back"));
            Assert.IsType<MainPage>(phone.Page);
        }

        [Fact]
        public void TheSentenceRoundIsWonByItsAdjectiveAndHomeLeadsToTheMainPage()
        {
            var phone = new Phone();
            phone.Input("tap Play");
            phone.Input("tap Easy");
            TapWordAndSubmit(phone);
            string adjective = Adjective(phone);

            // "quickly" is not among the four adjectives, so the round stays on Page4.
            phone.Input("type quickly");
            phone.Input("tap Submit");
            Assert.Contains("wrong answer", screen.ToString());
            Assert.IsType<Page4>(phone.Page);

            phone.Input("type " + adjective);
            phone.Input("tap Submit");
            Assert.IsType<Page5>(phone.Page);
            Assert.Contains("Congratulations!", phone.Screen());
            phone.Input("tap Home");
            Assert.IsType<MainPage>(phone.Page);
        }

        [Fact]
        public void EachRoundsCountdownReachingZeroLosesTheGameAndReturnsToTheMainPage()
        {
            var phone = new Phone();
            Navigate("/Page2.xaml?passvalue1=2");
            Thread.Sleep(2500);
            // MessageBox.Show writes to Console, so the loss message is found in the log.
            Assert.Contains("Oops! Time up \n You lost the game", screen.ToString());
            Assert.IsType<MainPage>(phone.Page);

            Navigate("/Page2.xaml?passvalue1=2");
            TapWordAndSubmit(phone);
            Thread.Sleep(1000);
            // Winning Page2 before its 2-second countdown ends leads on to Page4, whose own
            // countdown then returns to MainPage within the next 1.5 s.
            Assert.IsType<Page4>(phone.Page);
            Thread.Sleep(1500);
            Assert.IsType<MainPage>(phone.Page);
        }

        [Fact]
        public void ALeftRoundsCountdownNoLongerLosesTheGame()
        {
            var phone = new Phone();
            Navigate("/Page2.xaml?passvalue1=2");
            TapWordAndSubmit(phone);
            phone.Input("type " + Adjective(phone));
            phone.Input("tap Submit");
            Thread.Sleep(2500);
            // Page5 still showing after 2.5 s proves the left rounds' timers no longer fire a
            // loss.
            Assert.IsType<Page5>(phone.Page);
            Assert.True(phone.Input("back"));
            Assert.IsType<MainPage>(phone.Page);

            Navigate("/Page2.xaml?passvalue1=1");
            // Back from Page2 is handled (True); the later sleep checks its countdown of 1 never
            // reports Time up anywhere in the log.
            Assert.True(phone.Input("back"));
            Thread.Sleep(1500);
            Assert.IsType<MainPage>(phone.Page);
            Assert.DoesNotContain("Time up", screen.ToString());
        }
    }
}
