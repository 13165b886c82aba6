/*
 * Shows a borderless panel over one monitor for the calibration and mapping screens, and turns
 * what the user does there into events for the calibration code. FormX, FormY, FormW and FormH
 * must be set before FormShow, which places the panel, lays out the buttons and then tries to
 * register raw input. When registration succeeds, WndProc passes each WM_INPUT message to
 * RawInput, which raises a mouse, keyboard or HID event by input type. When it fails, left-button
 * drags and key presses on the panel are raised as the same mouse and keyboard events instead.
 * OnPaint draws the guide text and then raises EVH_PanelPaint, so its handler draws over that
 * text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MultiMonitorControler.DevServiceInfomation;
using MultiMonitorControler.NewModule;
using MultiMonitorControler.Properties;
using MultiMonitorControler.ServiceInfomation;

namespace Calibration.CabInfo.Panel
{
    /// <summary>
    /// A borderless, topmost panel over one monitor for the calibration and mapping screens. It
    /// raises the touch device's raw input (WM_INPUT) as events. Where raw input cannot be
    /// registered, its own mouse and keyboard stand for the touch device whose screen it covers,
    /// so a click works as a touch.
    /// </summary>
    public class CalibrationPanelForm : Form
    {
        private const int WM_INPUT = 0x00FF;
        /// <summary>
        /// Fallback mouse reports carry these flags, so handlers read LastX and LastY as absolute
        /// positions on the virtual desktop rather than relative moves.
        /// </summary>
        private const int MOUSE_ABSOLUTE_DESKTOP = CalibrationRawInputMouseEvent.MOUSE_MOVE_ABSOLUTE | CalibrationRawInputMouseEvent.MOUSE_VIRTUAL_DESKTOP;

        /// <summary>
        /// Set by FormShow; while true, OnKeyDown and MouseReport raise nothing, so no input is
        /// reported both as raw input and through the form's own events.
        /// </summary>
        private bool rawInput;
        /// <summary>
        /// The device name that fallback mouse events carry; "" when CoveredDevice finds no device.
        /// </summary>
        private string mouseDevice = "";
        /// <summary>
        /// True only between a left-button down and its up, so plain mouse moves without a press
        /// are never reported.
        /// </summary>
        private bool mouseDown;
        private string guide = "";
        private string deviceNames = "";
        /// <summary>
        /// Kept in creation order, which FormShow uses to place the buttons left to right.
        /// </summary>
        private System.Collections.Generic.List<Button> buttons = new System.Collections.Generic.List<Button>();

        /// <summary>
        /// Raised at the end of OnPaint with the same Graphics, after the guide text is drawn.
        /// </summary>
        public event EventHandler<CalibrationPanelPaintEvent> EVH_PanelPaint;
        public event EventHandler<CalibrationRawInputMouseEvent> EVH_RawInputMouse;
        public event EventHandler<CalibrationRawInputKeyboardEvent> EVH_RawInputKeyboard;
        public event EventHandler<CalibrationRawInputHidEvent> EVH_RawInputHid;
        public event EventHandler<EventArgs> EVH_UserNext;
        public event EventHandler<EventArgs> EVH_UserCancel;
        public event EventHandler<EventArgs> EVH_UserReset;

        public CalibrationPanelForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            ShowInTaskbar = false;
            BackColor = Color.White;
            DoubleBuffered = true;
            // CabPanelBtn other than 0 gives the panel buttons for Enter, and unless
            // CabPanelEnterBtnOnly, for Esc and Space.
            if (0 != Settings.Default.CabPanelBtn)
            {
                AddButton("Enter", 0, (s, e) => EVH_UserNext?.Invoke(this, EventArgs.Empty));
                if (!Settings.Default.CabPanelEnterBtnOnly)
                {
                    AddButton("Esc", 1, (s, e) => EVH_UserCancel?.Invoke(this, EventArgs.Empty));
                    AddButton("Space", 2, (s, e) => EVH_UserReset?.Invoke(this, EventArgs.Empty));
                }
            }
        }

        private void AddButton(string text, int no, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            // With the 104-pixel step in FormShow, this width leaves an 8-pixel gap between
            // buttons.
            button.Size = new Size(96, 40);
            button.Click += click;
            buttons.Add(button);
            Controls.Add(button);
        }

        public int FormX { get; set; }
        public int FormY { get; set; }
        public int FormW { get; set; }
        public int FormH { get; set; }
        public bool PanelVisible { get; set; }
        public bool PanelActive { get; set; }
        public bool UserCancel { get; set; }
        public bool UserRetry { get; set; }
        public bool ConfirmMode { get; set; }
        public bool ConfirmTouchPointImage { get; set; }

        public FontFamily labelFontFamily
        {
            get { return Font.FontFamily; }
        }

        public void FormShow()
        {
            Bounds = new Rectangle(FormX, FormY, FormW, FormH);
            for (int i = 0; i < buttons.Count; i++)
            {
                // For FormW 1920 and FormH 1080 the buttons sit at x 808, 912 and 1016 and y 720,
                // so three buttons span 808 to 1112 around the centre 960. A lone Enter button
                // sits left of centre.
                buttons[i].Location = new Point(FormW / 2 - 152 + i * 104, FormH * 2 / 3);
            }
            Show();
            // Activate gives the panel the focus, which the fallback path needs before OnKeyDown
            // can receive keys.
            Activate();
            try
            {
                // Runs after Show, when the form's handle exists; any exception selects the mouse
                // and keyboard fallback.
                RawInputrupper.EntryRawInputDevice(this);
                rawInput = true;
            }
            catch
            {
                rawInput = false;
                // CoveredDevice reads Bounds, so it must run after Bounds is set above.
                mouseDevice = CoveredDevice();
            }
            // Invalidate followed by Update repaints at once instead of waiting for the next paint
            // message.
            FormRefresh();
        }

        public void FormHide()
        {
            Hide();
        }

        public void FormRefresh()
        {
            Invalidate();
            Update();
        }

        public void CalibrationGuidOn()
        {
            Text = Resources.TITLE_Caribration;
            guide = Resources.CalibrationGuide;
            // Clears any device list left from the mapping screen.
            deviceNames = "";
            FormRefresh();
        }

        public void MouseMappingGuidOn()
        {
            Text = Resources.TITLE_Mapping;
            guide = Resources.MouseMappingGuide;
            deviceNames = "";
            FormRefresh();
        }

        /// <summary>
        /// The touch devices the mapping has found on this monitor.
        /// </summary>
        public void SetMouseMappingDeviceName(string names)
        {
            deviceNames = names;
            FormRefresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The text band is the middle third of the panel; for FormH 1080 it runs from 360 to
            // 720, just above the buttons.
            RectangleF text = new RectangleF(0, FormH / 3f, FormW, FormH / 3f);
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                // The device names follow the guide after one blank line and are absent while
                // deviceNames is "".
                e.Graphics.DrawString(guide + Environment.NewLine + Environment.NewLine + deviceNames, Font, Brushes.Black, text, format);
            }
            EVH_PanelPaint?.Invoke(this, new CalibrationPanelPaintEvent(e.Graphics));
        }

        /// <summary>
        /// The touch device whose screen the panel covers, as its mouse collection names it: a
        /// started device of the driver settings whose MonitorSymbol is this screen, or else one
        /// with no monitor yet.
        /// </summary>
        private string CoveredDevice()
        {
            // Screen.FromRectangle picks the monitor that holds the largest part of the panel.
            string screen = Screen.FromRectangle(Bounds).DeviceName;
            DevServiceList services = new DevServiceList();
            string free = "";
            for (int i = 0; i < services.getNumber(); i++)
            {
                DevServiceInfo info = services.getArrCopy(i);
                // The stored key uses '#' where the instance path has '\', so each '#' is turned
                // back into '\' before the device is looked up.
                string inst = info.getKey.Replace('#', '\\');
                // Devices that chkDevice reports false are skipped entirely.
                if (!new InstallControler.DeviceStatusCheck(inst).chkDevice())
                {
                    continue;
                }
                if (info.getMoniSymbol == screen)
                {
                    // A device already mapped to this screen wins at once, even when a free device
                    // came earlier in the list.
                    return new DriverCommunication.TouchDevice(inst, true).rawInputDeviceSymbol;
                }
                // Only the first device with no monitor is kept as the fallback.
                if (0 == free.Length && 0 == info.getMoniSymbol.Length)
                {
                    free = inst;
                }
            }
            return (0 < free.Length) ? new DriverCommunication.TouchDevice(free, true).rawInputDeviceSymbol : "";
        }

        protected override void WndProc(ref Message m)
        {
            if (WM_INPUT == m.Msg)
            {
                RawInput(ref m);
            }
            // WM_INPUT still goes on to the base handler after it has been turned into an event.
            base.WndProc(ref m);
        }

        /// <summary>
        /// RIM_TYPEMOUSE 0, RIM_TYPEKEYBOARD 1, RIM_TYPEHID 2.
        /// </summary>
        private void RawInput(ref Message m)
        {
            // The device name is read for every message but only the mouse and HID events carry
            // it.
            string name = RawInputrupper.GetRawInputDeviceName(ref m);
            int type;
            RawInputrupper.RawInputUnion u = RawInputrupper.GetRawInputUnion(ref m, out type);
            switch (type)
            {
                case 0:
                    CalibrationRawInputMouseEvent mouse = new CalibrationRawInputMouseEvent();
                    mouse.inputDevName = name;
                    mouse.Flags = u.Mouse_Flags;
                    mouse.ButtonFlags = u.Mouse_ButtonFlags;
                    mouse.ButtonData = u.Mouse_ButtonData;
                    mouse.RawButtons = u.Mouse_RawButtons;
                    mouse.LastX = u.Mouse_LastX;
                    mouse.LastY = u.Mouse_LastY;
                    mouse.Extra = u.Mouse_Extra;
                    EVH_RawInputMouse?.Invoke(this, mouse);
                    break;
                case 1:
                    CalibrationRawInputKeyboardEvent key = new CalibrationRawInputKeyboardEvent();
                    key.Flags = u.Keyboard_Flags;
                    key.VKey = u.Keyboard_VKey;
                    EVH_RawInputKeyboard?.Invoke(this, key);
                    break;
                case 2:
                    CalibrationRawInputHidEvent hid = new CalibrationRawInputHidEvent();
                    hid.inputDevName = name;
                    // Each HID event carries one contact, so every array has a single element.
                    hid.EETI_IDs = new int[] { u.Hid_EETI_ID };
                    hid.EETI_STATUSs = new int[] { u.Hid_EETI_STATUS };
                    hid.EETI_Xs = new int[] { u.Hid_EETI_X };
                    hid.EETI_Ys = new int[] { u.Hid_EETI_Y };
                    EVH_RawInputHid?.Invoke(this, hid);
                    break;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!rawInput)
            {
                CalibrationRawInputKeyboardEvent key = new CalibrationRawInputKeyboardEvent();
                // Flags 0 is the raw-input value for a key press; only key-down is raised on this
                // path.
                key.Flags = 0;
                key.VKey = (int)e.KeyCode;
                EVH_RawInputKeyboard?.Invoke(this, key);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (MouseButtons.Left == e.Button)
            {
                mouseDown = true;
                MouseReport(e, CalibrationRawInputMouseEvent.RI_MOUSE_LEFT_BUTTON_DOWN);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (mouseDown)
            {
                MouseReport(e, 0);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Checking mouseDown keeps an up without a matching down on this panel from being
            // reported.
            if (MouseButtons.Left == e.Button && mouseDown)
            {
                mouseDown = false;
                MouseReport(e, CalibrationRawInputMouseEvent.RI_MOUSE_LEFT_BUTTON_UP);
            }
        }

        /// <summary>
        /// The mouse as an absolute pointer over the virtual desktop, 0 to 65535 on each axis.
        /// </summary>
        private void MouseReport(MouseEventArgs e, int buttonFlags)
        {
            if (rawInput)
            {
                return;
            }
            // Converts to screen coordinates because the scale below is over the whole virtual
            // desktop.
            Point p = PointToScreen(e.Location);
            Rectangle desktop = SystemInformation.VirtualScreen;
            CalibrationRawInputMouseEvent mouse = new CalibrationRawInputMouseEvent();
            mouse.inputDevName = mouseDevice;
            mouse.Flags = MOUSE_ABSOLUTE_DESKTOP;
            mouse.ButtonFlags = buttonFlags;
            // Subtracting desktop.X makes the position zero-based even when a monitor lies left of
            // the primary one. For desktop X 0, width 3840 and p.X 1920, the result is 1920 *
            // 65535 / 3840 = 32767 after integer division.
            mouse.LastX = (p.X - desktop.X) * 65535 / desktop.Width;
            mouse.LastY = (p.Y - desktop.Y) * 65535 / desktop.Height;
            EVH_RawInputMouse?.Invoke(this, mouse);
        }
    }
}
