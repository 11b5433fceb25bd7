/*
 * Drives a test subclass of PictureButton through simulated pointer enter, leave, press and
 * release, then checks by reference which picture the Image property holds, including cases where
 * the hot, pressed or disabled picture is null. The last test reads the private tooltip field
 * through reflection to see the text appear only while hovered.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace PictureButton.Tests
{
    public class PictureButtonTests
    {
        // Raises the mouse events as Windows Forms does when the pointer acts on the control.
        private class TestButton : PictureButton
        {
            public void PointerEnters() { OnMouseEnter(EventArgs.Empty); }
            public void PointerLeaves() { OnMouseLeave(EventArgs.Empty); }

            /// <summary>
            /// Capture is set before OnMouseDown because during a real press the control holds the
            /// mouse capture.
            /// </summary>
            public void Press()
            {
                Capture = true;
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            }

            /// <summary>
            /// stillCaptured picks the capture state that OnMouseUp sees: the tests expect the hot
            /// picture back when true and the normal one when false; capture is then cleared as
            /// after a real release.
            /// </summary>
            public void Release(bool stillCaptured)
            {
                Capture = stillCaptured;
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                Capture = false;
            }
        }

        /// <summary>
        /// Four distinct bitmaps so Assert.Same can tell which one Image refers to; 1 by 1 is
        /// enough since only references are compared.
        /// </summary>
        private readonly Image m_Normal = new Bitmap(1, 1);
        private readonly Image m_Hot = new Bitmap(1, 1);
        private readonly Image m_Down = new Bitmap(1, 1);
        private readonly Image m_Disabled = new Bitmap(1, 1);

        /// <summary>
        /// Image is set first as the normal picture; passing null for any other picture tests how
        /// the button falls back.
        /// </summary>
        private TestButton NewButton(Image hot, Image down, Image disabled)
        {
            return new TestButton { Image = m_Normal, HotImage = hot, MouseDownImage = down, DisabledImage = disabled };
        }

        [Fact]
        public void HoverShowsHotPictureThenNormal()
        {
            var button = NewButton(m_Hot, m_Down, m_Disabled);
            button.PointerEnters();
            Assert.Same(m_Hot, button.Image);
            button.PointerLeaves();
            Assert.Same(m_Normal, button.Image);

            var noHot = NewButton(null, m_Down, m_Disabled);
            noHot.PointerEnters();
            Assert.Same(m_Normal, noHot.Image);
        }

        [Fact]
        public void PressShowsPressedPictureAndReleaseShowsHotWhileCaptured()
        {
            var button = NewButton(m_Hot, m_Down, m_Disabled);
            button.PointerEnters();
            button.Press();
            Assert.Same(m_Down, button.Image);
            button.Release(true);
            Assert.Same(m_Hot, button.Image);
            button.Press();
            button.Release(false);
            Assert.Same(m_Normal, button.Image);

            var noDown = NewButton(m_Hot, null, m_Disabled);
            noDown.PointerEnters();
            noDown.Press();
            Assert.Same(m_Hot, noDown.Image);

            var neither = NewButton(null, null, m_Disabled);
            neither.PointerEnters();
            neither.Press();
            Assert.Same(m_Normal, neither.Image);
            neither.Release(true);
            Assert.Same(m_Normal, neither.Image);
            neither.Press();
            neither.PointerLeaves();
            Assert.Same(m_Normal, neither.Image);
        }

        [Fact]
        public void DisabledShowsDisabledPictureThenNormalWhenEnabled()
        {
            var button = NewButton(m_Hot, m_Down, m_Disabled);
            button.Enabled = false;
            Assert.Same(m_Disabled, button.Image);
            button.PointerEnters();
            Assert.Same(m_Disabled, button.Image);
            button.Enabled = true;
            Assert.Same(m_Normal, button.Image);

            var noDisabled = NewButton(m_Hot, m_Down, null);
            noDisabled.Enabled = false;
            Assert.Same(m_Down, noDisabled.Image);
        }

        [Fact]
        public void ToolTipIsSetOnlyWhileHovered()
        {
            var button = NewButton(m_Hot, m_Down, m_Disabled);
            button.ToolTip = "Press me";
            // m_tip is private, so it is read by reflection; if the field is renamed GetField
            // returns null and the test throws.
            var tip = (ToolTip)typeof(PictureButton)
                .GetField("m_tip", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(button);

            button.PointerEnters();
            Assert.Equal("Press me", tip.GetToolTip(button));
            button.PointerLeaves();
            // Leaving is expected to clear the text for this control rather than leave it set.
            Assert.Equal(string.Empty, tip.GetToolTip(button));
            button.PointerEnters();
            Assert.Equal("Press me", tip.GetToolTip(button));
        }
    }
}
