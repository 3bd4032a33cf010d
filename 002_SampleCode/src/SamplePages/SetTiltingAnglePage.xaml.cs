/*
 * On this page the stored tilting angle makes the control build a TiltingMap, which requests the
 * tiltmap resource with the typed angle as parameter a.
 */
using System;
using System.Windows;
using Microsoft.Phone.Controls;

namespace SampleCode
{
    public partial class SetTiltingAnglePage : PhoneApplicationPage
    {
        public SetTiltingAnglePage()
        {
            InitializeComponent();
        }

        private void refreshButton_Click(object sender, RoutedEventArgs e)
        {
            nokiaMapControl1.SetAppIDAndToken(DefaultSettings.GetAppID(), DefaultSettings.GetToken());
            nokiaMapControl1.SetTiltingAngle(Convert.ToInt32(textBox1.Text));
            nokiaMapControl1.Refresh();
        }
    }
}
