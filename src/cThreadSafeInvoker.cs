/*
 * Lets code on any thread change a WinForms control's text, visibility, enabled state or
 * background colour by marshalling the change onto the thread that owns the control's handle. Each
 * public Invoke method wraps a matching private ThreadSafe method in a private delegate and passes
 * the target and value to Control.Invoke, which blocks the caller until the UI thread has run it.
 * Each returns true on success and false if the control is disposed or has no handle yet. A null
 * target is not checked, so it raises a NullReferenceException that reaches the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Xducer_Cal_Sled
{
    public class cThreadSafeInvoker
    {
        public cThreadSafeInvoker()
        {
        }

        /// <summary>
        /// Control.Invoke runs the delegate directly when already on the owning thread and queues
        /// it otherwise; the ref parameter only has to match the delegate signature, since Invoke
        /// passes arguments through an object array and never writes back to the caller's variable.
        /// </summary>
        public bool InvokeSetControlText(ref System.Windows.Forms.Control ctl_Target, string str_Text)
        {
            try
            {
                ctl_Target.Invoke(new cThreadSafeInvoker.SetControlText(this.ThreadSafeSetText), ctl_Target, str_Text);
                return true;
            }
            catch (ObjectDisposedException)
            {
                // Raised when the target has already been disposed, for example when a worker
                // thread updates a form that has been closed.
                return false;
            }
            catch (InvalidOperationException)
            {
                // Raised when the control's window handle has not been created yet or has already
                // been destroyed, so there is no thread to marshal to.
                return false;
            }
        }

        /// <summary>
        /// Runs on the UI thread and only assigns Text; the target is never reassigned, so the ref
        /// modifier has no effect on the caller.
        /// </summary>
        private void ThreadSafeSetText(ref System.Windows.Forms.Control ctl_Target, string str_Text)
        {
            ctl_Target.Text = str_Text;
        }

        /// <summary>
        /// Same pattern as InvokeSetControlText but typed to TextBox, so callers holding a TextBox
        /// variable can pass it by ref without casting to Control.
        /// </summary>
        public bool InvokeSetTextBoxText(ref TextBox txt_Target, string str_Text)
        {
            try
            {
                txt_Target.Invoke(new cThreadSafeInvoker.SetTextBoxText(this.ThreadSafeSetTextBoxText), txt_Target, str_Text);
                return true;
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        private void ThreadSafeSetTextBoxText(ref TextBox txt_Target, string str_Text)
        {
            txt_Target.Text = str_Text;
        }

        /// <summary>
        /// Shows or hides the control; hiding a parent through this also hides its children, as
        /// Visible does in WinForms.
        /// </summary>
        public bool InvokeSetControlVisible(ref System.Windows.Forms.Control ctl_Target, bool bVisible)
        {
            try
            {
                ctl_Target.Invoke(new cThreadSafeInvoker.SetControlVisible(this.ThreadSafeSetControlVisible), ctl_Target, bVisible);
                return true;
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        private void ThreadSafeSetControlVisible(ref System.Windows.Forms.Control ctl_Target, bool bVisible)
        {
            ctl_Target.Visible = bVisible;
        }

        public bool InvokeSetTextBoxVisible(ref TextBox txt_Target, bool bVisible)
        {
            try
            {
                txt_Target.Invoke(new cThreadSafeInvoker.SetTextBoxVisible(this.ThreadSafeSetTextBoxVisible), txt_Target, bVisible);
                return true;
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        private void ThreadSafeSetTextBoxVisible(ref TextBox txt_Target, bool bVisible)
        {
            txt_Target.Visible = bVisible;
        }

        /// <summary>
        /// Appends a line rather than replacing the text, so repeated calls build a log-style list
        /// in the control.
        /// </summary>
        public bool InvokeAppendControlText(ref System.Windows.Forms.Control ctl_Target, string str_Text)
        {
            try
            {
                ctl_Target.Invoke(new cThreadSafeInvoker.AppendControlText(this.ThreadSafeAppendText), ctl_Target, str_Text);
                return true;
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        private void ThreadSafeAppendText(ref System.Windows.Forms.Control ctl_Target, string str_Text)
        {
            // Adds the new text plus CR LF, so Text "A\r\n" with str_Text "B" becomes
            // "A\r\nB\r\n"; a null str_Text concatenates as empty and adds only the line break.
            ctl_Target.Text = ctl_Target.Text + str_Text + "\r\n";
        }

        public bool InvokeAppendTextBoxText(ref TextBox txt_Target, string str_Text)
        {
            try
            {
                txt_Target.Invoke(new cThreadSafeInvoker.AppendTextBoxText(this.ThreadSafeAppendTextBoxText), txt_Target, str_Text);
                return true;
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        private void ThreadSafeAppendTextBoxText(ref TextBox txt_Target, string str_Text)
        {
            txt_Target.Text = txt_Target.Text + str_Text + "\r\n";
        }

        /// <summary>
        /// Sets the menu text directly on the calling thread, with no Invoke and no exception
        /// handling; pMenu must hold a MenuItem, otherwise the cast throws InvalidCastException.
        /// </summary>
        public void IMMenuText(ref object pMenu, string str_Text)
        {
            ((MenuItem)pMenu).Text = str_Text;
        }

        /// <summary>
        /// Enables or disables any control; in WinForms a disabled container also disables the
        /// controls inside it.
        /// </summary>
        public bool InvokeSetControlEnable(ref System.Windows.Forms.Control ctl_Target, bool bEnable)
        {
            try
            {
                ctl_Target.Invoke(new cThreadSafeInvoker.SetControlEnable(this.ThreadSafeSetEnable), ctl_Target, bEnable);
                return true;
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        private void ThreadSafeSetEnable(ref System.Windows.Forms.Control ctl_Target, bool bEnable)
        {
            ctl_Target.Enabled = bEnable;
        }

        /// <summary>
        /// Button-typed version of InvokeSetControlEnable, with the same true or false return.
        /// </summary>
        public bool InvokeSetButtonEnable(ref System.Windows.Forms.Button btn_Target, bool bEnable)
        {
            try
            {
                btn_Target.Invoke(new cThreadSafeInvoker.SetButtonEnable(this.ThreadSafeSetButtonEnable), btn_Target, bEnable);
                return true;
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        private void ThreadSafeSetButtonEnable(ref System.Windows.Forms.Button btn_Target, bool bEnable)
        {
            btn_Target.Enabled = bEnable;
        }

        /// <summary>
        /// Despite the method name, the UI-thread method assigns BackColor, so the colour passed
        /// here becomes the control's background, not its foreground text colour.
        /// </summary>
        public bool InvokeSetControlTextColor(ref System.Windows.Forms.Control ctl_Target, Color clr_Color)
        {
            try
            {
                ctl_Target.Invoke(new cThreadSafeInvoker.SetControlTextColor(this.ThreadSafeSetTextColor), ctl_Target, clr_Color);
                return true;
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        private void ThreadSafeSetTextColor(ref System.Windows.Forms.Control ctl_Target, Color clr_Color)
        {
            ctl_Target.BackColor = clr_Color;
        }

        /// <summary>
        /// TextBox-typed version of InvokeSetControlTextColor; it likewise sets the background
        /// colour.
        /// </summary>
        public bool InvokeSetTextBoxTextColor(ref TextBox txt_Target, Color clr_Color)
        {
            try
            {
                txt_Target.Invoke(new cThreadSafeInvoker.SetTextBoxTextColor(this.ThreadSafeSetTextBoxTextColor), txt_Target, clr_Color);
                return true;
            }
            catch (ObjectDisposedException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        private void ThreadSafeSetTextBoxTextColor(ref TextBox txt_Target, Color clr_Color)
        {
            txt_Target.BackColor = clr_Color;
        }

        /// <summary>
        /// Each private delegate's signature matches one ThreadSafe method exactly, since
        /// Control.Invoke needs a delegate instance of a concrete type to bind to.
        /// </summary>
        private delegate void SetControlText(ref System.Windows.Forms.Control ctl_Target, string str_Text);

        private delegate void SetTextBoxText(ref TextBox ctl_Target, string str_Text);

        private delegate void SetControlVisible(ref System.Windows.Forms.Control ctl_Target, bool bVisible);

        private delegate void SetTextBoxVisible(ref TextBox txt_Target, bool bVisible);

        private delegate void AppendControlText(ref System.Windows.Forms.Control ctl_Target, string str_Text);

        private delegate void AppendTextBoxText(ref TextBox txt_Target, string str_Text);

        /// <summary>
        /// Public delegate whose signature matches IMMenuText.
        /// </summary>
        public delegate void MenuTextDelegate(ref object pMenu, string str_Text);

        private delegate void SetControlEnable(ref System.Windows.Forms.Control ctl_Target, bool bEnable);

        private delegate void SetButtonEnable(ref System.Windows.Forms.Button btn_Target, bool bEnable);

        private delegate void SetControlTextColor(ref System.Windows.Forms.Control ctl_Target, Color clr_Color);

        private delegate void SetTextBoxTextColor(ref TextBox txt_Target, Color clr_Color);
    }
}
