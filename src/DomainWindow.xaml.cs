using ValdeNo.BrasaRoUI.Controls;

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

        public DomainWindow()
        {
            InitializeComponent();
        }

        // This project writes no decoder for the strings the code hides, so the text passes through unchanged.
        public static string delus(string s)
        {
            return s;
        }
    }
}
