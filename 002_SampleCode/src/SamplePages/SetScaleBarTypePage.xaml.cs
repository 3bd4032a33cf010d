/*
 * The picker's selected index is cast straight to ScaleBarType, so its items must follow the enum
 * order: index 2 gives BlackSmall, sent as sb=2.
 */
using System.Windows;
using Microsoft.Phone.Controls;
using NokiaMapSDK;

namespace SampleCode
{
    public partial class SetScaleBarTypePage : PhoneApplicationPage
    {
        public SetScaleBarTypePage()
        {
            InitializeComponent();
        }

        private void refreshButton_Click(object sender, RoutedEventArgs e)
        {
            nokiaMapControl1.SetAppIDAndToken(DefaultSettings.GetAppID(), DefaultSettings.GetToken());
            nokiaMapControl1.SetScaleBarType((ScaleBarType)listPicker1.SelectedIndex);
            nokiaMapControl1.Refresh();
        }
    }
}
