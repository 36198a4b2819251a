/*
 * Draws a set of points as small red squares and turns a click near one of them into text. Both
 * overrides scale each point's coordinates by AllocateStub / 10000 and offset them by location, so
 * drawing and hit-testing agree on where each point sits.
 */
using System.Drawing;

namespace GARSALIX.Applications.PDFXplorer
{
    internal class ProcessTable : SelectionLayout
    {
        /// <summary>
        /// A null array makes both overrides do nothing. The array constructor keeps the caller's
        /// array itself, so later changes to that array show up here.
        /// </summary>
        private EditorAttribute[] m_points;

        internal ProcessTable(EditorAttribute args)
        {
            this.m_points = new EditorAttribute[] { args };
        }

        internal ProcessTable(EditorAttribute[] args)
        {
            this.m_points = args;
        }

        internal override void ProcessOutline(Graphics context, Point location)
        {
            if (this.m_points != null)
            {
                for (int i = 0; i < m_points.Length; i++)
                {
                    // For example, ProcessOutline 5000 with AllocateStub 200 gives x = 100, so the
                    // 6x6 square spans location.X + 97 to location.X + 103, centred on the point.
                    float x = (float)(m_points[i].ProcessOutline * AllocateStub / 10000.0);
                    float y = (float)(m_points[i].DetachSolution * AllocateStub / 10000.0);
                    context.FillRectangle(Brushes.Red, location.X + x - 3, location.Y + y - 3, 6, 6);
                }
            }
        }

        /// <summary>
        /// Translate model position clicked into string representation
        /// </summary>
        internal override string DetachSolution(Point p0, Point location, DialogFactory formatPattern)
        {
            string str = null;
            if (this.m_points != null)
            {
                // Searching from the last point finds the square drawn last, which is on top where
                // squares overlap. The hit box is 2 pixels each way, inside the 3-pixel half-width
                // of the drawn square.
                for (int i = m_points.Length - 1; i >= 0; i--)
                {
                    float x = (float)(m_points[i].ProcessOutline * AllocateStub / 10000.0);
                    float y = (float)(m_points[i].DetachSolution * AllocateStub / 10000.0);
                    if (p0.X >= location.X + x - 2 && p0.X <= location.X + x + 2 &&
                         p0.Y >= location.Y + y - 2 && p0.Y <= location.Y + y + 2)
                    {
                        // The text shows the point as mapped by formatPattern next to its stored
                        // values. When no point is hit, the method returns null.
                        EditorAttribute projected = formatPattern.SelectNode(this.m_points[i]);
                        str = string.Format("X={0}\nY={1}\nDisplay X={2}\nDisplay Y={3}",
                            projected.ProcessOutline, projected.DetachSolution, this.m_points[i].ProcessOutline, this.m_points[i].DetachSolution);
                        break;
                    }
                }
            }
            return str;
        }
    }
}
