using System.Windows.Forms;
using System.Drawing;
using System;

namespace ZalneVio.Controls {


    /// <summary>
    /// The toolbox reuses the standard FlowLayoutPanel icon.
    /// </summary>
    [ToolboxBitmap(typeof(FlowLayoutPanel))]
    public class FlowLayoutPanelPos : FlowLayoutPanel {
        
          

        public FlowLayoutPanelPos() {
             
        }

        /// <summary>
        /// El redimension en el Flowlayout es demasiado lento, en particular
        /// cuando cambia la barra de despleazamiento
        /// esto corrige ese efecto.
        /// http://stackoverflow.com/questions/706197/winforms-flowlayoutpanel-resize-flicker
        /// </summary>
        protected override void OnResize(EventArgs eventargs) {
            // Enabling double buffering on each resize, before the base layout pass, makes that
            // redraw paint off-screen, so showing or hiding the scroll bar does not flicker.
            this.DoubleBuffered = true;
            base.OnResize(eventargs);
        }

    }

}
