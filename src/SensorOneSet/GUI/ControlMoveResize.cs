/*
 * Attaches mouse handlers to one control so that a left-button press either drags it or resizes
 * it, depending on where the press lands, and each later mouse move applies the pointer's travel
 * since the last event. The three handlers share lastMouse and the two mode flags: MouseDown sets
 * them, MouseMove reads and advances them, and MouseUp clears both modes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Com.DrasaRen.SensorOneSet.GUI
{
    /// <summary>
    /// Lets the user drag a control with the left mouse button inside its container, and resize it
    /// by dragging its lower right corner.
    /// </summary>
    public class ControlMoveResize
    {
        /// <summary>
        /// Side in pixels of the square corner zone that starts a resize; twice this value (16
        /// pixels) is also the smallest width and height a resize allows.
        /// </summary>
        private const int GRIP = 8;
        private readonly Control target;
        private readonly Control container;
        private Point lastMouse;
        private bool moving;
        private bool resizing;

        public ControlMoveResize(Control target, Control container)
        {
            this.target = target;
            this.container = container;
            target.MouseDown += (s, e) =>
            {
                if (e.Button != MouseButtons.Left) return;
                // Screen coordinates are used because e.X and e.Y are relative to the target, and
                // the target itself moves during a drag.
                lastMouse = Control.MousePosition;
                // For a 100x50 control, a press at (95, 45) lies in the zone (x from 92, y from
                // 42), so it resizes; a press anywhere else moves.
                resizing = e.X >= target.Width - GRIP && e.Y >= target.Height - GRIP;
                moving = !resizing;
            };
            target.MouseMove += (s, e) =>
            {
                Point mouse = Control.MousePosition;
                int dx = mouse.X - lastMouse.X, dy = mouse.Y - lastMouse.Y;
                lastMouse = mouse;
                if (moving)
                {
                    // Clamped so the control stays inside the container's client area; if the
                    // control is wider than that area, Min yields a negative bound and Max then
                    // pins the control at 0.
                    int x = System.Math.Max(0, System.Math.Min(container.ClientSize.Width - target.Width, target.Left + dx));
                    int y = System.Math.Max(0, System.Math.Min(container.ClientSize.Height - target.Height, target.Top + dy));
                    target.Location = new Point(x, y);
                }
                else if (resizing)
                {
                    // Only the lower right corner follows the pointer, because Location is not
                    // changed; there is no upper limit.
                    target.Size = new Size(System.Math.Max(GRIP * 2, target.Width + dx), System.Math.Max(GRIP * 2, target.Height + dy));
                }
            };
            target.MouseUp += (s, e) => { moving = false; resizing = false; };
        }
    }
}
