/*
 * Drives the main window. It builds a list of candidate domain names, either by expanding a
 * wildcard rule against the checked suffixes on a worker thread or by importing pasted lines, and
 * then runs whois lookups for that list on another thread. Worker threads never touch controls
 * directly; they post UI work back with Dispatcher.BeginInvoke. Progress flows through static
 * counters on Sys_Func: the lookup side updates them and a 500 ms DispatcherTimer reads them on
 * the UI thread, so they are reset before each run. Results live in DataSource.items, which the
 * result grid displays.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using ValdeNo.BrasaRoUI.Controls;
using ValdeNo.ShowDialogForm;

namespace ValdeNo
{
    /// <summary>
    /// DomainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class DomainWindow : BrasaRoWindow
    {
        /// <summary>
        /// 窗口从哪里打开
        /// </summary>
        public static class OpenFrom
        {
            public static bool RemoteBind;
        }

        /// <summary>
        /// 可选的后缀：GetWhois 能查询的每一个，带点
        /// </summary>
        private static readonly string[] Suffixes =
        {
            ".com", ".net", ".cn", ".中国", ".cc", ".tv", ".hk", ".香港", ".xyz", ".top", ".wang", ".ren",
            ".shop", ".vip", ".cx", ".in", ".mobi", ".biz", ".me", ".club", ".pro", ".name", ".tm", ".商标",
            ".org", ".la", ".site", ".ink", ".online", ".love", ".cm", ".gg", ".host", ".press", ".space",
            ".website", ".pw", ".black", ".blue", ".pink", ".red", ".kim", ".green", ".lgbt", ".lotto",
            ".meet", ".organic", ".shiksha", ".link", ".fans", ".loan", ".bid", ".date", ".win", ".live",
            ".icu", ".tw", ".work"
        };

        /// <summary>
        /// Bound to DomainList. Generation replaces this instance and rebinds it, so imports always
        /// add to whichever collection is current.
        /// </summary>
        private ObservableCollection<string> DomainNames = new ObservableCollection<string>();
        private DispatcherTimer QueryTimer = new DispatcherTimer();
        /// <summary>
        /// Volatile because the query thread sets it in its finally block while the UI-thread timer
        /// reads it.
        /// </summary>
        private volatile bool QueryThreadDone;
        /// <summary>
        /// Stays null until LoadAd posts an ad, and AdLink_Click does nothing while it is null or
        /// empty.
        /// </summary>
        private string AdUrl;

        public DomainWindow()
        {
            InitializeComponent();
            // Copies the suffix list into the static Sys_Func.AllDomainSuffix before any
            // generation or lookup can run.
            Sys_Func.AllDomainSuffix = new List<string>(Suffixes);
            foreach (string suffix in Suffixes)
            {
                // Adds one checkbox per suffix, with only ".com" checked at start; CheckedSuffixes
                // reads the suffix back from Content.
                SuffixPanel.Children.Add(new CheckBox { Content = suffix, Width = 75, Margin = new Thickness(0, 2, 0, 2), IsChecked = suffix == ".com" });
            }
            DomainList.ItemsSource = DomainNames;
            QueryTimer.Interval = TimeSpan.FromMilliseconds(500);
            // Tick runs on the UI thread, so the handler can update controls directly while it
            // polls the shared counters.
            QueryTimer.Tick += QueryTimer_Tick;
        }

        // This project writes no decoder for the strings the code hides, so the text passes through unchanged.
        public static string delus(string s)
        {
            return s;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Fills the wildcard box before anything else; the ad is then fetched on its own
            // thread so a slow service call cannot hold up the window.
            WildcardBinding();
            DLL.DomainThreading DTD = new DLL.DomainThreading();
            DTD.ThreadName = "AdLine";
            DTD.Start(new ThreadStart(LoadAd));
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// 在后台取广告，显示第一条
        /// </summary>
        private void LoadAd()
        {
            // Any failure is swallowed, and the ad text simply stays empty.
            try
            {
                List<Admode> ads = new Ad().DoStartAction();
                if (ads.Count > 0)
                {
                    // LoadAd runs on a worker thread, so AdText and AdUrl are set through the
                    // dispatcher. Only the first ad in the list is used.
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        AdText.Text = ads[0].Text;
                        AdUrl = ads[0].URL;
                    }));
                }
            }
            catch (Exception) { }
        }

        private void AdLink_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (!string.IsNullOrEmpty(AdUrl))
                {
                    // Process.Start hands the address to the system's default handler; a failure
                    // to open it is swallowed.
                    System.Diagnostics.Process.Start(AdUrl);
                }
            }
            catch
            { }
        }

        #region 规则和生成

        /// <summary>
        /// 通配符列表：内置词库和我的字典
        /// </summary>
        private void WildcardBinding()
        {
            // Built-in words use the key as both Display and Value; entries from the user's
            // dictionary are appended after them.
            List<MyDictionaryMode> wildcards = new List<MyDictionaryMode>();
            foreach (string key in new Words().DomainWords().Keys)
            {
                wildcards.Add(new MyDictionaryMode { Display = key, Value = key });
            }
            try
            {
                // If the dictionary cannot be read, a message is shown but the built-in words are
                // still bound.
                wildcards.AddRange(new MyXmlHelper().GetAllNodeName());
            }
            catch (Exception ex)
            {
                DomMessageBox.Show("读取字典出错\r\n" + ex.Message);
            }
            WildcardBox.ItemsSource = wildcards;
            WildcardBox.SelectedIndex = 0;
        }

        private void InsertWildcardBut_Click(object sender, RoutedEventArgs e)
        {
            if (WildcardBox.SelectedValue == null)
            {
                return;
            }
            // Inserts at the caret and moves the caret past the insert. For example, with text
            // "ab", caret 1 and value "X", the text becomes "aXb" and the caret 2.
            string value = WildcardBox.SelectedValue.ToString();
            int index = RulText.CaretIndex;
            RulText.Text = RulText.Text.Insert(index, value);
            RulText.CaretIndex = index + value.Length;
            RulText.Focus();
        }

        private void DictionaryBut_Click(object sender, RoutedEventArgs e)
        {
            new DictionaryEdit { Owner = this }.ShowDialog();
            // ShowDialog blocks until the editor closes, so the rebind picks up any dictionary
            // changes.
            WildcardBinding();
        }

        private string[] CheckedSuffixes()
        {
            // IsChecked is a bool?, so comparing with true leaves out both unchecked and
            // indeterminate boxes.
            return SuffixPanel.Children.OfType<CheckBox>().Where(c => c.IsChecked == true).Select(c => c.Content.ToString()).ToArray();
        }

        private void GenerateBut_Click(object sender, RoutedEventArgs e)
        {
            string rul = RulText.Text.Trim();
            string[] doms = CheckedSuffixes();
            // Both checks happen before the button is disabled, so an early return leaves it
            // usable.
            if (string.IsNullOrEmpty(rul))
            {
                DomMessageBox.Show("请输入规则");
                return;
            }
            if (doms.Length == 0)
            {
                DomMessageBox.Show("请至少选择一个后缀");
                return;
            }
            // Stays disabled until CreateDomainThread's UI callback re-enables it, which prevents
            // overlapping generation runs.
            GenerateBut.IsEnabled = false;
            DLL.DomainThreading DTD = new DLL.DomainThreading();
            DTD.ThreadName = "CreateDomain_" + DateTime.Now.ToString("yyyyMMddHHmmssfffff");
            // ParameterizedThreadStart takes a single object, so the rule and the suffixes travel
            // together in a ThreadPara.
            DTD.Start(new ParameterizedThreadStart(CreateDomainThread), new ThreadPara { DomRul = rul, Doms = doms });
        }

        /// <summary>
        /// 生成线程：只算结果，列表和消息交给界面线程
        /// </summary>
        private void CreateDomainThread(object para)
        {
            ThreadPara tp = (ThreadPara)para;
            List<string> names = null;
            string msg = null;
            try
            {
                CreateDomain cd = new CreateDomain();
                cd.Rul = tp.DomRul;
                cd.Domains = tp.Doms;
                // A null result means the rule was rejected.
                names = cd.CheckRul();
                if (names == null)
                {
                    msg = "规则有误";
                }
                else if (names.Count > Sys_Func.CreateOrSearchDomainMaxNumber)
                {
                    // For example, with a maximum of 1000 and 1500 generated names, only the
                    // message is shown and the list is left as it was.
                    msg = string.Format("生成{0}个域名，超过最大数量{1}", names.Count, Sys_Func.CreateOrSearchDomainMaxNumber);
                    names = null;
                }
            }
            catch (KeyNotFoundException)
            {
                // A KeyNotFoundException raised during generation is reported as an unknown
                // wildcard; names is still null here, so the list is untouched.
                msg = "规则中有不存在的通配符";
            }
            catch (Exception ex)
            {
                names = null;
                msg = "生成出错\r\n" + ex.Message;
            }
            // Every path through the try reaches this single UI callback, so the button is always
            // re-enabled and either the new list or the message is applied.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                GenerateBut.IsEnabled = true;
                if (names != null)
                {
                    // Replaces the whole list, so names imported earlier are discarded.
                    DomainNames = new ObservableCollection<string>(names);
                    DomainList.ItemsSource = DomainNames;
                    ListCountText.Text = "域名列表：" + DomainNames.Count;
                }
                if (msg != null)
                {
                    DomMessageBox.Show(msg);
                }
            }));
        }

        private void ImportBut_Click(object sender, RoutedEventArgs e)
        {
            ImportCreateDomain icd = new ImportCreateDomain();
            int added = 0;
            int refused = 0;
            // Splitting on both CR and LF with RemoveEmptyEntries keeps CRLF line ends from
            // producing blank entries.
            foreach (string line in ImportText.Text.Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string name = line.Trim().ToLower();
                // A line made only of spaces trims to empty and is skipped without being counted
                // as refused.
                if (name.Length == 0)
                {
                    continue;
                }
                // A name must pass both the domain-format check and the suffix check; no duplicate
                // check is made, so a name already in the list is added again.
                if (icd.IsDomain(name) && Sys_Func.InDomainSuffix(name))
                {
                    DomainNames.Add(name);
                    added++;
                }
                else
                {
                    refused++;
                }
            }
            ListCountText.Text = "域名列表：" + DomainNames.Count;
            DomMessageBox.Show(string.Format("导入{0}个，{1}个不是可查询的域名", added, refused));
        }

        #endregion

        #region 查询

        private void QueryBut_Click(object sender, RoutedEventArgs e)
        {
            if (DomainList.Items.Count == 0)
            {
                DomMessageBox.Show("没有可查询的域名，请先生成或导入");
                return;
            }
            // Rebuilds the static DataSource.items from the current list and binds the grid to it;
            // lookup threads then write into these rows, and WhoisMode notifications refresh the
            // grid.
            DataSource.items = new DataSource().GetDataSource(DomainList.Items);
            ResultGrid.ItemsSource = DataSource.items;
            // The HashSet collapses repeated names, so each one is queried once.
            HashSet<string> names = new HashSet<string>(DataSource.items.Select(w => w.DomainName));
            // These shared counters must be reset before the thread starts, because the timer
            // reads them as soon as it runs.
            Sys_Func.StopQueryDomain = false;
            Sys_Func.WhoisModeGetSerinfoProg = 0;
            Sys_Func.RegedDomain = 0;
            Sys_Func.NoRegDomain = 0;
            Sys_Func.SearchLose = 0;
            WhoisThreadsMain wtm = new WhoisThreadsMain { IsYun = YunCheck.IsChecked == true };
            // Cleared before the thread starts so the timer cannot see the previous run's true
            // value.
            QueryThreadDone = false;
            QueryBut.IsEnabled = false;
            DLL.DomainThreading DTD = new DLL.DomainThreading();
            DTD.ThreadName = "ThreadMainWhois_" + DateTime.Now.ToString("yyyyMMddHHmmssfffff");
            DTD.Start(new ThreadStart(() =>
            {
                try
                {
                    // Exceptions are swallowed, and the finally block still marks the thread done
                    // so the timer's stop condition can become true.
                    wtm.ConnWhoisServerSearchThread(names);
                }
                catch (Exception) { }
                finally { QueryThreadDone = true; }
            }));
            QueryTimer.Start();
        }

        private void StopBut_Click(object sender, RoutedEventArgs e)
        {
            // Only raises the flag; the query button comes back once the timer sees the flag, the
            // finished main thread and no running lookup threads.
            Sys_Func.StopQueryDomain = true;
        }

        private void QueryTimer_Tick(object sender, EventArgs e)
        {
            int total = DataSource.items.Count;
            ProgressText.Text = string.Format("完成 {0}/{1}  已注册 {2}  未注册 {3}  查询失败 {4}  {5}", Sys_Func.WhoisModeGetSerinfoProg, total, Sys_Func.RegedDomain, Sys_Func.NoRegDomain, Sys_Func.SearchLose, Sys_Func.NowDomain);
            // All three conditions must hold: a stop was requested, the main lookup thread has
            // finished and no lookup threads are still counted as running.
            bool stopped = Sys_Func.StopQueryDomain && QueryThreadDone && Sys_Func.NowSearchWhoisThreads == 0;
            // For example, with 40 of 40 names done, the timer stops whether or not a stop was
            // requested.
            if (Sys_Func.WhoisModeGetSerinfoProg >= total || stopped)
            {
                QueryTimer.Stop();
                QueryBut.IsEnabled = true;
            }
        }

        private void ResultGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // The as-cast gives null when no row is selected, and then no detail window opens.
            WhoisMode row = ResultGrid.SelectedItem as WhoisMode;
            if (row != null)
            {
                new WhoisDetailed { WhoisModes = row, Owner = this }.ShowDialog();
            }
        }

        #endregion

        #region 导出和对话框

        private void ExportDomainBut_Click(object sender, RoutedEventArgs e)
        {
            // Each export helper is handed the control itself rather than a copy of its data.
            new Export().ExportDomain(DomainList);
        }

        private void ExportAllBut_Click(object sender, RoutedEventArgs e)
        {
            new Export().ExportAll(ResultGrid);
        }

        private void ExportLoseBut_Click(object sender, RoutedEventArgs e)
        {
            new Export().ExportLose(ResultGrid);
        }

        private void ExportRegeditedBut_Click(object sender, RoutedEventArgs e)
        {
            new Export().ExportRegedited(ResultGrid);
        }

        private void ExportNoRegeditedBut_Click(object sender, RoutedEventArgs e)
        {
            new Export().ExportNoRegedited(ResultGrid);
        }

        private void ExportSelectedBut_Click(object sender, RoutedEventArgs e)
        {
            new Export().ExportSelected(ResultGrid);
        }

        private void FeedbackBut_Click(object sender, RoutedEventArgs e)
        {
            new Feedback { Owner = this }.ShowDialog();
        }

        private void SystemSetsBut_Click(object sender, RoutedEventArgs e)
        {
            new SystemSets { Owner = this }.ShowDialog();
        }

        private void UpdateBut_Click(object sender, RoutedEventArgs e)
        {
            new StartMainWindow { OpenDomainWindow = false, Owner = this }.ShowDialog();
        }

        #endregion
    }
}
