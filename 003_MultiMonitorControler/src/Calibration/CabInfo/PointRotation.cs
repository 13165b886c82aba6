using System.Drawing;

namespace Calibration.CabInfo
{
    /// <summary>
    /// The measured point of one mark as an offset from its ideal point, which can be turned
    /// onto another mark of the form.
    /// </summary>
    class PointRotation
    {
        private int No;
        private SizeF Offset;
        private SizeF Form;

        public PointRotation(int _no, PointF _ideal, PointF _measured, SizeF _form)
        {
            No = _no;
            Offset = new SizeF(_measured.X - _ideal.X, _measured.Y - _ideal.Y);
            Form = _form;
        }

        /// <summary>
        /// The offset added to the ideal point of mark _no, turned by the quarter turns from this
        /// mark to that one (marks: 0 left-top, 1 right-top, 3 right-bottom, 2 left-bottom) and
        /// scaled for the form's sides.
        /// </summary>
        public PointF Rotation(int _no, PointF _ideal)
        {
            int[] order = { 0, 1, 3, 2 };
            int turns = (System.Array.IndexOf(order, _no) - System.Array.IndexOf(order, No) + 4) % 4;
            float x = Offset.Width;
            float y = Offset.Height;
            for (int i = 0; i < turns; i++)
            {
                float t = x;
                x = -y * Form.Width / Form.Height;
                y = t * Form.Height / Form.Width;
            }
            return new PointF(_ideal.X + x, _ideal.Y + y);
        }
    }
}
