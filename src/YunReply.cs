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
using System.Runtime.Serialization;
using System.Timers;
using Microsoft.Win32;

namespace ValdeNo
{
    /// <summary>
    /// Data contract for a response envelope: a numeric code, a message and an array of YunDomain
    /// entries, which may be null.
    /// </summary>
    [DataContract()]
public class YunReply
{
	private int _code;

	private string _msg;

	private YunDomain[] _lists;

	[DataMemberAttribute()]
	public int code
    {
		get => _code;
		set => _code = value;
	}

	[DataMemberAttribute()]
	public string msg
    {
		get => _msg;
		set => _msg = value;
	}

	[DataMemberAttribute()]
	public YunDomain[] lists
    {
		get => _lists;
		set => _lists = value;
	}
}
}
