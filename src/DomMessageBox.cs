/*
 * Shows a WestMessageBox modally with the given message and returns the dialog result. The second
 * overload also sets ShowNo from its argument.
 */
using ValdeNo.ShowDialogForm;

namespace ValdeNo
{
    public class DomMessageBox
    {
        public static bool Show(string Msg)
        {
            WestMessageBox dom = new WestMessageBox();
            dom.Message = Msg;
            return dom.ShowDialog().Value;
        }

        public static bool Show(string Msg, bool showno)
        {
            WestMessageBox dom = new WestMessageBox();
            dom.Message = Msg;
            dom.ShowNo = showno;
            return dom.ShowDialog().Value;
        }
    }
}
