// Does the phone's part for Scarambling on the stand-in runtime (stubs/WindowsPhone): starts App on the manifest's
// page, passes on the lines of standard input (tap TEXT, type TEXT, back) and prints each page shown.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Controls;

/// <summary>
/// Reads the start page from the manifest's DefaultTask, then passes each input line to the app and
/// prints one screen per input.
/// </summary>
public class Phone
{
    readonly Scarambling.App app = new Scarambling.App();

    public Phone()
    {
        XDocument manifest = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Properties", "WMAppManifest.xml"));
        string page = manifest.Descendants("DefaultTask").Single().Attribute("NavigationPage").Value;
        // Page is read when Navigated fires, so this handler joins the page just set, and every
        // page reached by navigation prints once it has loaded.
        app.RootFrame.Navigated += (sender, e) => Page.Loaded += (shown, loaded) => Console.Write(Screen());
        // Navigating under the app's lock keeps a DispatcherTimer tick from running during the
        // first navigation.
        lock (app) app.RootFrame.Navigate(new Uri("/" + page, UriKind.Relative));
    }

    public PhoneApplicationPage Page { get { return (PhoneApplicationPage)app.RootFrame.Content; } }

    // Passes on one line of input; false once the app has closed.
    public bool Input(string line)
    {
        lock (app)
        {
            PhoneApplicationPage shown = Page;
            // The text after the first space; a line with no space gives the whole line.
            string text = line.Substring(line.IndexOf(' ') + 1);
            // First throws when no button's text matches exactly.
            if (line.StartsWith("tap "))
                Elements(shown.Content).OfType<Button>().First(b => b.Content as string == text).OnClick();
            else if (line.StartsWith("type "))
                Elements(shown.Content).OfType<TextBox>().First().Text = text;
            else if (line == "back" && !app.RootFrame.BackKeyPress())
                return false;
            // A page reached by navigation has printed itself already, so each input prints
            // exactly one screen.
            if (Page == shown)
                Console.Write(Screen());
            return true;
        }
    }

    // The page shown: a TextBlock's text on a line, a [Button], a {TextBox}.
    public string Screen()
    {
        var lines = new List<string> { "== " + Page.GetType().Name };
        foreach (UIElement element in Elements(Page.Content))
        {
            if (element is TextBlock block) lines.Add(block.Text);
            if (element is Button button) lines.Add("[" + button.Content + "]");
            if (element is TextBox box) lines.Add("{" + box.Text + "}");
        }
        return string.Join(Environment.NewLine, lines) + Environment.NewLine;
    }

    static IEnumerable<UIElement> Elements(UIElement element)
    {
        // Depth first, each element before its children; only Panels are opened.
        var children = element is Panel panel ? panel.Children.SelectMany(Elements) : Enumerable.Empty<UIElement>();
        return children.Prepend(element);
    }

    static void Main()
    {
        var phone = new Phone();
        string line;
        // Stops at the end of input or once Input reports that the app has closed.
        while ((line = Console.ReadLine()) != null && phone.Input(line)) { }
    }
}
