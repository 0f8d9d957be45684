/*
 * Title-bar close button whose content is the "×" glyph, set in the constructor.
 */
using System.Windows.Controls;

namespace ValdeNo.BrasaRoUI.Controls
{
    /// <summary>
    /// 标题栏的关闭按钮，显示关闭标记
    /// </summary>
    public class BrasaRoButton : Button
    {
        public BrasaRoButton()
        {
            Content = "×";
        }
    }
}
