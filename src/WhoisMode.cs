/*
 * Holds one row of whois results as strings. Each text setter raises PropertyChanged so that a
 * bound view refreshes as the parsers, WhoisFactory and the worker threads fill the row in. ID is
 * the only property that gives no notification. RegisStatus carries the outcome text set
 * elsewhere: 未注册 for unregistered, 已经注册 when fields were parsed, 暂不支持 for an unknown suffix, and
 * 查询失败 when the worker got no result. The setters run on worker threads, so handlers are invoked
 * on those threads.
 */
using System.ComponentModel;

namespace ValdeNo
{
    /// <summary>
    /// 了解数据模型
    /// </summary>
    public class WhoisMode:INotifyPropertyChanged
    {
        /// <summary>
        /// 位置ID
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// 域名
        /// </summary>
        private string _DomainName;
        /// <summary>
        /// 域名
        /// </summary>
        public string DomainName
        {
            get { return _DomainName; }
            // Parsers fill this from the reply, but WhoisThreadsChild overwrites it with the
            // queried name afterwards.
            set { _DomainName = value; NotifyPropertyChange("DomainName"); }
        }
        /// <summary>
        /// 注册时间
        /// </summary>
        private string _RegistrationTime;
         /// <summary>
        ///  注册时间
        /// </summary>
        public string RegistrationTime
        {
            get { return _RegistrationTime; }
            set
            {
                // WhoisCOM stores this value as yyyy-MM-dd when it can parse it. Whois_Biz and
                // Whois_CC, for example, store the label text as it was read.
                _RegistrationTime = value;
                NotifyPropertyChange("RegistrationTime");
            }
        }
        /// <summary>
        /// 届满时间
        /// </summary>
        private string _ExpirationTime;
        /// <summary>
        /// 届满时间
        /// </summary>
        public string ExpirationTime
        {
            get { return _ExpirationTime; }
            set
            {
                _ExpirationTime = value; NotifyPropertyChange("ExpirationTime");
            }
        }
        /// <summary>
        /// 域名注册商
        /// </summary>
        private string _SponsoringRegistrar;
        /// <summary>
        /// 域名注册商
        /// </summary>
        public string SponsoringRegistrar
        {
            get { return _SponsoringRegistrar; }
            set {
                _SponsoringRegistrar = value; NotifyPropertyChange("SponsoringRegistrar");
            }
        }
        /// <summary>
        /// 域名持有者
        /// </summary>
        private string _Registrant;
        /// <summary>
        /// 域名持有者
        /// </summary>
        public string Registrant
        {
            get { return _Registrant; }
            set
            {
                // The reply label that feeds this differs per parser. Most use the organization
                // label; WhoisCN, Whois_CC and Whois_GG use the bare Registrant label, and
                // Whois_CX uses the name label.
                _Registrant = value; NotifyPropertyChange("Registrant");
            }
        }
        /// <summary>
        /// 域名持有者名称
        /// </summary>
        private string _RegistrantName;
        /// <summary>
        /// 域名持有者名称
        /// </summary>
        public string RegistrantName
        {
            get { return _RegistrantName; }
            set {
                _RegistrantName = value; NotifyPropertyChange("RegistrantName");
            }
        }
        /// <summary>
        /// 持有者联系邮箱
        /// </summary>
        private string _RegistrantContactEmail;
        /// <summary>
        /// 持有者联系邮箱
        /// </summary>
        public string RegistrantContactEmail
        {
            get { return _RegistrantContactEmail; }
            set
            {
                _RegistrantContactEmail = value;
                NotifyPropertyChange("RegistrantContactEmail");
            }
        }
        /// <summary>
        /// 域名状态
        /// </summary>
        private string _DomainStatus;
        /// <summary>
        /// 域名状态
        /// </summary>
        public string DomainStatus
        {
            get { return _DomainStatus; }
            set
            {
                _DomainStatus = value; NotifyPropertyChange("DomainStatus");
            }
        }
        /// <summary>
        /// 域名状态
        /// </summary>
        private string _RegisStatus;
        /// <summary>
        /// 域名变化状态
        /// </summary>
        public string RegisStatus
        {
            get { return _RegisStatus; }
            set
            {
                _RegisStatus = value;
                NotifyPropertyChange("RegisStatus");
            }
        }
        /// <summary>
        /// 域名服务器名称
        /// </summary>
        private string _DnsNameServer;
         /// <summary>
        /// 域名服务器名称
        /// </summary>
        public string DnsNameServer
        {
            get { return _DnsNameServer; }
            set {
                _DnsNameServer = value; NotifyPropertyChange("DnsNameServer");
            }
        }
        /// <summary>
        /// 触发事件
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// 属性变化
        /// </summary>
        private void NotifyPropertyChange(string propertyName)
        {
            // The null test skips raising the event when nothing has subscribed. The event fires
            // on every set, even when the value is unchanged.
            if (this.PropertyChanged != null)
            {
                // The sender is this model, and the argument names the property, matching the
                // string each setter passes.
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
