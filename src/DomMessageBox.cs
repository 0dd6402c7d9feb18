/*
 * Static helpers that show a WestMessageBox modally with the given message and return the dialog's
 * bool result to the caller.
 */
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
    /// <summary>
    /// DomMessageBox 的摘要说明
    /// </summary>
    public class DomMessageBox
    {
        #region Message
        /// <summary>
        /// 原窗体居中Message
        /// </summary>
        /// <param name="Msg">消息内容</param>
        public static bool Show(string Msg)
        {
            WestMessageBox westMessageBox = new WestMessageBox
            {
                Message = Msg
        };
            return westMessageBox.ShowDialog().Value;
        }
        /// <summary>
        /// Same as Show(string), but it also passes showno to the box's ShowNo before showing it.
        /// </summary>
        public static bool Show(string Msg, bool showno)
        {
            WestMessageBox westMessageBox = new WestMessageBox
            {
                Message = Msg,
                ShowNo = showno
            };

            return westMessageBox.ShowDialog().Value;
        }
        #endregion
    }
}
