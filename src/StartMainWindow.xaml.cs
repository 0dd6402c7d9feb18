/*
 * Startup window that checks for a newer version on load and either offers the update or, when
 * already current, opens DomainWindow. The update flag set in Window_Loaded drives the button
 * handlers: with an update pending, each runs the installer from the application directory,
 * downloading it through Net first if it is missing. Flg decides whether DomainWindow is opened.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using ValdeNo.BrasaRoUI.Controls;

namespace ValdeNo
{
    /// <summary>
    /// Interaction logic for StartMainWindow.xaml
    /// </summary>
    public partial class StartMainWindow : BrasaRoWindow
    {
        /// <summary>
        /// When false, an up-to-date check leaves this window open showing the result, and the No
        /// button does not open DomainWindow.
        /// </summary>
        public bool Flg 
        {
            get { return _flg; }
            set { _flg = value; }
        }
        private bool _flg = true;
        /// <summary>
        /// Set only when the server reports a version different from the current one; every button
        /// handler reads it.
        /// </summary>
        private bool update = false;
        public StartMainWindow()
        {
            InitializeComponent();
        }

        private void Window_Initialized(object sender, EventArgs e)
        {
  
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            string verrent =Sys_Func.GetCurrentApplicationVersion();
            Update u = new Update();
            string newver = u.CheckUpdate(verrent, Sys_Func.GetMode());
            // A null or empty reply counts as a failed check and leaves update false.
            if (string.IsNullOrEmpty(newver)) {
                this.MessagText.Text = "更新失败";
            }
            else if (verrent != newver)
            {
                this.MessagText.Text = "最新版本: " + newver + "\r\n 更新";
                this.update = true;
            }
            else
            {
                if (this.Flg)
                {
                    DomainWindow m = new DomainWindow();
                    m.Show();
                    this.Close();
                }
                // Only seen when Flg is false; otherwise the window has already been closed.
                this.MessagText.Text = "已是最新版本";

            }

        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            if (update)
            {
                string aupath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Net.UpdateFileName);
                // An installer already on disk is reused as is; only a missing file triggers a
                // download.
                if (!System.IO.File.Exists(aupath))
                {
                    Net net = new Net();
                    if (net.DownloadFile(Net.UpdateUrl, aupath, 5))
                    {
                        System.Diagnostics.Process.Start(aupath);
                    }
                    else
                    {
                        DomMessageBox.Show("更新失败，请检测网络！");
                    }
                }
                else
                {
                    System.Diagnostics.Process.Start(aupath);
                }
            }
            // The close button closes whether the installer started or the download failed.
            this.Close();
        }

        private void MessBoxOk_Click(object sender, RoutedEventArgs e)
        {
            // Without a pending update, OK does nothing and the window stays open.
            if (update)
            {
                string aupath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Net.UpdateFileName);
                if (!System.IO.File.Exists(aupath))
                {
                    Net net = new Net();
                    if (net.DownloadFile(Net.UpdateUrl, aupath, 5))
                    {
                        System.Diagnostics.Process.Start(aupath);
                    }
                    else
                    {
                        DomMessageBox.Show("更新失败，请检测网络！");
                    }
                }
                else
                {
                    System.Diagnostics.Process.Start(aupath);
                }
                this.Close();
            }
        }

        private void MessBoxNO_Click(object sender, RoutedEventArgs e)
        {
            if (update) {
                string aupath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Net.UpdateFileName);
                if (!System.IO.File.Exists(aupath))
                {
                    Net net = new Net();
                    if (net.DownloadFile(Net.UpdateUrl, aupath, 5))
                    {
                        System.Diagnostics.Process.Start(aupath);
                    }
                    else
                    {
                        DomMessageBox.Show("更新失败，请检测网络！");
                    }
                }
                else
                {
                    System.Diagnostics.Process.Start(aupath);
                }
            }
            // Unlike OK and close, No also opens DomainWindow when Flg is true, after any
            // installer has been started.
            if (this.Flg)
            {
                DomainWindow m = new DomainWindow();
                m.Show();
            }
            this.Close();
        }

  
    }
}
