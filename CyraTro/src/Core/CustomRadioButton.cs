/*
 * Radio button that lets the base class paint and then draws a 7-pixel filled dot over it, in
 * OnColor when checked and in OffColor when not. Setting either color repaints.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CyraTro.Core
{
    /// <summary>
    /// Radio button whose dot is painted in OnColor when checked and in OffColor when not;
    /// Color.Empty keeps the normal look.
    /// </summary>
    public class CustomRadioButton : RadioButton
    {
        private Color m_onColor = Color.Empty;
        private Color m_offColor = Color.Empty;

        public Color OnColor
        {
            get
            {
                return m_onColor;
            }
            set
            {
                m_onColor = value;
                // Repaints so the new color shows without waiting for another paint.
                Invalidate();
            }
        }

        public Color OffColor
        {
            get
            {
                return m_offColor;
            }
            set
            {
                m_offColor = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Color dot = Checked ? m_onColor : m_offColor;
            // Color.Empty skips the dot, so only the base drawing stays.
            if (dot != Color.Empty)
            {
                int size = 7;
                using (SolidBrush brush = new SolidBrush(dot))
                {
                    // The dot is at x 3 and centred in height with integer division, e.g. Height
                    // 17 gives y (17-7)/2 = 5.
                    e.Graphics.FillEllipse(brush, 3, (Height - size) / 2, size, size);
                }
            }
        }
    }
}
