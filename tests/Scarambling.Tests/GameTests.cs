using System;
using System.IO;
using Xunit;

namespace Scarambling.Tests
{
    // The jobs, played through the example's phone as a player plays them; what the app shows goes to Console.
    public class GameTests
    {
        readonly StringWriter screen = new StringWriter();

        public GameTests() { Console.SetOut(TextWriter.Synchronized(screen)); }

        [Fact]
        public void StartsOnTheMainPageWhoseHelpShowsHowToPlay()
        {
            var phone = new Phone();
            Assert.IsType<MainPage>(phone.Page);
            Assert.Contains("[Play]\n[Help]", screen.ToString().Replace("\r", ""));

            phone.Input("tap Help");
            Assert.IsType<Page3>(phone.Page);
            Assert.Contains("How to play", phone.Screen());
            Assert.Contains("[Start]", phone.Screen());
        }
    }
}
