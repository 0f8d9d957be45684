/*
 * A message dialog. The caller sets Message and ShowNo before showing it, and the window copies
 * them into MessagText and into the visibility of MessBoxNo. OK sets DialogResult to true, No sets
 * it to false, and the close button closes without setting it.
 */
using System;
using ValdeNo.BrasaRoUI.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace ValdeNo.ShowDialogForm
{
    /// <summary>
    /// WestMessageBox.xaml 的交互逻辑
    /// </summary>
    public partial class WestMessageBox : BrasaRoWindow
    {
        /// <summary>
        /// Text shown when Message is never assigned.
        /// </summary>
        private string _msg = "_";

        private bool _showno = false;

        public string Message { set { _msg = value; } }


        /// <summary>
        /// Write-only. The No button is shown only when this is set to true before the handlers
        /// run.
        /// </summary>
        public bool ShowNo { set { _showno = value; } }

        public WestMessageBox()
        {
            InitializeComponent();
        }

        private void Title_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void Window_Initialized(object sender, EventArgs e)
        {
            MessagText.Text = _msg;
            if (_showno)
            {
                MessBoxNo.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Repeats the copy at load time so values assigned after construction but before showing
        /// are picked up.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            
            MessagText.Text = _msg;
            if (_showno)
            {
                MessBoxNo.Visibility = Visibility.Visible;
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void MessBoxOk_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult is valid only for a window opened with ShowDialog, and the
            // caller receives this value.
            DialogResult = true;
            Close();
        }

        private void MessBoxNo_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

    }
}
