/*
 * Derives from ComboBox without adding behavior, and reuses the ComboBox toolbox bitmap.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ZalneVio.Controls
{
    [ToolboxBitmap(typeof(ComboBox))]
    public class ComboBoxPos:ComboBox
    {
        public ComboBoxPos()
        {
            
        }
    }
}
