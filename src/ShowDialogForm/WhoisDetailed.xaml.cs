/*
 * Shows WHOIS details for one domain. The caller assigns WhoisModes before the window loads, and
 * the Loaded handler copies each of its fields into a matching text element. The title area drags
 * the window, and OK returns a true dialog result.
 */
using ValdeNo.BrasaRoUI.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace ValdeNo.ShowDialogForm
{
    /// <summary>
    /// WhoisDetailed.xaml 的交互逻辑
    /// </summary>
    public partial class WhoisDetailed : BrasaRoWindow
    {
        /// <summary>
        /// Must be set before Loaded fires, because the handler reads its members without a null
        /// check.
        /// </summary>
        public WhoisMode WhoisModes { get; set; }

        public WhoisDetailed()
        {
            InitializeComponent();
        }

        private void Title_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove works only while the left mouse button is down, which is why it is called
            // from this handler.
            this.DragMove();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void MessBoxOk_Click(object sender, RoutedEventArgs e)
        {
            // As with any WPF window, setting DialogResult needs the window to have been opened
            // with ShowDialog.
            DialogResult = true;
            Close();
        }

        private void WhoisDetail_Loaded(object sender, RoutedEventArgs e)
        {
            DomainName.Text = WhoisModes.DomainName;
            RegisStatus.Text = WhoisModes.RegisStatus;
            DomainStatus.Text = WhoisModes.DomainStatus;
            RegistrationTime.Text = WhoisModes.RegistrationTime;
            ExpirationTime.Text = WhoisModes.ExpirationTime;
            SponsoringRegistrar.Text = WhoisModes.SponsoringRegistrar;
            Registrant.Text = WhoisModes.Registrant;
            RegistrantName.Text = WhoisModes.RegistrantName;
            RegistrantContactEmail.Text = WhoisModes.RegistrantContactEmail;
            DnsNameServer.Text = WhoisModes.DnsNameServer;
        }
    }
}
