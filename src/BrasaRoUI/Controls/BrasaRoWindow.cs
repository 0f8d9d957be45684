/*
 * Window subclass that looks up its default style by its own type and can be dragged around by
 * holding the left mouse button on it.
 */
using System.Windows;
using System.Windows.Controls;

namespace ValdeNo.BrasaRoUI.Controls
{
    public  class BrasaRoWindow : Window
    {
        public BrasaRoWindow()
            : base()
        {
            // Makes theme lookup use a style keyed to BrasaRoWindow rather than the base Window
            // style.
            this.DefaultStyleKey = typeof(BrasaRoWindow);

            this.MouseLeftButtonDown+=new System.Windows.Input.MouseButtonEventHandler(BrasaRoWindow_MouseLeftButtonDown);
        }

        void BrasaRoWindow_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.DragMove();
        }
    }
}
