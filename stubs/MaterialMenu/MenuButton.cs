// Stand-in for the MaterialMenu library's MenuButton, which no registry serves: a plain menu entry
// that shows its ToolTip text and raises the ordinary MouseUp event (a Button would swallow it).
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace MaterialMenu
{
    public class MenuButton : Label
    {
        public MenuButton()
        {
            Cursor = Cursors.Hand;
            Padding = new Thickness(12, 8, 12, 8);
            SetBinding(ContentProperty, new Binding("ToolTip") { RelativeSource = RelativeSource.Self });
        }
    }
}
