/*
 * One domain's whois result, bound as a grid row. Each property setter routes through Set, which
 * only raises PropertyChanged when the value actually differs, so lookup threads can fill rows
 * that are already on screen and the grid refreshes.
 */
using System.ComponentModel;

namespace ValdeNo
{
    /// <summary>
    /// 一个域名的查询结果，也是主窗口结果表格的一行。
    /// Lookup threads write into rows the grid already shows, so every property raises
    /// PropertyChanged.
    /// </summary>
    public class WhoisMode : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Uses ordinal string equality, so null to null or a repeat of the same text raises no
        /// event.
        /// </summary>
        private void Set(ref string field, string value, string name)
        {
            if (field == value)
            {
                return;
            }
            field = value;
            // The null-conditional call makes an absence of handlers harmless; the event is raised
            // on whichever thread performed the set.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        private string _domainName;
        public string DomainName
        {
            get { return _domainName; }
            // The name string passed to Set must match the property name exactly, or bindings to
            // this property will not refresh.
            set { Set(ref _domainName, value, "DomainName"); }
        }

        private string _regisStatus;
        public string RegisStatus
        {
            get { return _regisStatus; }
            set { Set(ref _regisStatus, value, "RegisStatus"); }
        }

        private string _domainStatus;
        public string DomainStatus
        {
            get { return _domainStatus; }
            set { Set(ref _domainStatus, value, "DomainStatus"); }
        }

        private string _registrationTime;
        public string RegistrationTime
        {
            get { return _registrationTime; }
            set { Set(ref _registrationTime, value, "RegistrationTime"); }
        }

        private string _expirationTime;
        public string ExpirationTime
        {
            get { return _expirationTime; }
            set { Set(ref _expirationTime, value, "ExpirationTime"); }
        }

        private string _sponsoringRegistrar;
        public string SponsoringRegistrar
        {
            get { return _sponsoringRegistrar; }
            set { Set(ref _sponsoringRegistrar, value, "SponsoringRegistrar"); }
        }

        private string _registrant;
        public string Registrant
        {
            get { return _registrant; }
            set { Set(ref _registrant, value, "Registrant"); }
        }

        private string _registrantName;
        public string RegistrantName
        {
            get { return _registrantName; }
            set { Set(ref _registrantName, value, "RegistrantName"); }
        }

        private string _registrantContactEmail;
        public string RegistrantContactEmail
        {
            get { return _registrantContactEmail; }
            set { Set(ref _registrantContactEmail, value, "RegistrantContactEmail"); }
        }

        private string _dnsNameServer;
        public string DnsNameServer
        {
            get { return _dnsNameServer; }
            set { Set(ref _dnsNameServer, value, "DnsNameServer"); }
        }
    }
}
