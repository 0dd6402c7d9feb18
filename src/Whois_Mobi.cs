/*
 * Parses a .mobi whois reply into a WhoisMode and rewrites its two date fields as local-time
 * strings. Empty input gives null. A not-found reply gives 未注册 and a "can not be registered" reply
 * gives 保留 (reserved). A reply lacking "Domain Name:" gives null, and the rest is read label by
 * label, with GMT2Local applied only to the creation and expiry dates.
 */
using System;
using System.Linq;

namespace ValdeNo
{
    //.mobi
    internal class Whois_Mobi : WhoisServerMode
    {
        /// <summary>
        /// Picks a format from the text: "+0" strips "GMT" and expects a numeric offset, a
        /// remaining "GMT" in any case expects a literal GMT, and anything else falls to
        /// Convert.ToDateTime under the current culture. Example: "Tue, 05 Mar 2019 10:00:00
        /// +08:00" parses to 02:00 UTC, and ToLocalTime shifts that into the machine's zone. Any
        /// exception, including one from a null input, returns the input unchanged.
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
            // The result uses the current culture's default pattern, so the stored text varies
            // with machine settings.
            return dt.ToString();
        }
        public WhoisMode Start(string WhoisFieldData)
        {
            if (WhoisFieldData.Length < 1) return null;
            WhoisFieldData = WhoisFieldData.Replace("\r\n", Environment.NewLine);
            WhoisMode mode = new WhoisMode();
            // Both sides are lowered, so "not found" matches in any letter case.
            if (WhoisFieldData.ToLower().Contains("NOT FOUND".ToLower()))
            {
                mode.RegisStatus = "未注册";
                return mode;
            }
            if (WhoisFieldData.Contains("can not be registered"))
            {
                mode.RegisStatus = "保留";
                return mode;
            }

            if (!WhoisFieldData.Contains("Domain Name:")) return null;
            GetStringData getdata = new GetStringData();
            getdata.StrData = WhoisFieldData;
            mode.DnsNameServer = getdata.StartGetData("Name Server:");
            mode.DomainName = getdata.StartGetData("Domain Name:");
            mode.RegisStatus = "已经注册";
            mode.DomainStatus = getdata.StartGetData("Status:");
            mode.ExpirationTime = GMT2Local(getdata.StartGetData("Expiration Date:"));
            mode.Registrant = getdata.StartGetData("Registrant Organization:");
            mode.RegistrantContactEmail = getdata.StartGetData("Registrant Email:");
            mode.RegistrantName = getdata.StartGetData("Registrant Name:");
            mode.RegistrationTime = GMT2Local(getdata.StartGetData("Created On:"));
            mode.SponsoringRegistrar = getdata.StartGetData("Sponsoring Registrar:");
            return mode;
        }
    }
}
