/*
 * Appends one timestamped line per message to Log\LogFile.txt under the startup folder, with a
 * lock so concurrent callers write in turn. When the file is over 10 MB it is emptied and started
 * again with a header, and any exception is swallowed so logging never fails the caller.
 */
using System;
using System.IO;
using System.Windows;

namespace ValdeNo
{
    public class WriteLog
    {
        public static object lockobj = new object();


        public static void WriteLogs(string Message)
        {
            lock (lockobj)
            {
                try
                {
                    // Removing CR and LF keeps each message on a single log line.
                    Message = Message.Replace("\n", "");
                    Message = Message.Replace("\r", "");


                    string LogFileDir = System.Windows.Forms.Application.StartupPath + @"\Log";
                    string LogFilePath = LogFileDir + @"\LogFile.txt";

                    if (!Directory.Exists(LogFileDir))
                    {
                        Directory.CreateDirectory(LogFileDir);
                    }

                    System.IO.StreamWriter W;
                    bool IsNewFile = false;
                    if (File.Exists(LogFilePath))
                    {
                        long Length = new System.IO.FileInfo(LogFilePath).Length;
                        // 1024 * 1024 * 10 is 10,485,760 bytes; only files larger than that are
                        // reset.
                        if (Length > 1024 * 1024 * 10)
                        {
                            // Opening without the append flag empties the file, and IsNewFile
                            // makes the header get written again.
                            W = new System.IO.StreamWriter(LogFilePath);
                            W.Close();
                            W = new System.IO.StreamWriter(LogFilePath);
                            IsNewFile = true;
                        }
                        else
                        {
                            W = new System.IO.StreamWriter(LogFilePath, true);
                        }
                    }
                    else
                    {
                        W = new System.IO.StreamWriter(LogFilePath);
                        IsNewFile = true;
                    }
                    // using closes the file even when a write fails, so later writes can open it.
                    using (W)
                    {
                        if (IsNewFile)
                        {
                            // The header with start time and OS version appears only at the top of
                            // a new or reset file.
                            W.WriteLine("示例软件=========日志文件========《可随时删除》=====" + DateTime.Now.ToString());
                            W.WriteLine("OS版本：" + Environment.OSVersion.ToString());
                        }
                        W.WriteLine(DateTime.Now.ToString() + "【讯息】" + Message);
                        W.Close();
                    }
                }
                catch (Exception)
                { }
            }
        }



    }
}
