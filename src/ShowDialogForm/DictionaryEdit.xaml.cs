/*
 * Edits named word lists kept through MyXmlHelper. On load, the list box is filled with node
 * names. Selecting one loads its words into MainText, one per line. Saving validates the name and
 * every line with Sys_Func.InputTextValidate, then writes them back under the name with the
 * "我的字典-" prefix. Each handler builds its own MyXmlHelper, and the list box is rebound after each
 * successful save and after each delete.
 */
using System;
using ValdeNo.BrasaRoUI.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ValdeNo.ShowDialogForm
{
    /// <summary>
    /// DictionaryEdit.xaml 的交互逻辑
    /// </summary>
    public partial class DictionaryEdit : BrasaRoWindow
    {
        public DictionaryEdit()
        {
            InitializeComponent();
        }

        #region RButtonClick

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {

            // When the static RemoteBind flag is true the handler closes and returns here, before
            // reaching the later Close.
            if (ValdeNo.DomainWindow.OpenFrom.RemoteBind == true)
            {
                //从远程域名打开的暂不接听
                Close();
                return;
            }



            Close();
        }

        #endregion


        private void DicListBoxBinding()
        {

            var xh = new MyXmlHelper();
            var dicName = xh.GetAllNodeName(true);
            // Replacing ItemsSource rebinds the list. Load, a successful save and a delete all
            // come through here.
            MydicListbox.ItemsSource = dicName;

        }

        private void DictionaryEdit_Loaded(object sender, RoutedEventArgs e)
        {
            DicListBoxBinding();
        }

        private void MydicListbox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedValue is null when nothing is selected, so there is no name to load.
            if (MydicListbox.SelectedValue == null)
            {
                return;
            }
            MainText.Text = "";
            var xh = new MyXmlHelper();
            var words = xh.GetAllItem(MydicListbox.SelectedValue.ToString());
            // Strips the prefix for display, and save adds it back. For example, node "我的字典-abc"
            // shows as "abc" and is saved again as "我的字典-abc".
            DicEditNameText.Text = MydicListbox.SelectedValue.ToString().Replace("我的字典-", "");
            foreach (var v in words)
            {
                // Each word is followed by CRLF, so the save path's split on Environment.NewLine
                // gets the same lines back.
                MainText.Text = MainText.Text + v + "\r\n";
            }
        }

        private void DicEditSaveBut_Click(object sender, RoutedEventArgs e)
        {
            if (!Sys_Func.InputTextValidate(DicEditNameText.Text.Trim()))
            {
                DomMessageBox.Show("输入有误!");
                return;
            }


            if (string.IsNullOrEmpty(MainText.Text))
            {
                DomMessageBox.Show("没有输入内容");
                return;
            }

            // RemoveEmptyEntries drops blank lines. For example, "a\r\n\r\nb\r\n" yields
            // ["a","b"].
            var chars = MainText.Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);

            foreach (var str in chars)
            {
                // The first invalid line aborts the whole save, so nothing is written if any line
                // fails.
                if (!Sys_Func.InputTextValidate(str))
                {
                    DomMessageBox.Show(str + "输入有误！");
                    return;
                }

            }

            try
            {
                var xm = new MyXmlHelper();
                // The name is trimmed and prefixed. A false return and a thrown exception are
                // reported as separate messages.
                if (xm.CreateOrUpdateNode("我的字典-" + DicEditNameText.Text.Trim(), chars))
                {
                    DomMessageBox.Show("保存成功");
                    DicEditNameText.Text = "";
                    MainText.Text = "";
                    // Clears the editor and rebinds so a newly created name appears in the list.
                    DicListBoxBinding();
                }
                else
                {
                    DomMessageBox.Show("保存有异常");
                }
            }
            catch (Exception ex)
            {
                DomMessageBox.Show("保存有异常 \r\n" + ex.Message);
            }


        }

        private void AddNewDic_Click(object sender, RoutedEventArgs e)
        {
            DicEditNameText.Text = "";
            MainText.Text = "";
        }

        private void DelSelectedDic_Click(object sender, RoutedEventArgs e)
        {
            try
            {
            // With no selection, SelectedValue is null and ToString throws, which the catch
            // reports as the generic error.
            var del = MydicListbox.SelectedValue.ToString();
            // The selection and editor are cleared before deleting, so the removed list no longer
            // shows.
            MydicListbox.SelectedValue = "";
            DicEditNameText.Text = "";
            MainText.Text = "";
            var xm = new MyXmlHelper();
            if (!xm.DelItem(del))
            {
                DomMessageBox.Show("删除失败");
            }
            // Rebinding runs whether or not DelItem succeeded.
            DicListBoxBinding();
            }
            catch
            {
                DomMessageBox.Show("操作有错误!");
            }

        }
    }
}
