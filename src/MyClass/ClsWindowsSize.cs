/*
 * Replaces a control's font with one of the same family and style at the given point size.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CalriTix.MyClass
{
    public static class ClsWindowsSize
    {
        //コントロールのフォントサイズを設定する
        public static void FontSizeChange2(Control control, float size)
        {
            control.Font = new Font(control.Font.FontFamily, size, control.Font.Style);
        }
    }
}
