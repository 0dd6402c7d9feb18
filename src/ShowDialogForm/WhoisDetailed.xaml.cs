/*
 * Read-only detail window for a whois result: the caller assigns WhoisModes, and on load each of
 * its fields is copied into the matching text control. The title bar drags the window, OK closes
 * with DialogResult true, and the close button closes without setting it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ValdeNo.BrasaRoUI.Controls;

namespace ValdeNo.ShowDialogForm
{
    /// <summary>
    /// Interaction logic for WhoisDetailed.xaml
    /// </summary>
    public partial class WhoisDetailed : BrasaRoWindow
    {
        /// <summary>
        /// Must be assigned before the window loads, since WhoisDetail_Loaded reads every field
        /// from it.
        /// </summary>
        public WhoisMode WhoisModes { get; set; }
        public WhoisDetailed()
        {
            InitializeComponent();
        }

        private void Title_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void MessBoxOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void WhoisDetail_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Values are copied once at load, so later changes to WhoisModes are not shown.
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
