// Stand-in for the phone's controls, navigation and application service (part of the
// Microsoft.Phone stand-in): only the members that the project's code, its XAML and
// stubs/PhoneHost use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Navigation;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public bool IsEnabled { get; set; } = true;
    }

    public class ContentControl : Control
    {
        public object Content { get; set; }

        internal override IEnumerable<object> Parts => new[] { Content };
    }

    public class UserControl : ContentControl
    {
    }

    public class Page : UserControl
    {
        public NavigationService NavigationService { get; internal set; }
    }

    public class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;

        internal void RaiseClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class Button : ButtonBase
    {
    }

    public class HyperlinkButton : ButtonBase
    {
    }

    public class CheckBox : ButtonBase
    {
        public bool? IsChecked { get; set; } = false;
    }

    public class TextBox : Control
    {
        public string Text { get; set; } = "";
    }

    public class Image : FrameworkElement
    {
        private ImageSource source;

        public ImageSource Source
        {
            get { return source; }
            // Setting a source also reports this Image to the host through Application.Shown, a
            // hook that a real Silverlight Image does not have.
            set { source = value; Application.Shown(this); }
        }
    }

    public class StackPanel : FrameworkElement
    {
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();

        internal override IEnumerable<object> Parts => Children;
    }

    public class ItemsControl : Control
    {
        public List<object> Items { get; } = new List<object>();
        public IEnumerable ItemsSource { get; set; }
        public DataTemplate ItemTemplate { get; set; }
    }

    public class ListBox : ItemsControl
    {
    }

    public class Frame : ContentControl
    {
        private readonly Stack<(Page, Uri)> backStack = new Stack<(Page, Uri)>();
        private readonly NavigationService navigationService;
        private Uri currentSource;

        public Frame()
        {
            navigationService = new NavigationService(this);
        }

        public event EventHandler<NavigationEventArgs> Navigated;
        public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        internal bool CanGoBack => backStack.Count > 0;

        /// <summary>Creates the page that the XAML at source declares and shows it.</summary>
        public bool Navigate(Uri source)
        {
            Page page;
            try
            {
                Assembly assembly = Application.Current.GetType().Assembly;
                // This stub creates and shows the page before Navigate returns, whereas
                // Silverlight's Frame navigates asynchronously and raises Navigated or
                // NavigationFailed later.
                page = (Page)Activator.CreateInstance(assembly.GetType(XamlLoader.ClassOf(assembly, source), true));
            }
            catch (Exception e)
            {
                NavigationFailed?.Invoke(this, new NavigationFailedEventArgs(source, e.GetBaseException()));
                return false;
            }
            if (Content is Page current)
                backStack.Push((current, currentSource));
            Show(page, source);
            return true;
        }

        public void GoBack()
        {
            (Page page, Uri source) = backStack.Pop();
            Show(page, source);
        }

        private void Show(Page page, Uri source)
        {
            page.NavigationService = navigationService;
            Content = page;
            currentSource = source;
            Navigated?.Invoke(this, new NavigationEventArgs(source, page));
            page.RaiseLoaded();
        }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationService
    {
        private readonly Frame frame;

        internal NavigationService(Frame frame)
        {
            this.frame = frame;
        }

        public bool Navigate(Uri source)
        {
            return frame.Navigate(source);
        }

        public void GoBack()
        {
            frame.GoBack();
        }
    }

    public class NavigationEventArgs : EventArgs
    {
        internal NavigationEventArgs(Uri uri, object content)
        {
            Uri = uri;
            Content = content;
        }

        public Uri Uri { get; private set; }
        public object Content { get; private set; }
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        internal NavigationFailedEventArgs(Uri uri, Exception exception)
        {
            Uri = uri;
            Exception = exception;
        }

        public Uri Uri { get; private set; }
        public Exception Exception { get; private set; }
        public bool Handled { get; set; }
    }
}

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : Page
    {
    }

    public class PhoneApplicationFrame : Frame
    {
    }

    public class ListPicker : ItemsControl
    {
        public int SelectedIndex { get; set; }
    }

    public class ListPickerItem : ContentControl
    {
    }
}

namespace Microsoft.Phone.Shell
{
    public enum IdleDetectionMode
    {
        Enabled,
        Disabled
    }

    public class LaunchingEventArgs : EventArgs
    {
    }

    public class ActivatedEventArgs : EventArgs
    {
    }

    public class DeactivatedEventArgs : EventArgs
    {
    }

    public class ClosingEventArgs : EventArgs
    {
    }

    public class PhoneApplicationService
    {
        public PhoneApplicationService()
        {
            Current = this;
        }

        public static PhoneApplicationService Current { get; private set; }
        public IdleDetectionMode UserIdleDetectionMode { get; set; }
        public event EventHandler<LaunchingEventArgs> Launching;
        public event EventHandler<ActivatedEventArgs> Activated;
        public event EventHandler<DeactivatedEventArgs> Deactivated;
        public event EventHandler<ClosingEventArgs> Closing;

        /// <summary>
        /// Only Launching has a raising method here; Activated, Deactivated and Closing are
        /// declared but never raised by this stub, unlike the phone, which raises them as the app
        /// is resumed, sent to the background or closed.
        /// </summary>
        internal void RaiseLaunching()
        {
            Launching?.Invoke(this, new LaunchingEventArgs());
        }
    }
}
