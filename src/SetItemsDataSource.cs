/*
 * set copies lookup results from a batch of WhoisMode objects into the matching rows of the shared
 * DataSource.items and updates Sys_Func's counters. Rows are found through DataSource.DomainKeyID,
 * filled by GetDataSource, and then by a bounded scan near that index. The seven setwe methods
 * each just return the given object's DnsNameServer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows;
using ValdeNo.ShowDialogForm;
using System.Windows.Threading;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using System.Management;
using System.Management.Instrumentation;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Timers;
using Microsoft.Win32;

namespace ValdeNo
{
    class SetItemsDataSource
    {
        public string setwe(WhoisMode w)
        {
            return w.DnsNameServer;
        }
        public string setwe1(WhoisMode w)
        {
            return w.DnsNameServer;
        }
        public string setwed(WhoisMode w)
        {
            return w.DnsNameServer;
        }
        public string setwes(WhoisMode w)
        {
            return w.DnsNameServer;
        }
        public string setweew(WhoisMode w)
        {
            return w.DnsNameServer;
        }
        public string setwey(WhoisMode w)
        {
            return w.DnsNameServer;
        }
        public string setwea(WhoisMode w)
        {
            return w.DnsNameServer;
        }
        /// <summary>
        /// Looks up the first element's DomainName without trimming or lowercasing, while keys are
        /// stored in lower case. A mixed-case name, an empty list or a missing key all give 0.
        /// </summary>
        private int GetDomIndex(List<WhoisMode> wmp)
        {
            try
            {
                int index = DataSource.DomainKeyID[wmp[0].DomainName];
                return index > 100 ? index - 2 : 0;
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Trims and lowercases the name to match the keys GetDataSource stores. Above 5, the scan
        /// starts two rows early: index 40 gives 38. A missing key gives 0, the start of the list.
        /// </summary>
        private int GetDomIndex(string DomainName)
        {
            try
            {
                int index = DataSource.DomainKeyID[DomainName.Trim().ToLower()];
                return index > 5 ? index - 2 : 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }
        public static object Loc = new object();
        public void set(List<WhoisMode> wmp)
        {
            int i = 0, c = 0;

            foreach (ValdeNo.WhoisMode w in wmp)
            {
                c++;
                int getIndex = GetDomIndex(w.DomainName);

                // Scans at most 60 rows from the start index and stops at the end of items; a row
                // beyond that window is never updated.
                for (int y = getIndex; y < getIndex + 60 && y < DataSource.items.Count; y++)
                {
                    ValdeNo.WhoisMode WI = DataSource.items[y];


                    // The comparison ignores case. Only the first matching row in the window is
                    // updated.
                    if (WI.DomainName.ToLower() == w.DomainName.ToLower())
                    {
                        i++;

                        // One progress tick per updated row. NowDomain records the last name
                        // matched.
                        Sys_Func.WhoisModeGetSerinfoProg++;
                        Sys_Func.NowDomain = w.DomainName.ToLower();

                        // The old status is kept before the overwrite so the counters can react to
                        // the transition.
                        string NowStatus = WI.RegisStatus;

                        WI.DomainStatus = w.DomainStatus;
                        WI.ExpirationTime = w.ExpirationTime;
                        WI.RegisStatus = w.RegisStatus;
                        WI.Registrant = w.Registrant;
                        WI.RegistrantContactEmail = w.RegistrantContactEmail;
                        WI.RegistrantName = w.RegistrantName;
                        WI.RegistrationTime = w.RegistrationTime;
                        WI.SponsoringRegistrar = w.SponsoringRegistrar;

                        // A result of "未注册" or "已经注册" bumps its own counter and, if the row was
                        // "查询失败", lowers SearchLose. A new "查询失败" raises SearchLose only if the
                        // row was not already failed. Other statuses touch no counter. Repeating
                        // the same registered or unregistered result counts it again.
                        switch (w.RegisStatus)
                        {
                            case "未注册":
                                Sys_Func.NoRegDomain++;
                                if (NowStatus == "查询失败")
                                {
                                    Sys_Func.SearchLose--;
                                }
                                break;
                            case "已经注册":
                                Sys_Func.RegedDomain++;
                                if (NowStatus == "查询失败")
                                {
                                    Sys_Func.SearchLose--;
                                }
                                break;
                            case "查询失败":
                                if (NowStatus != "查询失败")
                                {
                                    Sys_Func.SearchLose++;
                                }
                                break;
                            default:
                                break;
                        }

                        break;
                    }

                }
            }
        }
    }
}
