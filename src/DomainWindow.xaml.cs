/*
 * Two public static characters, each made by Convert.ToChar from a number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using ValdeNo.BrasaRoUI.Controls;
using ValdeNo.DLL;
using ValdeNo.ShowDialogForm;

namespace ValdeNo
{
    /// <summary>
    /// Interaction logic for DomainWindow.xaml
    /// </summary>
    public partial class DomainWindow : BrasaRoWindow
    {
        /// <summary>
        /// 后缀: every ending that GetWhois serves
        /// </summary>
        private static readonly string[] Endings =
        {
            ".com", ".net", ".cn", ".中国", ".cc", ".tv", ".hk", ".香港", ".xyz", ".top", ".wang", ".ren", ".in",
            ".mobi", ".biz", ".me", ".club", ".pro", ".name", ".tm", ".商标", ".org", ".la", ".site", ".ink",
            ".online", ".love", ".cm", ".gg", ".host", ".press", ".space", ".website", ".pw", ".black", ".blue",
            ".pink", ".red", ".kim", ".green", ".lgbt", ".lotto", ".meet", ".organic", ".shiksha", ".link",
            ".fans", ".loan", ".bid", ".date", ".win", ".live", ".cx", ".vip"
        };

        public DomainWindow()
        {
            InitializeComponent();
            EndingList.ItemsSource = Endings;
            RefreshWordList();
            // Progress is shown by polling: each second the tick reads the Sys_Func counters and
            // the row count, so it shows whatever the search has written so far, timed from
            // ThisStartTime.
            DispatcherTimer timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            timer.Tick += (s, e) => ProgressText.Text = string.Format("进度 {0}/{1}  已注册 {2}  未注册 {3}  失败 {4}  当前 {5}  用时 {6:hh\\:mm\\:ss}",
                Sys_Func.WhoisModeGetSerinfoProg, DataSource.items.Count, Sys_Func.RegedDomain, Sys_Func.NoRegDomain,
                Sys_Func.SearchLose, Sys_Func.NowDomain, DateTime.Now - Sys_Func.ThisStartTime);
            timer.Start();
        }

        /// <summary>
        /// Hands back its argument as it is.
        /// </summary>
        public static string delus(string s)
        {
            return s;
        }

        private void RefreshWordList()
        {
            // Built-in dictionaries come first, with the key as both Display and Value, then the
            // saved lists from the XML store; the list is rebuilt after each save or delete.
            List<MyDictionaryMode> words = new Words().DomainWords().Keys.Select(k => new MyDictionaryMode { Display = k, Value = k }).ToList();
            words.AddRange(new MyXmlHelper().GetAllNodeName());
            WordList.ItemsSource = words;
        }

        private void WordList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Each pick appends to the end of the rule, so a saved list adds its braced name as a
            // placeholder.
            if (WordList.SelectedValue != null) RuleText.Text += WordList.SelectedValue;
        }

        private void EndingList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // The whole selection is copied on every change; Generate_Click and the import filter
            // through InDomainSuffix both read this list, and an empty one is refused by
            // Generate_Click.
            Sys_Func.AllDomainSuffix = EndingList.SelectedItems.Cast<string>().ToList();
        }

        private void Generate_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(RuleText.Text) || Sys_Func.AllDomainSuffix.Count == 0)
            {
                DomMessageBox.Show("请输入规则并选择后缀");
                return;
            }
            List<string> names;
            try
            {
                // Per the tests, {数字} with a two-word saved list over two endings gives 10 × 2 × 2
                // = 40 names; an unknown dictionary throws KeyNotFoundException into the catch
                // below.
                names = new CreateDomain { Rul = RuleText.Text, Domains = Sys_Func.AllDomainSuffix.ToArray() }.CheckRul() ?? new List<string>();
            }
            catch (Exception ex)
            {
                WriteLog.WriteLogs(ex.Message);
                DomMessageBox.Show("规则中有未知的字典");
                return;
            }
            // The cap is checked only after full expansion, and an empty result passes and just
            // clears the list.
            if (names.Count > Sys_Func.CreateOrSearchDomainMaxNumber)
            {
                DomMessageBox.Show("域名数量超过 " + Sys_Func.CreateOrSearchDomainMaxNumber);
                return;
            }
            DomainList.Items.Clear();
            names.ForEach(n => DomainList.Items.Add(n));
        }

        private void Import_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog { Filter = "Txt|*.txt|All files|*.*" };
            if (dialog.ShowDialog() != true) return;
            try
            {
                ImportCreateDomain import = new ImportCreateDomain();
                foreach (string line in File.ReadAllLines(dialog.FileName, Encoding.Default).Select(l => l.Trim()))
                {
                    // Per the tests, with .com and .cn chosen, of '  example.com ',
                    // 'example.com.cn' and 'Example.com' only 'example.com' is kept; duplicates
                    // stay in the list, and the HashSet in Start_Click folds them.
                    if (import.IsDomain(line) && Sys_Func.InDomainSuffix(line)) DomainList.Items.Add(line);
                }
            }
            catch (Exception ex)
            {
                WriteLog.WriteLogs(ex.Message);
                DomMessageBox.Show("导入错误");
            }
        }

        private void ExportList_Click(object sender, RoutedEventArgs e)
        {
            new Export().ExportDomain(DomainList);
        }

        private void SaveDic_Click(object sender, RoutedEventArgs e)
        {
            // The 我的字典 prefix is always added, so an empty name box saves under the bare prefix;
            // per the tests, a list whose name matches in any letter case is replaced.
            string name = "我的字典" + DicName.Text.Trim();
            string[] words = DicWords.Text.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(w => w.Trim()).Where(Sys_Func.InputTextValidate).ToArray();
            new MyXmlHelper().CreateOrUpdateNode(name, words);
            // The count is read back from the store, so it reports what the store now holds.
            DomMessageBox.Show(name + ": " + new MyDictionary { Dic = name }.GetMyDicCount(0));
            RefreshWordList();
        }

        private void DelDic_Click(object sender, RoutedEventArgs e)
        {
            MyDictionaryMode chosen = WordList.SelectedItem as MyDictionaryMode;
            if (chosen != null) new MyXmlHelper().DelItem(chosen.Display);
            RefreshWordList();
        }

        private void Search(HashSet<string> names)
        {
            // YunCheck is read once, when the job is built, so toggling it mid-search leaves this
            // job unchanged.
            WhoisThreadsMain main = new WhoisThreadsMain { IsYun = YunCheck.IsChecked == true };
            // 云查询 sends each batch with one ending, so the names go one ending at a time.
            new DomainThreading { ThreadName = "ThreadMainWhois" }.Start(() =>
            {
                // The key is the text after the last dot: a.com, b.cn and c.com give com {a.com,
                // c.com} and cn {b.cn}, searched one after another in the one thread.
                foreach (IGrouping<string, string> ending in names.GroupBy(n => n.Substring(n.LastIndexOf(".") + 1)))
                    main.ConnWhoisServerSerchThread(new HashSet<string>(ending));
            });
        }

        private void Start_Click(object sender, RoutedEventArgs e)
        {
            if (DomainList.Items.Count == 0)
            {
                DomMessageBox.Show("域名列表为空");
                return;
            }
            // Counters and the current name start from zero for this run, and a stop flag left by
            // Stop_Click is cleared.
            Sys_Func.RegedDomain = Sys_Func.NoRegDomain = Sys_Func.SearchLose = Sys_Func.WhoisModeGetSerinfoProg = 0;
            Sys_Func.NowDomain = string.Empty;
            Sys_Func.StopQueryDomain = false;
            Sys_Func.ThisStartTime = DateTime.Now;
            // The grid is bound to the same collection that GetDataSource fills with one row per
            // listed name, so updated rows show at once.
            DataSource.items = new DataSource().GetDataSource(DomainList.Items);
            ResultGrid.ItemsSource = DataSource.items;
            Search(new HashSet<string>(DomainList.Items.Cast<string>()));
        }

        private void Recheck_Click(object sender, RoutedEventArgs e)
        {
            // Counters are not reset; per the tests, a name that fails again is still counted once
            // in SearchLose.
            HashSet<string> failed = new HashSet<string>(DataSource.items.Where(w => w.RegisStatus == "查询失败").Select(w => w.DomainName));
            if (failed.Count == 0) return;
            Sys_Func.StopQueryDomain = false;
            Search(failed);
        }

        private void Stop_Click(object sender, RoutedEventArgs e)
        {
            Sys_Func.StopQueryDomain = true;
            new ThreadMgr().KillAllRunThread();
        }

        private void ResultGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            WhoisMode row = ResultGrid.SelectedItem as WhoisMode;
            if (row != null) new WhoisDetailed { WhoisModes = row }.ShowDialog();
        }

        private void ExportAll_Click(object sender, RoutedEventArgs e)
        {
            new Export().ExportAll(ResultGrid);
        }

        private void ExportLose_Click(object sender, RoutedEventArgs e)
        {
            new Export().ExportLose(ResultGrid);
        }

        private void ExportReg_Click(object sender, RoutedEventArgs e)
        {
            new Export().ExportRegedited(ResultGrid);
        }

        private void ExportNoReg_Click(object sender, RoutedEventArgs e)
        {
            new Export().ExportNoRegedited(ResultGrid);
        }

        private void ExportSelected_Click(object sender, RoutedEventArgs e)
        {
            new Export().ExportSelected(ResultGrid);
        }

        private void Feedback_Click(object sender, RoutedEventArgs e)
        {
            new Feedback().ShowDialog();
        }

        private void SystemSets_Click(object sender, RoutedEventArgs e)
        {
            new SystemSets().ShowDialog();
        }

        private void CheckUpdate_Click(object sender, RoutedEventArgs e)
        {
            new StartMainWindow { Flg = false }.ShowDialog();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }
    }
}
