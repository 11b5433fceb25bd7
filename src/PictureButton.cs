/*
 * Turns a PictureBox into an image button that swaps its picture as the pointer enters, presses,
 * releases and leaves, and when the control is enabled or disabled. Mouse-enter records the shown
 * picture in m_ThisImage as the normal one and shows the hot picture. Mouse-down shows the pressed
 * picture, and mouse-up and mouse-leave restore the hot or normal one depending on mouse capture.
 * One ToolTip gets the stored text on enter and is cleared on leave.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PictureButton
{
    [ToolboxBitmap(typeof(PictureBox)), ToolboxItem(true)]
    public class PictureButton : PictureBox
    {
        protected Image m_DisabledImage;
        protected Image m_HotImage;
        protected Image m_MouseDownImage;
        /// <summary>
        /// The normal picture that the hot, pressed and released states fall back to; it is
        /// overwritten on each enabled mouse-enter and filled in UpdateDisplayImage only while
        /// null.
        /// </summary>
        protected Image m_ThisImage;

        private ToolTip m_tip;
        private string m_ToolTip = string.Empty;

        public PictureButton()
        {
            m_tip = new ToolTip();
        }

        [Bindable(true), Localizable(true)]
        public virtual Image DisabledImage
        {
            get
            {
                // With no disabled picture set, the pressed picture is used instead; if both are
                // null the control shows nothing while disabled.
                return (m_DisabledImage == null ? m_MouseDownImage : m_DisabledImage);
            }

            set
            {
                m_DisabledImage = value;
            }
        }

        [Bindable(true), Localizable(true)]
        public virtual Image HotImage
        {
            get
            {
                return m_HotImage;
            }

            set
            {
                m_HotImage = value;
            }
        }

        [Bindable(true), Localizable(true)]
        public virtual Image MouseDownImage
        {
            get
            {
                return m_MouseDownImage;
            }

            set
            {
                m_MouseDownImage = value;
            }
        }

        [Bindable(true), Localizable(true)]
        public virtual new Image Image
        {
            get
            {
                return base.Image;
            }
            set
            {
                base.Image = value;
            }
        }

        public string ToolTip
        {
            get { return m_ToolTip; }
            set
            {
                // The text is stored before SetToolTip runs, so it is kept even when SetToolTip
                // throws and the exception is swallowed.
                if (m_ToolTip != value)
                {
                    try
                    {
                        m_ToolTip = value;
                        m_tip.SetToolTip(this, m_ToolTip);
                    }
                    catch (Exception)
                    {
                    }

                }
            }
        }

        #region Helper Methods
        private void UpdateDisplayImage()
        {
            // The first time we update we will store the image that the 
            // user set to the pictureBox* as the default, this way if 
            // they set the Hot or MouseDown to be null then we can 
            // use the pictureBox* picture as a default
            if (m_ThisImage == null) m_ThisImage = Image;

            // Show image based on whether the control is enabled or not
            if (this.Enabled)
            {
                // Captured means the pointer still holds the control, so the hot picture is kept;
                // a null hot picture falls back to the saved normal one.
                Image = (this.Capture ? m_HotImage : m_ThisImage) ?? m_ThisImage;
            }
            else
            {
                // m_ThisImage is left alone here, so enabling the control again restores the
                // normal picture through the enabled branch.
                Image = DisabledImage;
            }
        }
        #endregion

        #region Overrides

        protected override void OnMouseEnter(EventArgs e)
        {
            try
            {
                if (this.Enabled)
                {
                    // Whatever is shown at this moment becomes the normal picture, so the hot
                    // picture must not still be displayed when the pointer enters.
                    m_ThisImage = Image;
                    Image = HotImage ?? m_ThisImage;
                }
                // Text is attached on enter and cleared on leave, so the tip only shows while the
                // pointer is over the control.
                m_tip.SetToolTip(this, m_ToolTip);
            }
            finally
            {
                base.OnMouseEnter(e);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            try
            {
                UpdateDisplayImage();
                m_tip.SetToolTip(this, string.Empty);
            }
            finally
            {
                base.OnMouseLeave(e);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Example: with only HotImage set, pressing shows the hot picture; with neither
            // pressed nor hot picture set, it shows the normal one.
            Image = m_MouseDownImage ?? m_HotImage ?? m_ThisImage;
            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Uses the same choice as the enabled branch of UpdateDisplayImage: hot while
            // captured, normal otherwise, and normal if no hot picture exists.
            Image = (this.Capture ? m_HotImage : m_ThisImage) ?? m_ThisImage;
            base.OnMouseUp(e);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            UpdateDisplayImage();
            base.OnEnabledChanged(e);
        }
        #endregion

    }
}
