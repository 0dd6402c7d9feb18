/*
 * A data contract pairing a domain name with an integer status, so data-contract serializers read
 * and write it under the member names Domain and Status. YunReply carries arrays of it.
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
using System.Runtime.Serialization;
using System.Timers;
using Microsoft.Win32;
using ValdeNo;


namespace ValdeNo
{
    [DataContract()]
public class YunDomain
{
	private string _domain;
    private int _status;

	[DataMemberAttribute()]
    public string Domain
    {
		get => _domain;
		set => _domain = value;
	}

	[DataMemberAttribute()]
	public int Status
    {
		get => _status;
		set => _status = value;
	}
}
}
