/*
 * Passes the check box state to EnablePIP, then sets the app ID and token and refreshes the map so
 * the change is drawn.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace SampleCode
{
    public partial class SetEnablePIPPage : PhoneApplicationPage
    {
        public SetEnablePIPPage()
        {
            InitializeComponent();
        }

        private void refreshButton_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so an indeterminate (null) box counts as off.
            if (true == checkBox1.IsChecked)
            {
                nokiaMapControl1.EnablePIP(true);
            }
            else
            {
                nokiaMapControl1.EnablePIP(false);
            }
            nokiaMapControl1.SetAppIDAndToken(DefaultSettings.GetAppID(), DefaultSettings.GetToken());
            nokiaMapControl1.Refresh();
        }
    }
}
