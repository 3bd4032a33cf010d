// Stand-in for the phone's Silverlight runtime, one assembly named Microsoft.Phone: the types and
// members that the project's code and XAML use, and the hooks that stubs/PhoneHost drives. No
// layout, drawing, styles or data binding.
using System.Collections.Generic;

namespace System.Windows
{
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception exception)
        {
            ExceptionObject = exception;
        }

        public Exception ExceptionObject { get; private set; }
        public bool Handled { get; set; }
    }

    public class Settings
    {
        public bool EnableFrameRateCounter { get; set; }
    }

    public class SilverlightHost
    {
        public Settings Settings { get; } = new Settings();
    }

    public class Application
    {
        /// <summary>What the screen shows, for the host: a message's text, or an Image given a source.</summary>
        internal static Action<object> Shown = what => { };

        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }
        public SilverlightHost Host { get; } = new SilverlightHost();
        public FrameworkElement RootVisual { get; set; }
        public List<object> ApplicationLifetimeObjects { get; } = new List<object>();
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator)
        {
            XamlLoader.Load(component, resourceLocator);
        }

        /// <summary>Gives an exception that escaped the app to its handlers; true where they handled it.</summary>
        internal bool Handle(Exception exception)
        {
            var args = new ApplicationUnhandledExceptionEventArgs(exception);
            UnhandledException?.Invoke(this, args);
            return args.Handled;
        }
    }

    public class FrameworkElement
    {
        /// <summary>The names that the XAML of this component declares.</summary>
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();

        public string Name { get; set; }
        public double Width { get; set; } = double.NaN;
        public double Height { get; set; } = double.NaN;
        public event RoutedEventHandler Loaded;

        public object FindName(string name)
        {
            Names.TryGetValue(name, out object element);
            return element;
        }

        internal virtual IEnumerable<object> Parts => new object[0];

        /// <summary>Raised for the element and all it holds whenever it is put on the screen.</summary>
        internal void RaiseLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
            foreach (FrameworkElement part in Parts)
                part?.RaiseLoaded();
        }
    }

    public class DataTemplate
    {
    }

    public struct Rect
    {
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public enum MessageBoxButton
    {
        OK,
        OKCancel
    }

    public enum MessageBoxResult
    {
        None,
        OK,
        Cancel
    }

    public static class MessageBox
    {
        // The host prints the box; its answer is OK, the button that every box has.
        public static MessageBoxResult Show(string messageBoxText)
        {
            Application.Shown(messageBoxText);
            return MessageBoxResult.OK;
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            return Show(caption + ": " + messageBoxText);
        }
    }
}

// Namespaces that the apps import and use nothing from.
namespace System.Windows.Ink { internal class Stroke { } }
namespace System.Windows.Media.Animation { internal class Storyboard { } }
namespace System.Windows.Documents { internal class Run { } }

namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }

        public override string ToString()
        {
            return "#" + A.ToString("X2") + R.ToString("X2") + G.ToString("X2") + B.ToString("X2");
        }
    }

    public class ImageSource
    {
    }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        /// <summary>The encoded image, as it was read.</summary>
        internal byte[] Data;

        public void SetSource(IO.Stream streamSource)
        {
            var copy = new IO.MemoryStream();
            streamSource.CopyTo(copy);
            Data = copy.ToArray();
        }
    }
}

namespace System.IO.IsolatedStorage
{
    public class IsolatedStorageSettings : Dictionary<string, object>
    {
        public static IsolatedStorageSettings ApplicationSettings { get; } = new IsolatedStorageSettings();
    }
}
