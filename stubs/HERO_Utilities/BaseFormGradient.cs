// Replacement for the maker's HERO_Utilities library: a form with a gradient background.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace HERO_Utilities
{
    public class BaseFormGradient : Form
    {
        public BaseFormGradient()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle vRect = ClientRectangle;
            if (vRect.Width <= 0 || vRect.Height <= 0) return;
            using (LinearGradientBrush vBrush = new LinearGradientBrush(vRect, Color.White, Color.LightSteelBlue, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(vBrush, vRect);
            }
        }
    }
}
