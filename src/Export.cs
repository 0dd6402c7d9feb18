/*
 * Writes scan results to files the user picks in a SaveFileDialog. ExportDomain writes a ListBox's
 * items one per line. The other Export methods write DataGrid rows of WhoisMode as tab-separated
 * text through dataTableToCsv, filtered by status flags. Each export shows an error or success
 * message, then tries to open the file, and a failure to open it is ignored. Default file names
 * are a label plus a 14-digit yyyyMMddHHmmss timestamp.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows;
using ValdeNo.ShowDialogForm;
using System.Diagnostics;
using System.Text;
using System.IO;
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
    class Export
    {
        /// <summary>    
        /// 用SaveFileDialog得到文件路径和文件名称    
        /// </summary>    
        /// <returns>返回文件路径</returns>
        private string SaveFileDialog(string FileName)
        {
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            // The three-way filter is used by the grid exports. A cancelled dialog returns null,
            // which every caller tests with IsNullOrEmpty before writing.
            dialog.Filter = "Excel|*.xls|Txt|*.txt|All files|*.*";

            dialog.FileName = FileName;
            if (dialog.ShowDialog() == true)
            {
                return dialog.FileName;
            }
            else
            {
                return null;
            }
        }
        /// <summary>    
        /// 用SaveFileDialog得到文件路径和文件名称    
        /// </summary>    
        /// <returns>返回文件路径</returns>
        private string SaveFileDialog(string FileName, bool tr)
        {
            Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();
            // Text-only filter used by ExportDomain. The bool parameter only selects this overload
            // and is not read.
            dialog.Filter = "Txt|*.txt|All files|*.*";

            dialog.FileName = FileName;
            if (dialog.ShowDialog() == true)
            {
                return dialog.FileName;
            }
            else
            {
                return null;
            }
        }
        #region Methods

        /// <summary>
        /// 导出域名列表
        /// </summary>
        /// <param name="list"></param>
        public void ExportDomain(ListBox list)
        {
            string filePath = SaveFileDialog(string.Format("生成列表-{0}-域名扫描导出", DateTime.Now.ToString("yyyyMMddHHmmss")), true);
            if (!string.IsNullOrEmpty(filePath))
            {
                try
                {
                    // The base directory matters only if the dialog ever returned a relative name.
                    string str = AppDomain.CurrentDomain.BaseDirectory;

                    // Path.Combine returns filePath unchanged when it is absolute, as the dialog
                    // returns it, so the base directory only applies to a relative name.
                    // using closes the writer even when a write fails.
                    using StreamWriter sw = new StreamWriter(Path.Combine(str, filePath), false, Encoding.Default);

                    // Every item is treated as a string, so a non-string item throws and the catch
                    // below shows "导出错误". The writer is flushed after every line.
                    foreach (string item in list.Items)
                    {
                        sw.WriteLine(item);

                        sw.Flush();
                    }
                    sw.Close();
                }
                catch
                {
                    // Any failure while opening or writing the file shows the error and returns
                    // before the success message.
                    ValdeNo.DomMessageBox.Show("导出错误");
                    return;
                }
                ValdeNo.DomMessageBox.Show("导出成功\r\n" + filePath);
                try
                {
                    // Opens the file with its associated program. Errors here are swallowed so
                    // that a successful export is not reported as failed.
                    Process.Start(filePath);
                }
                catch { }
            }
        }
        /// <summary>
        /// 导出所有
        /// </summary>
        /// <param name="table"></param>
        public void ExportAll(DataGrid table)
        {
            // All three filter flags are false, so every row is exported.
            string filePath = SaveFileDialog(string.Format("全部-{0}-域名扫描导出", DateTime.Now.ToString("yyyyMMddHHmmss")));
            if (!string.IsNullOrEmpty(filePath))
            {
                try
                {
                    dataTableToCsv(table, filePath, false, false, false);
                }
                catch
                {
                    ValdeNo.DomMessageBox.Show("导出错误");
                    return;
                }
                ValdeNo.DomMessageBox.Show("导出成功\r\n" + filePath);
                try
                {
                    Process.Start(filePath);
                }
                catch { }
            }
        }

        /// <summary>
        /// 导出查询失败
        /// </summary>
        /// <param name="table"></param>
        public void ExportLose(DataGrid table)
        {
            string filePath = SaveFileDialog(string.Format("查询失败-{0}-域名扫描导出", DateTime.Now.ToString("yyyyMMddHHmmss")));
            if (!string.IsNullOrEmpty(filePath))
            {
                try
                {
                    // lose=true keeps only rows whose RegisStatus is "查询失败".
                    dataTableToCsv(table, filePath, true, false, false);
                }
                catch
                {
                    ValdeNo.DomMessageBox.Show("导出错误");
                    return;
                }
                ValdeNo.DomMessageBox.Show("导出成功\r\n" + filePath);
                try
                {
                    Process.Start(filePath);
                }
                catch { }
            }
        }

        /// <summary>
        /// 导出已注册
        /// </summary>
        /// <param name="table"></param>
        public void ExportRegedited(DataGrid table)
        {
            string filePath = SaveFileDialog(string.Format("已注册-{0}-域名扫描导出", DateTime.Now.ToString("yyyyMMddHHmmss")));
            if (!string.IsNullOrEmpty(filePath))
            {
                try
                {
                    // regedited=true keeps only rows whose RegisStatus is "已经注册".
                    dataTableToCsv(table, filePath, false, true, false);
                }
                catch
                {
                    ValdeNo.DomMessageBox.Show("导出错误");
                    return;
                }
                ValdeNo.DomMessageBox.Show("导出成功\r\n" + filePath);
                try
                {
                    Process.Start(filePath);
                }
                catch { }
            }
        }

        /// <summary>
        /// 导出未注册
        /// </summary>
        /// <param name="table"></param>
        public void ExportNoRegedited(DataGrid table)
        {
            string filePath = SaveFileDialog(string.Format("未注册-{0}-域名扫描导出", DateTime.Now.ToString("yyyyMMddHHmmss")));
            if (!string.IsNullOrEmpty(filePath))
            {
                try
                {
                    // noregedited=true keeps only rows whose RegisStatus is "未注册".
                    dataTableToCsv(table, filePath, false, false, true);
                }
                catch
                {
                    ValdeNo.DomMessageBox.Show("导出错误");
                    return;
                }
                ValdeNo.DomMessageBox.Show("导出成功\r\n" + filePath);
                try
                {
                    Process.Start(filePath);
                }
                catch { }
            }
        }

        /// <summary>
        /// 导出当前选择
        /// </summary>
        /// <param name="table"></param>
        public void ExportSelected(DataGrid table)
        {
            string filePath = SaveFileDialog(string.Format("当前选择-{0}-域名扫描导出", DateTime.Now.ToString("yyyyMMddHHmmss")));
            if (!string.IsNullOrEmpty(filePath))
            {
                try
                {
                    // The sixth argument picks the overload that reads SelectedItems instead of
                    // Items, with no status filter.
                    dataTableToCsv(table, filePath, false, false, false, true);
                }
                catch
                {
                    ValdeNo.DomMessageBox.Show("导出错误");
                    return;
                }
                ValdeNo.DomMessageBox.Show("导出成功\r\n" + filePath);
                try
                {
                    Process.Start(filePath);
                }
                catch { }
            }
        }

        /// <summary>    
        /// DataGrid数据导出到CSV    
        /// </summary>    
        /// <param name="table">DataGrid控件</param>    
        /// <param name="file">要生成的文件</param>    
        /// <returns></returns> 
        private void dataTableToCsv(DataGrid table, string file, bool lose, bool regedited, bool noregedited, bool selected)
        {
            // Output is tab-separated text in Encoding.Default, whatever extension the file has.
            // The header takes only visible column headers. If no column is visible the title is
            // empty, Substring(0, -1) throws, and the caller reports an export error.
            String title = "";
            // using closes the writer and the file even when a write fails.
            using FileStream fs = new FileStream(file, System.IO.FileMode.Create);
            using StreamWriter sw = new StreamWriter(new BufferedStream(fs), Encoding.Default);
            foreach (var item in table.Columns)
            {

                if (item.Visibility == System.Windows.Visibility.Visible)
                {
                    title = title + item.Header.ToString() + "\t";
                }
            }
            title = title.Substring(0, title.Length - 1) + Environment.NewLine;
            //开始写列名称
            sw.Write(title);
            // Both SelectedItems and Items implement IList, so one loop serves both cases. Each
            // element is cast to WhoisMode.
            IList ListItems;
            if (selected)
            {
                //判断是不是选择的
                ListItems = table.SelectedItems;
            }
            else
            {
                ListItems = table.Items;
            }



            //开始写内容
            foreach (WhoisMode obj in ListItems)
            {
                // The flags are checked independently. With two flags set, a row would need two
                // different statuses at once, so nothing would be exported.
                if (lose && obj.RegisStatus != "查询失败") continue;
                if (regedited && obj.RegisStatus != "已经注册") continue;
                if (noregedited && obj.RegisStatus != "未注册") continue;
                String row = "";
                // The first two fields are written whatever their columns' visibility. Columns 2
                // to 8 are added only when visible, in header order. This relies on the grid
                // having at least nine columns in this order, since Columns[8] is indexed
                // directly.
                row = row + obj.DomainName + "\t";
                row = row + obj.RegisStatus + "\t";
                if (table.Columns[2].Visibility == System.Windows.Visibility.Visible) row = row + obj.DomainStatus + "\t";
                if (table.Columns[3].Visibility == System.Windows.Visibility.Visible) row = row + obj.RegistrationTime + "\t";
                if (table.Columns[4].Visibility == System.Windows.Visibility.Visible) row = row + obj.ExpirationTime + "\t";
                if (table.Columns[5].Visibility == System.Windows.Visibility.Visible) row = row + obj.SponsoringRegistrar + "\t";
                if (table.Columns[6].Visibility == System.Windows.Visibility.Visible) row = row + obj.Registrant + "\t";
                if (table.Columns[7].Visibility == System.Windows.Visibility.Visible) row = row + obj.RegistrantName + "\t";
                if (table.Columns[8].Visibility == System.Windows.Visibility.Visible) row = row + obj.RegistrantContactEmail + "\t";


                // Drops the trailing tab. A row always has at least the two unconditional fields,
                // so the length is never zero here.
                row = row.Substring(0, row.Length - 1) + Environment.NewLine;
                sw.Write(row);
            }
            sw.Close();
            fs.Close();
        }
        /// <summary>
        /// Same logic as the six-parameter overload, but it always walks every item in table.Items.
        /// </summary>
        private void dataTableToCsv(DataGrid table, string file, bool lose, bool regedited, bool noregedited)
        {
            String title = "";
            // using closes the writer and the file even when a write fails.
            using FileStream fs = new FileStream(file, System.IO.FileMode.Create);
            using StreamWriter sw = new StreamWriter(new BufferedStream(fs), Encoding.Default);
            foreach (var item in table.Columns)
            {
                if (item.Visibility == System.Windows.Visibility.Visible)
                {
                    title = title + item.Header.ToString() + "\t";
                }
            }
            title = title.Substring(0, title.Length - 1) + Environment.NewLine;
            //开始写列名称
            sw.Write(title);
            //开始写内容
            foreach (WhoisMode obj in table.Items)
            {
                if (lose && obj.RegisStatus != "查询失败") continue;
                if (regedited && obj.RegisStatus != "已经注册") continue;
                if (noregedited && obj.RegisStatus != "未注册") continue;
                String row = "";
                row = row + obj.DomainName + "\t";
                row = row + obj.RegisStatus + "\t";
                if (table.Columns[2].Visibility == System.Windows.Visibility.Visible) row = row + obj.DomainStatus + "\t";
                if (table.Columns[3].Visibility == System.Windows.Visibility.Visible) row = row + obj.RegistrationTime + "\t";
                if (table.Columns[4].Visibility == System.Windows.Visibility.Visible) row = row + obj.ExpirationTime + "\t";
                if (table.Columns[5].Visibility == System.Windows.Visibility.Visible) row = row + obj.SponsoringRegistrar + "\t";
                if (table.Columns[6].Visibility == System.Windows.Visibility.Visible) row = row + obj.Registrant + "\t";
                if (table.Columns[7].Visibility == System.Windows.Visibility.Visible) row = row + obj.RegistrantName + "\t";
                if (table.Columns[8].Visibility == System.Windows.Visibility.Visible) row = row + obj.RegistrantContactEmail + "\t";
                row = row.Substring(0, row.Length - 1) + Environment.NewLine;
                sw.Write(row);
            }
            sw.Close();
            fs.Close();
        }
        #endregion
    }
}
