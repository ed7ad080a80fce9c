// Stands in for the Windows Phone runtime (Silverlight's System.Windows), which can't be had here:
// only the types and members that Scarambling uses, doing what the phone does with them.
using System.Collections.Generic;
using System.Threading;

namespace System.Windows
{
    public class UIElement { }

    public class RoutedEventArgs : EventArgs { }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class ApplicationUnhandledExceptionEventArgs : EventArgs { }

    public class Application
    {
        public Application() { Current = this; }

        public static Application Current { get; private set; }

        public Interop.SilverlightHost Host { get; } = new Interop.SilverlightHost();

        public UIElement RootVisual { get; set; }

        public List<object> ApplicationLifetimeObjects { get; } = new List<object>();

        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;
    }

    public static class MessageBox
    {
        // The phone shows the text in a box; here it is a line of its own.
        public static void Show(string text) { Console.WriteLine(text); }
    }
}

namespace System.Windows.Interop
{
    public class SilverlightHost { public Settings Settings { get; } = new Settings(); }

    public class Settings { public bool EnableFrameRateCounter { get; set; } }
}

namespace System.Windows.Controls
{
    public class TextBlock : UIElement { public string Text { get; set; } }

    public class TextBox : UIElement { public string Text { get; set; } }

    public class Button : UIElement
    {
        public object Content { get; set; }

        public event RoutedEventHandler Click;

        // A tap on the button, as the phone's touch input gives it.
        public void OnClick() { Click?.Invoke(this, new RoutedEventArgs()); }
    }

    public class Panel : UIElement { public List<UIElement> Children { get; } = new List<UIElement>(); }

    public class Grid : Panel { }

    public class StackPanel : Panel { }
}

namespace System.Windows.Input
{
    public class TextCompositionEventArgs : EventArgs { }
}

namespace System.Windows.Threading
{
    // Ticks every Interval in real time, on the app's one thread: never while input (which locks the app too) runs.
    public class DispatcherTimer
    {
        readonly Timer timer;
        bool enabled;

        public DispatcherTimer()
        {
            timer = new Timer(_ => { lock (Application.Current) if (enabled) Tick?.Invoke(this, EventArgs.Empty); });
        }

        public TimeSpan Interval { get; set; }

        public event EventHandler Tick;

        public void Start() { enabled = true; timer.Change(Interval, Interval); }

        public void Stop() { enabled = false; timer.Change(Timeout.Infinite, Timeout.Infinite); }
    }
}
