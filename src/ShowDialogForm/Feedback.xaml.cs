/*
 * Sends the text typed in FeedbackTxt through MyWorking.SendFeedback and maps the returned string
 * to a message. A reply containing "success" or "limit" shows a notice and closes the window. Any
 * other reply shows a failure notice and keeps the window open.
 */
using System;
using System.Linq;
using ValdeNo.BrasaRoUI.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace ValdeNo.ShowDialogForm
{
    /// <summary>
    /// Feedback.xaml 的交互逻辑
    /// </summary>
    public partial class Feedback : BrasaRoWindow
    {
        public Feedback()
        {
            InitializeComponent();
        }


        #region CLoseClick

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #endregion

        private void FeedbackBut_Click(object sender, RoutedEventArgs e)
        {
            if (!string.IsNullOrEmpty(FeedbackTxt.Text))
            {

                // Text shorter than 10 characters is ignored without any message, just like empty
                // text. The length is counted before trimming, so surrounding spaces count toward
                // it.
                if (FeedbackTxt.Text.Length < 10)
                {
                    return;
                }
                var mywork = new MyWorking();
                var result = mywork.SendFeedback(FeedbackTxt.Text.Trim());
                // "success" is checked first, so a reply containing both words is treated as
                // success.
                if (result.Contains("success"))
                {
                    DomMessageBox.Show("提交成功,谢谢");
                    Close();
                }
                else if (result.Contains("limit"))
                {
                    DomMessageBox.Show("抱歉,提交很多啦,工作人员忙不过来的^_^");
                    Close();
                }
                else
                {
                    DomMessageBox.Show("抱歉，提交失败啦!");
                }

            }
        }
    }
}
