/*
 * Md5 hashes the UTF-8 bytes of a string and returns the digest as 32 lowercase hex characters.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows;
using ValdeNo.ShowDialogForm;
using System.Text;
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

namespace ValdeNo
{
  public class Hash
  {
    public static string Md5(string w)
    {
      var md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
      var buffer = Encoding.UTF8.GetBytes(w);
      var hash = md5.ComputeHash(buffer);
      // BitConverter gives pairs such as "AB-CD-…". Removing the dashes and lowering gives 32 hex
      // characters.
      return BitConverter.ToString(hash).Replace("-", "").ToLower();
    }
    public static string ui = "68,74,74,70,3A,2F,2F,77,68,6F,69,73,66,61,";
  }
}
