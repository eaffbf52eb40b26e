/*
 * Lets the user drag a form by holding the left mouse button on the form or on a chosen control.
 * The constructor hooks that control's mouse events. Mouse-down records the form's location and
 * the screen cursor position, mouse-move shifts the form by how far the cursor has travelled since
 * then, and mouse-up ends the drag.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Qualevel.MyForm
{
    public class FormMove
    {
        private bool isMouseDown;
        private Point FormLocation;
        private Point mouseOffset;
        private Form movedForm;
        private Control conObj;//要监听的控件对象

        private FormMove() { }

        public FormMove(Form movedForm) : this(movedForm, null) { }

        public FormMove(Form movedForm, Control conObj)
        {
            this.movedForm = movedForm;
            // When no control is given, the form itself listens for the mouse.
            this.conObj = conObj == null ? movedForm : conObj;
            this.conObj.MouseDown += ConObj_MouseDown;
            this.conObj.MouseMove += ConObj_MouseMove;
            this.conObj.MouseUp += ConObj_MouseUp;
        }
        //按下
        private void ConObj_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                isMouseDown = true;
                //设置初始化坐标
                FormLocation = movedForm.Location;
                // Screen coordinates are used, so the reference point stays fixed while the form
                // moves under the cursor.
                mouseOffset = Control.MousePosition;
                conObj.Cursor = Cursors.SizeAll;//光标风格
            }
        }
        //松开
        private void ConObj_MouseUp(object sender, MouseEventArgs e)
        {
            conObj.Cursor = Cursors.Default;
            // Releasing any button ends the drag, although only the left button starts one.
            isMouseDown = false;
        }
        //按着移动
        private void ConObj_MouseMove(object sender, MouseEventArgs e)
        {
            if (isMouseDown)
            {
                int x = 0;
                int y = 0;
                Point pt = new Point();
                pt = Control.MousePosition;
                x = mouseOffset.X - pt.X;//计算移动距离
                y = mouseOffset.Y - pt.Y;
                // Example: the form is at (100,100), the press was at (300,200) and the cursor is
                // now at (310,195), so x=-10, y=5 and the form moves to (110,95).
                movedForm.Location = new Point(FormLocation.X - x, FormLocation.Y - y);
            }
        }
    }
}
