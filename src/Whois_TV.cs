/*
 * Parses a .tv whois reply into a WhoisMode and rewrites its creation and expiry dates as
 * local-time strings. Empty input gives null, and "No match for " in any case gives 未注册. Text
 * without "Domain Name:" gives null, and every other reply is read label by label, with both dates
 * passed through GMT2Local.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    internal class Whois_TV : WhoisServerMode
    {
        /// <summary>
        /// A "+0" in the text removes "GMT" and selects a layout ending in a numeric offset. A
        /// "GMT" still present selects a literal-GMT layout, and any other text goes to
        /// Convert.ToDateTime with the current culture. Example: "Tue, 05 Mar 2019 10:00:00 +08:00"
        /// becomes 02:00 UTC, which ToLocalTime then moves to local time. Any failure returns the
        /// original text.
        /// </summary>
        private string GMT2Local(string gmt)
        {
            DateTime dt = DateTime.MinValue;
            try
            {
                string strDateTimeFormats = "";
                if (gmt.IndexOf("+0") != -1)
                {
                    gmt = gmt.Replace("GMT", "");
                    strDateTimeFormats = "ddd, dd MMM yyyy HH':'mm':'ss zzz";
                }
                if (gmt.ToUpper().IndexOf("GMT") != -1)
                {
                    strDateTimeFormats = "ddd, dd MMM yyyy HH':'mm':'ss 'GMT'";
                }
                if (strDateTimeFormats != "")
                {
                    dt = DateTime.ParseExact(gmt, strDateTimeFormats,
                         System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal);
                    dt = dt.ToLocalTime();
                }
                else
                {
                    dt = Convert.ToDateTime(gmt);
                }
            }
            catch
            {
                return gmt;
            }
            return dt.ToString();
        }
        public WhoisMode Start(string WhoisFieldData)
        {
            if (WhoisFieldData.Length < 1) return null;
            WhoisFieldData = WhoisFieldData.Replace("\n", Environment.NewLine);
            WhoisMode mode = new WhoisMode();
            // The phrase keeps its trailing space, and both sides are lowered so case does not
            // matter.
            if (WhoisFieldData.ToLower().Contains("No match for ".ToLower()))
            {
                mode.RegisStatus = "未注册";
                return mode;
            }

            if (!WhoisFieldData.Contains("Domain Name:")) return null;
            GetStringData getdata = new GetStringData();
            getdata.StrData = WhoisFieldData;
            mode.DnsNameServer = getdata.StartGetData("Name Server:");
            mode.DomainName = getdata.StartGetData("Domain Name:");
            mode.RegisStatus = "已经注册";
            mode.DomainStatus = getdata.StartGetData("Domain Status:");
            mode.ExpirationTime = GMT2Local(getdata.StartGetData("Registry Expiry Date:"));
            mode.Registrant = getdata.StartGetData("Registrant Organization:");
            mode.RegistrantContactEmail = getdata.StartGetData("Registrant Email:");
            mode.RegistrantName = getdata.StartGetData("Registrant Name:");
            mode.RegistrationTime = GMT2Local(getdata.StartGetData("Creation Date:"));
            mode.SponsoringRegistrar = getdata.StartGetData("Sponsoring Registrar:");
            return mode;
        }
    }
}
