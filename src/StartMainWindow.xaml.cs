/*
 * Runs a version check when the window loads, then either hands off to DomainWindow or offers an
 * update. Window_Loaded compares the local version with the string from Update.CheckUpdate and
 * sets the update flag when they differ. The three button handlers read that flag. When it is set,
 * each handler runs the file named by Net.lu in the application folder, downloading it from Net.u
 * first if it is absent. OpenDomainWindow decides whether DomainWindow opens, either right after a
 * matching version or from the No button.
 */
using System;
using ValdeNo.BrasaRoUI.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace ValdeNo
{
    /// <summary>
    /// StartMainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class StartMainWindow : BrasaRoWindow
    {
        /// <summary>
        /// Defaults to true. Set it to false before the window loads to run only the check, which
        /// then ends on the up-to-date message.
        /// </summary>
        private bool _openDomainWindow = true;

        public bool OpenDomainWindow
        {
            get { return _openDomainWindow; }
            set { _openDomainWindow = value; }
        }

        public StartMainWindow()
        {
            InitializeComponent();
        }

        private void Window_Initialized(object sender, EventArgs e)
        {

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var ver = Sys_Func.GetCurrentApplicationVersion();
            var newversion = new Update();
            var result = newversion.CheckUpdate(ver, Sys_Func.m());
            // A null or empty reply counts as a failed check. The window stays open and no
            // DomainWindow is started.
            if (string.IsNullOrEmpty(result))
            {
                MessagText.Text = "更新失败";
                return;
            }
            if (ver != result)
            {
                MessagText.Text ="最新版本: "+ result+"\r\n 更新";
                update = true;
                return;
            }
            if (_openDomainWindow)
            {
                var NewWin = new DomainWindow();
                NewWin.Show();
                // Close does not end the handler, so the message text below is still set on the
                // closing window.
                Close();
            }
            MessagText.Text = "已是最新版本";
        }

        /// <summary>
        /// Set only by Window_Loaded when the versions differ. While it is false, OK does nothing
        /// and the other buttons skip the update path.
        /// </summary>
        private  bool update;
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            if (update)
            {
                var filepath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Net.lu);
                // An existing file is started as is and is not downloaded again.
                if (!System.IO.File.Exists(filepath))
                {
                    var n = new Net();
                    var result = n.DownloadFile(Net.u, filepath, 5);
                    if (result == true)
                    {
                        System.Diagnostics.Process.Start(filepath);
                    }
                    else {
                        // After a failed download the message is shown and the window still closes
                        // below.
                        DomMessageBox.Show("更新失败，请检测网络！");
                    }

                }
                else
                {
                    System.Diagnostics.Process.Start(filepath);
                }
            }
            Close();
        }

        private void MessBoxOk_Click(object sender, RoutedEventArgs e)
        {
            if (update)
            {
                var filepath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Net.lu);
                if (!System.IO.File.Exists(filepath))
                {
                    var n = new Net();
                    var result = n.DownloadFile(Net.u, filepath, 5);
                    if (result == true)
                    {
                        System.Diagnostics.Process.Start(filepath);
                    }
                    else
                    {
                        DomMessageBox.Show("更新失败，请检测网络！");
                    }

                }
                else
                {
                    System.Diagnostics.Process.Start(filepath);
                }
                // OK closes only when an update was pending and never opens DomainWindow.
                Close();
            } 
        }

        private void MessBoxNO_Click(object sender, RoutedEventArgs e)
        {
            if (update)
            {
                var filepath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Net.lu);
                if (!System.IO.File.Exists(filepath))
                {
                    var n = new Net();
                    var result = n.DownloadFile(Net.u, filepath, 5);
                    if (result == true)
                    {
                        System.Diagnostics.Process.Start(filepath);
                    }
                    else
                    {
                        DomMessageBox.Show("更新失败，请检测网络！");
                    }

                }
                else
                {
                    System.Diagnostics.Process.Start(filepath);
                }
            }
            // Unlike the close button and OK, No opens DomainWindow even after starting the update
            // file.
            if (_openDomainWindow)
            {
                var NewWin = new DomainWindow();
                NewWin.Show();
            }
            Close();
        }
    }
}
