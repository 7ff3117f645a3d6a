/*
 * A RadioButton subclass with no added behaviour, shown in the toolbox with RadioButton's icon.
 */
using System.Windows.Forms;

namespace ZalneVio.Controls
{
    [System.Drawing.ToolboxBitmap(typeof(RadioButton))]
    public class RadioButtonPos : RadioButton
    {
        public RadioButtonPos()
        { }
    }
}
