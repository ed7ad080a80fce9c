// Stands in for the Windows Phone runtime (Microsoft.Phone and Silverlight's navigation), which can't be had here:
// only the types and members that Scarambling uses, doing what the phone does with them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Navigation;

namespace System.Windows.Navigation
{
    public class NavigationEventArgs : EventArgs { }

    public class NavigationFailedEventArgs : EventArgs { }

    public class NavigationContext { public IDictionary<string, string> QueryString { get; } = new Dictionary<string, string>(); }

    public class NavigationService
    {
        readonly Microsoft.Phone.Controls.PhoneApplicationFrame frame;

        internal NavigationService(Microsoft.Phone.Controls.PhoneApplicationFrame frame) { this.frame = frame; }

        public bool Navigate(Uri source) { return frame.Navigate(source); }
    }
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : UIElement
    {
        public UIElement Content { get; set; }

        public NavigationService NavigationService { get; internal set; }

        public NavigationContext NavigationContext { get; } = new NavigationContext();

        public event RoutedEventHandler Loaded;

        internal void RaiseLoaded() { Loaded?.Invoke(this, new RoutedEventArgs()); }

        protected internal virtual void OnBackKeyPress(CancelEventArgs e) { }

        protected internal virtual void OnNavigatedFrom(NavigationEventArgs e) { }
    }

    public class PhoneApplicationFrame : UIElement
    {
        public object Content { get; private set; }

        public event EventHandler<NavigationEventArgs> Navigated;

        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        // Shows the app's page named by the path ("/page1.xaml" is Page1), with the query as its QueryString.
        public bool Navigate(Uri source)
        {
            string[] parts = source.OriginalString.Split('?');
            string name = Path.GetFileNameWithoutExtension(parts[0]);
            // The page is found by its class name, taken case-insensitively from the path's file
            // name, with any folders dropped; the phone instead loads the XAML file at that exact
            // path in the app package.
            Type type = Application.Current.GetType().Assembly.GetTypes().FirstOrDefault(t =>
                typeof(PhoneApplicationPage).IsAssignableFrom(t) && string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase));
            if (type == null)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
                return false;
            }
            var page = (PhoneApplicationPage)Activator.CreateInstance(type);
            page.NavigationService = new NavigationService(this);
            foreach (string pair in parts.Skip(1).SelectMany(q => q.Split('&')))
            {
                string[] kv = pair.Split('=');
                page.NavigationContext.QueryString[Uri.UnescapeDataString(kv[0])] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1]) : "";
            }
            (Content as PhoneApplicationPage)?.OnNavigatedFrom(new NavigationEventArgs());
            Content = page;
            // Navigated and Loaded both run before Navigate returns, whereas on the phone Navigate
            // is asynchronous and the new page arrives only after the call has returned.
            Navigated?.Invoke(this, new NavigationEventArgs());
            page.RaiseLoaded();
            return true;
        }

        // The phone's Back key: unless the page cancels it, the default back runs, which with no journal kept here
        // closes the app (false).
        public bool BackKeyPress()
        {
            var e = new CancelEventArgs();
            ((PhoneApplicationPage)Content).OnBackKeyPress(e);
            return e.Cancel;
        }
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode { Enabled, Disabled }

    public class LaunchingEventArgs : EventArgs { }

    public class ActivatedEventArgs : EventArgs { }

    public class DeactivatedEventArgs : EventArgs { }

    public class ClosingEventArgs : EventArgs { }

    public class PhoneApplicationService
    {
        public PhoneApplicationService() { Current = this; }

        public static PhoneApplicationService Current { get; private set; }

        public IDictionary<string, object> State { get; } = new Dictionary<string, object>();

        public IdleDetectionMode UserIdleDetectionMode { get; set; }

        public event EventHandler<LaunchingEventArgs> Launching;

        public event EventHandler<ActivatedEventArgs> Activated;

        public event EventHandler<DeactivatedEventArgs> Deactivated;

        public event EventHandler<ClosingEventArgs> Closing;
    }
}
