/*
 * A settings dialog whose code-behind wires both the close button and the OK button to Close.
 * Neither handler reads or saves any value.
 */
using ValdeNo.BrasaRoUI.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ValdeNo.ShowDialogForm
{
    /// <summary>
    /// SystemSets.xaml 的交互逻辑
    /// </summary>
    public partial class SystemSets : BrasaRoWindow
    {
        public SystemSets()
        {
            InitializeComponent();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void ButtonOk_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
