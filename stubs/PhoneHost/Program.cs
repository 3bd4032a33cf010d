// Stand-in for the phone's shell, screen and touch: loads an app assembly by name, creates its App,
// raises Launching, navigates to /MainPage.xaml, then reads typed commands, one a line, in place
// of touches, and prints each page, message box, navigation failure and image that the app shows.
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

internal static class Program
{
    private static readonly UiThread ui = new UiThread();
    private static int shown;
    private static int shownBeforeLastCommand;

    private static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: PhoneHost APP [CULTURE]   (APP: TestNokiaMap or SampleCode)");
            return 2;
        }
        if (args.Length > 1)
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture =
                CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo(args[1]);
        MapImageService.Start();
        SynchronizationContext.SetSynchronizationContext(ui);
        Application.Shown = Show;

        var app = (Application)Activator.CreateInstance(Assembly.Load(args[0]).GetType(args[0] + ".App", true));
        var frame = (PhoneApplicationFrame)app.GetType().GetProperty("RootFrame").GetValue(app);
        frame.Navigated += (sender, e) => Console.WriteLine("page: " + e.Uri + " (" + e.Content.GetType().FullName + ")");
        frame.NavigationFailed += (sender, e) => Console.WriteLine("navigation failed: " + e.Uri + ": " + e.Exception.Message);
        Run(() => PhoneApplicationService.Current?.RaiseLaunching());
        Run(() => frame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative)));

        for (string line; (line = Console.ReadLine()) != null;)
        {
            // Posted continuations, such as a finished map download, run only here before each
            // command and during wait. Unlike the phone, whose UI thread runs them as they arrive,
            // nothing runs while this host waits for input.
            Pump(TimeSpan.Zero);
            if (!Command(frame, line.Trim()))
                return 0;
            shownBeforeLastCommand = shown;
        }
        return 0;
    }

    /// <summary>Does one typed command; false where it closed the app.</summary>
    private static bool Command(PhoneApplicationFrame frame, string line)
    {
        string[] words = line.Split(' ', 3);
        var page = (Page)frame.Content;
        object element = words.Length > 1 ? page.FindName(words[1]) : null;
        switch (words[0], element)
        {
            case ("tap", ButtonBase button):
                if (button.IsEnabled)
                    Run(button.RaiseClick);
                break;
            case ("type", ItemsControl list):
                string[] item = words[2].Split(' ', 3);
                object entry = Items(list)[int.Parse(item[0])];
                entry.GetType().GetProperty(item[1]).SetValue(entry, item.Length > 2 ? item[2] : "");
                break;
            case ("type", TextBox textBox):
                textBox.Text = words.Length > 2 ? words[2] : "";
                break;
            case ("pick", ListPicker picker):
                picker.SelectedIndex = int.Parse(words[2]);
                break;
            case ("check", CheckBox):
            case ("uncheck", CheckBox):
                ((CheckBox)element).IsChecked = words[0] == "check";
                break;
            case ("back", null):
                if (!frame.CanGoBack)
                    return false;
                Run(frame.GoBack);
                break;
            case ("wait", null):
                DateTime until = DateTime.Now.AddSeconds(5);
                while (shown == shownBeforeLastCommand && DateTime.Now < until)
                    Pump(TimeSpan.FromMilliseconds(100));
                break;
            case ("show", null):
                foreach (var named in page.Names)
                    Console.WriteLine("  " + named.Key + ": " + named.Value.GetType().Name + " " + State(named.Value));
                break;
            case ("", null):
                break;
            default:
                Console.WriteLine("cannot do: " + line);
                break;
        }
        return true;
    }

    private static object[] Items(ItemsControl list)
    {
        return (list.ItemsSource ?? list.Items).Cast<object>().ToArray();
    }

    private static string State(object element)
    {
        switch (element)
        {
            case TextBox textBox: return "\"" + textBox.Text + "\"";
            case CheckBox checkBox: return checkBox.IsChecked == true ? "checked" : "unchecked";
            case ListPicker picker: return "item " + picker.SelectedIndex + " of " + string.Join(", ", picker.Items.Select(i => ((ContentControl)i).Content));
            case ItemsControl list: return string.Join("; ", Items(list).Select(i => string.Join(" ", i.GetType().GetProperties().Select(p => p.Name + "=" + (p.GetValue(i) is ICollection c ? c.Count + " points" : p.GetValue(i))))));
            case Image image: return image.Source == null ? "empty" : "shows an image";
            case ContentControl control when control.Content is Image: return State(control.Content);
            case Control control: return control.IsEnabled ? "" : "disabled";
            default: return "";
        }
    }

    /// <summary>Prints what the screen shows: a message box's text, or an image, saved as a PNG file.</summary>
    private static void Show(object what)
    {
        shown++;
        if (what is Image image && image.Source is BitmapImage bitmap)
        {
            string path = Path.Combine(Path.GetTempPath(), "phonehost-" + Environment.ProcessId + "-" + shown + ".png");
            File.WriteAllBytes(path, bitmap.Data);
            Console.WriteLine(("image " + image.Name).Trim() + ": " + BinaryPrimitives.ReadInt32BigEndian(bitmap.Data.AsSpan(16)) + "x"
                + BinaryPrimitives.ReadInt32BigEndian(bitmap.Data.AsSpan(20)) + " " + path);
        }
        else
            Console.WriteLine("message: " + what);
    }

    /// <summary>Runs what the app was waiting for, until nothing is left or the time is over.</summary>
    private static void Pump(TimeSpan timeout)
    {
        while (ui.Queue.TryTake(out Action work, timeout))
        {
            Run(work);
            timeout = TimeSpan.Zero;
        }
    }

    /// <summary>Runs app code; an exception that escapes it goes to Application.UnhandledException, and
    /// where that leaves it unhandled, the app is closed, as the phone does.</summary>
    private static void Run(Action action)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            if (!Application.Current.Handle(e))
            {
                Console.WriteLine("unhandled exception: " + e);
                Environment.Exit(1);
            }
        }
    }

    /// <summary>The app's one thread: what it awaits comes back here, in order.</summary>
    private sealed class UiThread : SynchronizationContext
    {
        public readonly BlockingCollection<Action> Queue = new BlockingCollection<Action>();

        /// <summary>
        /// Unlike the base SynchronizationContext, which hands the callback to the thread pool,
        /// this queues it for Pump, so it runs on the host's main thread in the order posted.
        /// </summary>
        public override void Post(SendOrPostCallback callback, object state)
        {
            Queue.Add(() => callback(state));
        }
    }
}
