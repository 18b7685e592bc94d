/*
 * Wraps a derived control's content in a captioned DevExpress group box whose caption draws a
 * clickable close image, and shows help text while registered child controls have focus.
 * ArrangeInCaptionGroupBox builds the group box and attaches the paint and mouse handlers. The
 * mouse handlers only invalidate the close image area. The custom caption painter then recomputes
 * the image rectangle and the hover and pressed flags from the current cursor and button state. A
 * left click inside that rectangle calls CloseRequested, and RegisterContextInfo routes each
 * registered control's Enter and Leave to the main form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

using SOLRALOR.Q7.ReportWinformsBase.Properties;

namespace SOLRALOR.Q7.ReportWinformsBase
{
    public class ucBase : XtraUserControl
    {
        /// <summary>
        /// Help text per registered control, created on the first RegisterContextInfo call and left
        /// null if nothing is registered.
        /// </summary>
        Dictionary<Control, string> contextInfos;
        private Image closeImageCached;
        private Image closeImageHighlightedCached;
        private Image closeImageDownCached;

        /// <summary>
        /// Bounds of the close image inside the group box, set only while painting the caption;
        /// until the first paint it is empty, so every hit test in the mouse handlers fails.
        /// </summary>
        private Rectangle closeImageRect;
        private GroupControl captionGroupBox;
        /// <summary>
        /// Hover and pressed state as of the last caption paint, which the mouse handlers compare
        /// against to decide whether a repaint is needed.
        /// </summary>
        private bool lastMouseOverCloseImage;
        private bool lastMousePressedCloseImage;

        public string GroupBoxCaption
        {
            // Reads return null and writes are ignored when no group box exists, which is the case
            // when ArrangeInCaptionGroupBox got a null or empty caption.
            get => (captionGroupBox != null) ? captionGroupBox.Text : null;
            set
            {
                if (captionGroupBox != null)
                {
                    captionGroupBox.Text = value;
                }
            }
        }
        protected IMainFormFunctions MainFormFunctions
        {
            // Takes the first open form as the main form; the cast throws if that form does not
            // implement the interface.
            get => (IMainFormFunctions)Application.OpenForms[0];
        }

        protected IMainFormFunctions MainFormFunctionsSafe
        {
            get
            {
                var forms = Application.OpenForms;
                // Yields null instead of throwing when no form is open or the first form lacks the
                // interface, so callers use the null-conditional call.
                return (forms != null && forms.Count > 0) ? Application.OpenForms[0] as IMainFormFunctions : null;
            }
        }
        private void ContextControl_Enter(object sender, EventArgs e)
        {
            var control = sender as Control;
            if (control != null)
            {
                // This handler is attached only in RegisterContextInfo, right after the control's
                // text is stored, so the lookup finds an entry for the sender.
                MainFormFunctionsSafe?.BeginShowContextInfo(control, contextInfos[control]);
            }
        }

        private void ContextControl_Leave(object sender, EventArgs e)
        {
            var control = sender as Control;
            if (control != null)
            {
                MainFormFunctionsSafe?.EndShowContextInfo(control);
            }
        }


        private void groupControl_MouseLeave(object sender, EventArgs e)
        {
            GroupControl c = (GroupControl)sender;
            if (c != null )
            {
                if (lastMouseOverCloseImage)
                { 
                    c.Invalidate(closeImageRect);
                }
            }
        }

        private void groupControl_MouseMove(object sender, MouseEventArgs e)
        {
            GroupControl c = (GroupControl)sender;
            if (c != null)
            {
                // Repaints only when the hover state differs from the last paint, for example when
                // the cursor moves from the caption onto the image; the paint then stores the new
                // state.
                if (closeImageRect.Contains(e.Location) != lastMouseOverCloseImage)
                {
                    c.Invalidate(closeImageRect);
                }
                
            }
        }
        private void groupControl_CustomDrawCaption(object sender, GroupCaptionCustomDrawEventArgs e)
        {
            GroupControl c = (GroupControl)sender;

            StringFormat sf = new StringFormat()
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center,

            };
            e.Painter.DrawCaption(e.Info, c.Text, e.Info.AppearanceCaption.Font, e.Cache.GetSolidBrush(e.Info.AppearanceCaption.ForeColor), e.CaptionBounds, sf);
            sf.Dispose();
            // Places the image 5 pixels left of the caption's right edge and 5 from the top; a
            // 13x13 image with the caption ending at x=200 gives (182, 5, 13, 13).
            closeImageRect = new Rectangle(e.CaptionBounds.Right - closeImageCached.Width - 5, 5, closeImageCached.Width, closeImageCached.Height);

            Point formRelativeMouse = c.PointToClient(Cursor.Position);
            // Uses the hover flag from the previous paint, before the next line overwrites it, so
            // the pressed image appears only if the cursor was already over the image.
            lastMousePressedCloseImage = lastMouseOverCloseImage && ((Control.MouseButtons & MouseButtons.Left) == MouseButtons.Left);
            // The assignment in the condition stores the new hover state and branches on it in one
            // step.
            if (lastMouseOverCloseImage = closeImageRect.Contains(formRelativeMouse))
            {
                if (lastMousePressedCloseImage)
                {
                    e.Graphics.DrawImage(closeImageDownCached, closeImageRect);
                }
                else
                {
                    e.Graphics.DrawImage(closeImageHighlightedCached, closeImageRect);
                }
            }
            else
            {
                e.Graphics.DrawImage(closeImageCached, closeImageRect);
            }
            // Tells the group box the caption is drawn, so its default caption painting is
            // skipped.
            e.Handled = true;
        }

        private void groupControl_MouseClick(object sender, MouseEventArgs e)
        {
            // Only left clicks inside the image request closing; other clicks on the group box do
            // nothing here.
            if (closeImageRect.Contains(e.Location) && e.Button == MouseButtons.Left)   
            {
                CloseRequested();
            }
        }

        private void groupControl_MouseDown(object sender, MouseEventArgs e)
        {
            GroupControl c = (GroupControl)sender;
            if (c != null)
            {
                // Repaints when a press location disagrees with the stored pressed state, so the
                // paint can switch the image.
                if (closeImageRect.Contains(e.Location) != lastMousePressedCloseImage) 
                {
                    c.Invalidate(closeImageRect);
                }

            }
        }

        private void groupControl_MouseUp(object sender, MouseEventArgs e)
        {
            GroupControl c = (GroupControl)sender;
            if (c != null)
            {
                if (closeImageRect.Contains(e.Location) != !lastMousePressedCloseImage)
                {
                    c.Invalidate(closeImageRect);
                }
            }
        }

        protected void RegisterContextInfo(Control contextControl, string contextInfo)
        {
            if (contextInfos == null)
            {
                contextInfos = new Dictionary<Control, string>();
            }
            // Turns literal backslash-r-backslash-n sequences into real line breaks; Add throws if
            // the same control is registered twice.
            contextInfos.Add(contextControl, contextInfo.Replace("\\r\\n", "\r\n"));
            contextControl.Enter += new EventHandler(ContextControl_Enter);
            contextControl.Leave += new EventHandler(ContextControl_Leave);
        }
        protected void ArrangeInCaptionGroupBox(string caption, Control contentControl)
        {
            // With a null or empty caption, nothing is created and contentControl keeps its
            // current parent.
            if (!string.IsNullOrEmpty(caption))
            {
                captionGroupBox = new GroupControl()
                {
                    Text = caption,
                    Dock = DockStyle.Fill,
                    Parent = this
                };

                closeImageCached = Resources.Close_13x13;
                closeImageHighlightedCached = Resources.Close_13x13_hightlight;
                closeImageDownCached = Resources.Close_13x13_down;


                captionGroupBox.CustomDrawCaption += new GroupCaptionCustomDrawEventHandler(groupControl_CustomDrawCaption);
                captionGroupBox.MouseClick += new MouseEventHandler(groupControl_MouseClick);
                captionGroupBox.MouseMove += new MouseEventHandler(groupControl_MouseMove);
                captionGroupBox.MouseDown += new MouseEventHandler(groupControl_MouseDown);
                captionGroupBox.MouseUp += new MouseEventHandler(groupControl_MouseUp);
                captionGroupBox.MouseLeave += new EventHandler(groupControl_MouseLeave);
                // Keeps the group box font family but fixes the caption size at 10 points.
                captionGroupBox.AppearanceCaption.Font = new Font(captionGroupBox.Appearance.Font.FontFamily.Name, 10);
                captionGroupBox.AppearanceCaption.TextOptions.HAlignment = HorzAlignment.Center;

                captionGroupBox.LookAndFeel.SkinName = "Liquid Sky";
                // Turning off the default look and feel lets the named skin apply to this group
                // box.
                captionGroupBox.LookAndFeel.UseDefaultLookAndFeel = false;

                // The content is moved in last, after the group box has been docked into this
                // control.
                contentControl.Parent = captionGroupBox;
            }
        }

        /// <summary>
        /// Derived controls may override this; by default it asks the main form to close this
        /// control.
        /// </summary>
        protected virtual void CloseRequested()
        {
            MainFormFunctions.CloseUserControl(this);
        }
    }
}
