/*
 * Provides a black frame control that the user moves by dragging its middle and resizes by
 * dragging its edges and corners, within fixed limits. When no left button is held, OnMouseMove
 * asks dirPointer which zone the pointer is in, stores it in dir and sets a matching cursor. When
 * the left button is held, OnMouseMove applies the pointer's motion to the stored zone, so a drag
 * keeps the zone it started in. The drag math reads two reference points that OnMouseDown records.
 * Each move ends with Refresh, and OnPaint redraws the dashed border and handles at the new size.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DALTEDOR
{
    public class MoveTransControl:UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Limits for every drag: Left and Top may not go below LeftMin and TopMin, the right edge
        /// may not pass LeftMin + WidthMax, and the bottom may not pass TopMin + HeightMax.
        /// WidthMin and HeightMin are floors for the size.
        /// </summary>
        private SizeAndPos size_pos;
        /// <summary>
        /// Width of the hit band along each edge in dirPointer, and also the inner size of each
        /// painted handle.
        /// </summary>
        private const int DELTA = 5;
        enum ResizeZone {NONE,RIGHT,LEFT,BOTTOM,TOP,LEFT_TOP,RIGHT_TOP,LEFT_BOTTOM,RIGHT_BOTTOM,MIDDLE};
        /// <summary>
        /// Pointer position, in control coordinates, that right and bottom edge drags compare
        /// against. It is moved to the current pointer after each such step, so each step adds only
        /// the motion since the last event.
        /// </summary>
        private Point clickedPoint;
        /// <summary>
        /// Pointer position at mouse down, not updated during the drag. Drags that change Left or
        /// Top carry the control along with the pointer, so the pointer's position inside the
        /// control stays near this point, and e minus oldPoint is just the new motion.
        /// </summary>
        private Point oldPoint;
        /// <summary>
        /// Zone found while hovering. It is reassigned only when the left button is not held, so it
        /// stays fixed for the whole drag.
        /// </summary>
        private ResizeZone dir;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Sets the black background that DrawChessForeground relies on, and the SizeAll cursor
        /// shown until the first hover check replaces it.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MoveTransControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.Name = "MoveTransControl";
            this.Size = new System.Drawing.Size(150, 138);
            this.ResumeLayout(false);

        }

        public MoveTransControl()
        {
            InitializeComponent();
            // With these values the allowed area runs from -3 to 247 across and from -3 to 187
            // down. After any drag, the size is at least 40 by 40.
            this.size_pos = new SizeAndPos();
            size_pos.LeftMin = -3;
            size_pos.TopMin = -3;
            size_pos.WidthMin = 40;
            size_pos.WidthMax = 250;
            size_pos.HeightMin = 40;
            size_pos.HeightMax = 190;
        }
        /// <summary>
        /// Fills the whole allowed area: at Left -3 with Width 250, the right edge lands at 247,
        /// which is LeftMin + WidthMax. Likewise, the bottom lands at 187.
        /// </summary>
        public void ResetPosAndSize()
        {
            this.Left = size_pos.LeftMin;
            this.Top = size_pos.TopMin;
            this.Width = 250;
            this.Height = 190;
        }
        /// <summary>
        /// SizeAndPos is a struct, so callers get a copy, and changing it does not change the
        /// limits this control uses.
        /// </summary>
        public SizeAndPos GetSizeAndPos
        {
            get { return size_pos; }
        }
        public struct SizeAndPos
        {
            public int WidthMin;
            public int HeightMin;
            public int LeftMin;
            public int TopMin;
            public int WidthMax;
            public int HeightMax;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Both reference points start at the press position; the field comments explain how
            // each is used afterwards.
            this.oldPoint.X = e.X;
            this.oldPoint.Y = e.Y;
            this.clickedPoint.X = e.X;
            this.clickedPoint.Y = e.Y;
            base.OnMouseDown(e);
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            // No zone is left selected once the pointer leaves the control.
            dir = ResizeZone.NONE;
            this.Cursor = Cursors.Arrow;
            base.OnMouseLeave(e);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // A left-button drag acts on the zone stored during hover. Whatever the zone, width
            // and height are then raised to their minimums, which also catches right or bottom
            // drags that only check the upper limit.
            if (e.Button == MouseButtons.Left)
            {
                switch (dir)
                {
                    case ResizeZone.MIDDLE:
                        // A move keeps the size, so only the edges are held inside the limits the
                        // edge drags use.
                        if (Top + (e.Y - oldPoint.Y) >= size_pos.TopMin && Bottom + (e.Y - oldPoint.Y) <= size_pos.HeightMax + size_pos.TopMin)
                            Top = Top + (e.Y - oldPoint.Y);
                        if (Left + (e.X - oldPoint.X) >= size_pos.LeftMin && Right + (e.X - oldPoint.X) <= size_pos.WidthMax + size_pos.LeftMin)
                            Left = Left + e.X - oldPoint.X;
                        break;
                    case ResizeZone.BOTTOM:
                        // Example: with Top 10, Height 138, clickedPoint.Y 136 and e.Y 146, the
                        // check gives 10 + 138 + 10 = 158, which is within 187, so Height becomes
                        // 148 and clickedPoint.Y becomes 146.
                        if (Top + Height + e.Y - clickedPoint.Y <= size_pos.HeightMax + size_pos.TopMin)
                            Height = Height + e.Y - clickedPoint.Y;
                        clickedPoint.X = e.X;
                        clickedPoint.Y = e.Y;
                        break;
                    case ResizeZone.RIGHT_BOTTOM:
                        if (Left + Width + e.X - clickedPoint.X <= size_pos.WidthMax + size_pos.LeftMin)
                            Width = Width + e.X - clickedPoint.X;
                        if (Top + Height + e.Y - clickedPoint.Y <= size_pos.HeightMax + size_pos.TopMin)
                            Height = Height + e.Y - clickedPoint.Y;
                        clickedPoint.X = e.X;
                        clickedPoint.Y = e.Y;
                        break;
                    case ResizeZone.RIGHT:
                        if (Left + Width + e.X - clickedPoint.X <= size_pos.WidthMax + size_pos.LeftMin)
                            Width = Width + e.X - clickedPoint.X;
                        clickedPoint.X = e.X;
                        clickedPoint.Y = e.Y;
                        break;
                    case ResizeZone.TOP:
                        // Moving the top edge changes Top and Height by opposite amounts, so the
                        // bottom stays put. Both checks must pass or neither value changes.
                        // Example: Top 20, Height 100, oldPoint.Y 2 and e.Y 7 give Top 25 and
                        // Height 95.
                        if (Top + (e.Y - oldPoint.Y) >= size_pos.TopMin && Height - (e.Y - oldPoint.Y) >= size_pos.HeightMin)
                        {
                            Top = Top + (e.Y - oldPoint.Y);
                            Height = Height - (e.Y - oldPoint.Y);
                        }
                        break;
                    case ResizeZone.LEFT:
                        if (Left + (e.X - oldPoint.X) >= size_pos.LeftMin && Width - (e.X - oldPoint.X) >= size_pos.WidthMin)
                        {
                            Left = Left + e.X - oldPoint.X;
                            Width = Width - (e.X - oldPoint.X);
                        }
                        break;
                    case ResizeZone.LEFT_BOTTOM:
                        // Corner drags mix the two schemes: the edge that moves the origin uses
                        // oldPoint, and the far edge uses clickedPoint, which is then updated.
                        if (Left + (e.X - oldPoint.X) >= size_pos.LeftMin && Width - (e.X - oldPoint.X) >= size_pos.WidthMin)
                        {
                            Left = Left + e.X - oldPoint.X;
                            Width = Width - (e.X - oldPoint.X);
                        }

                        if (Top + Height + e.Y - clickedPoint.Y <= size_pos.HeightMax + size_pos.TopMin)
                            Height = Height + e.Y - clickedPoint.Y;
                        clickedPoint.X = e.X;
                        clickedPoint.Y = e.Y;
                        break;
                    case ResizeZone.RIGHT_TOP:
                        if (Top + (e.Y - oldPoint.Y) >= size_pos.TopMin && Height - (e.Y - oldPoint.Y) >= size_pos.HeightMin)
                        {
                            Top = Top + (e.Y - oldPoint.Y);
                            Height = Height - (e.Y - oldPoint.Y);
                        }
                        if (Left + Width + e.X - clickedPoint.X <= size_pos.WidthMax + size_pos.LeftMin)
                            Width = Width + e.X - clickedPoint.X;
                        clickedPoint.X = e.X;
                        clickedPoint.Y = e.Y;
                        break;
                    case ResizeZone.LEFT_TOP:
                        if (Left + (e.X - oldPoint.X) >= size_pos.LeftMin && Width - (e.X - oldPoint.X) >= size_pos.WidthMin)
                        {
                            Left = Left + e.X - oldPoint.X;
                            Width = Width - (e.X - oldPoint.X);
                        }
                        if (Top + (e.Y - oldPoint.Y) >= size_pos.TopMin && Height - (e.Y - oldPoint.Y) >= size_pos.HeightMin)
                        {
                            Top = Top + (e.Y - oldPoint.Y);
                            Height = Height - (e.Y - oldPoint.Y);
                        }
                        break;
                }
                //---to min width height---
                if (Width < size_pos.WidthMin) Width = size_pos.WidthMin;
                if (Height < size_pos.HeightMin) Height = size_pos.HeightMin;
            }
            else
            {
                // Without a held button, the pointer is only classified so the cursor shows which
                // drag a press would start.
                dir = dirPointer(Size, e);
                switch (dir)
                {
                    case ResizeZone.NONE:
                        this.Cursor = System.Windows.Forms.Cursors.Arrow;
                        break;
                    case ResizeZone.BOTTOM:
                        this.Cursor = Cursors.SizeNS;
                        break;
                    case ResizeZone.TOP:
                        this.Cursor = Cursors.SizeNS;
                        break;
                    case ResizeZone.LEFT:
                        this.Cursor = Cursors.SizeWE;
                        break;
                    case ResizeZone.RIGHT:
                        this.Cursor = Cursors.SizeWE;
                        break;
                    case ResizeZone.LEFT_BOTTOM:
                        this.Cursor = Cursors.SizeNESW;
                        break;
                    case ResizeZone.LEFT_TOP:
                        this.Cursor = Cursors.SizeNWSE;
                        break;
                    case ResizeZone.RIGHT_BOTTOM:
                        this.Cursor = Cursors.SizeNWSE;
                        break;
                    case ResizeZone.RIGHT_TOP:
                        this.Cursor = Cursors.SizeNESW;
                        break;
                }
            }
            // Forces an immediate repaint so the border and handles follow the new size during the
            // drag.
            this.Refresh();
            base.OnMouseMove(e);
        }
        /// <summary>
        /// Sorts a point in control coordinates into zones. x below DELTA falls in the left band
        /// and x above Width - DELTA in the right band, and y is handled the same way. Two bands
        /// combine into a corner; otherwise the point is an edge or MIDDLE. For a 150 x 138
        /// control, (2, 2) is LEFT_TOP, (148, 60) is RIGHT, (75, 136) is BOTTOM and (75, 60) is
        /// MIDDLE.
        /// </summary>
        private ResizeZone dirPointer(Size size, MouseEventArgs e)
        {
            if (e.X >= -DELTA || e.X <= size.Width || e.Y >= -DELTA || e.Y <= size.Height)
            {
                if (e.X < DELTA)
                {   //left
                    if (e.Y < DELTA) return ResizeZone.LEFT_TOP;
                    else if (e.Y > -DELTA + size.Height) return ResizeZone.LEFT_BOTTOM;
                    else return ResizeZone.LEFT;
                }
                else if (e.X > -DELTA + size.Width)
                {   //right
                    if (e.Y < DELTA) return ResizeZone.RIGHT_TOP;
                    else if (e.Y > -DELTA + size.Height) return ResizeZone.RIGHT_BOTTOM;
                    else return ResizeZone.RIGHT;
                }
                else//width
                {
                    if (e.Y < DELTA) return ResizeZone.TOP;//top
                    else if (e.Y > -DELTA + size.Height) return ResizeZone.BOTTOM;//bottom
                    else return ResizeZone.MIDDLE;//centr
                }
            }
            else return ResizeZone.NONE;
        }
        void myResize(object sender, System.EventArgs e)
        {
        }
        /// <summary>
        /// Draws the dashed border, then eight handles at the corners and edge midpoints, plus a
        /// white cross at the center. Each handle is a 7-pixel white outline with a 5-pixel black
        /// fill. Subtracting 3 from the half size centers a 7-pixel handle, and Width - DELTA - 2
        /// puts the right handle's outline flush with the last pixel column.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            DrawChessForeground(g);
            Pen pen=new System.Drawing.Pen(System.Drawing.Color.White);
            pen.Width=1;
            SolidBrush br = new System.Drawing.SolidBrush(System.Drawing.Color.Black);
            g.DrawRectangle(pen, 0, 0, DELTA + 1, DELTA + 1);
            g.FillRectangle(br, 1, 1, DELTA, DELTA);

            g.DrawRectangle(pen, 0, (Height / 2) - 3, DELTA + 1, DELTA + 1);
            g.FillRectangle(br, 1, (Height / 2) - 3 + 1, DELTA, DELTA);

            g.DrawRectangle(pen, 0, Height - DELTA - 2, DELTA + 1, DELTA + 1);
            g.FillRectangle(br, 1, Height - DELTA - 2 + 1, DELTA, DELTA);

            g.DrawRectangle(pen, (Width / 2) - 3, 0, DELTA + 1, DELTA + 1);
            g.FillRectangle(br, (Width / 2) - 3 + 1, 1, DELTA, DELTA);

            g.DrawRectangle(pen, Width - DELTA - 2, 0, DELTA + 1, DELTA + 1);
            g.FillRectangle(br, Width - DELTA - 2 + 1, 1, DELTA, DELTA);

            // Vertical stroke of the center cross, at x = Width / 2 and spanning 7 pixels down
            // from Height / 2 - 3. The next line draws the matching horizontal stroke.
            g.DrawLine(pen, (Width / 2) - 3 + (DELTA / 2 + 1), (Height / 2) - 3, (Width / 2) - 3 + (DELTA / 2 + 1), (Height / 2) - 3 + (DELTA + 1));
            g.DrawLine(pen, (Width / 2) - 3, (Height / 2) - 3 + (DELTA / 2 + 1), (Width / 2) - 3 + (DELTA + 1), (Height / 2) - 3 + (DELTA / 2 + 1));

            g.DrawRectangle(pen, (Width / 2) - 3, Height - DELTA - 2, DELTA + 1, DELTA + 1);
            g.FillRectangle(br, (Width / 2) - 3 + 1, Height - DELTA - 2 + 1, DELTA, DELTA);

            g.DrawRectangle(pen, Width - DELTA - 2, Height - DELTA - 2, DELTA + 1, DELTA + 1);
            g.FillRectangle(br, Width - DELTA - 2 + 1, Height - DELTA - 2 + 1, DELTA, DELTA);

            g.DrawRectangle(pen, Width - DELTA - 2, (Height / 2) - 3, DELTA + 1, DELTA + 1);
            g.FillRectangle(br, Width - DELTA - 2 + 1, (Height / 2) - 3 + 1, DELTA, DELTA);
            pen.Dispose();
            br.Dispose();
            base.OnPaint(e);

        }
        private void DrawChessForeground(Graphics g)
        {
            Pen pen_black_l = new System.Drawing.Pen(System.Drawing.Color.Black);
            pen_black_l.Width = 1;
            Pen pen_white_l = new System.Drawing.Pen(System.Drawing.Color.White);
            pen_white_l.Width = 1;
            
            int rect_cnt = Width / 5;
            for (int i = 0; i < rect_cnt; i++)
            {
                if (i % 2 == 0)
                {
                    g.DrawLine(pen_black_l, i * 5, 3, i * 5 + 5, 3);
                    g.DrawLine(pen_black_l, i * 5, Height - (3 + 1), i * 5 + 5, Height - (3 + 1));
                }
                else
                {
                    g.DrawLine(pen_white_l, i * 5, 3, i * 5 + 5, 3);
                    g.DrawLine(pen_white_l, i * 5, Height - (3 + 1), i * 5 + 5, Height - (3 + 1));
                }
            }
            rect_cnt = Height / 5;
            for (int j = 0; j < rect_cnt; j++)
            {
                if (j % 2 == 0)
                {
                    g.DrawLine(pen_black_l, Width - (3 + 1), j * 5, Width - (3 + 1), j * 5 + 5);
                    g.DrawLine(pen_black_l, 3, j * 5, 3, j * 5 + (5));
                }
                else
                {
                    g.DrawLine(pen_white_l, Width - (3 + 1), j * 5, Width - (3 + 1), j * 5 + 5);
                    g.DrawLine(pen_white_l, 3, j * 5, 3, j * 5 + (5));
                }
            }
            pen_black_l.Dispose();
            pen_white_l.Dispose();
        }
    }

}
