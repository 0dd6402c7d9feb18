/*
 * RemoveItem is declared as an empty internal class with no fields, properties or methods.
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
using ValdeNo;
using System.Collections.Concurrent;
using System.Linq.Expressions;


namespace ValdeNo
{
    class RemoveItem
    {

    }
}
