using System;
using System.Collections.Generic;
using System.Collections;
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
using System.Collections.ObjectModel;
using Microsoft.Win32;

namespace ValdeNo
{
    public class DataSource
    {

        public static IDictionary<string, int> DomainKeyID = new Dictionary<string, int>();
        /// <summary>
        /// Rebuilds the name-to-row index from scratch along with a fresh collection. Names are
        /// keyed in lower case; a duplicate throws on Add and is skipped before its WhoisMode is
        /// added, so each row stays at its index.
        /// </summary>
        public ObservableCollection<WhoisMode> GetDataSource(ItemCollection OldList)
        {
            DomainKeyID = new Dictionary<string, int>();
            ObservableCollection<WhoisMode> ItemsList = new ObservableCollection<WhoisMode>();

            int i = 0;

            foreach (string item in OldList)
            {
                try
                {
                    WhoisMode whMode = new WhoisMode();
                    whMode.DomainName = item;
                    DomainKeyID.Add(item.ToLower(), i);
                    ItemsList.Add(whMode);
                    i++;
                }
                catch (Exception)
                {
                }

            }
            return ItemsList;
        }

        /// <summary>    
        /// 创建DataGird需要的数据源    
        /// </summary>    
        /// <returns>返回需要绑定的数据源</returns>    
        public static ObservableCollection<WhoisMode> items = new ObservableCollection<WhoisMode>();

    }
}
