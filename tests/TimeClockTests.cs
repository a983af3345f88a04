/*
 * Runs xUnit tests on a TimeClock hosted in a form that is shown on screen. xUnit builds a new
 * instance of this class for every test, so each test gets its own form and clock, and Dispose
 * tears them down. The tests reach private fields through reflection with Field, and they call the
 * protected OnMouseUp directly with MouseUp. They check the timer-driven drawing, how skins are
 * loaded for each style, the right-click menu and the SetBits call.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WelreLix.Components.Tests
{
    /// <summary>
    ///   TimeClock 放在窗体中时的各项功能
    /// </summary>
    public class TimeClockTests : IDisposable
    {
        private Form form = new Form();
        private TimeClock clock = new TimeClock();

        public TimeClockTests()
        {
            form.Controls.Add(clock);
            // Show creates the window handles, and DoEvents processes the pending messages so the
            // control is fully set up before any assertion runs.
            form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            // Disposing the form also disposes the clock, because the clock is in the form's
            // Controls collection.
            form.Dispose();
        }

        private object Field(string name)
        {
            // GetField returns null for an unknown name, so a misspelled field fails here with
            // NullReferenceException instead of a clear assertion.
            return typeof(TimeClock).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(clock);
        }

        private void MouseUp(MouseButtons button)
        {
            // Calling OnMouseUp through reflection skips real mouse input; the event args give one
            // click at point (10, 10).
            MethodInfo onMouseUp = typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic);
            onMouseUp.Invoke(clock, new object[] { new MouseEventArgs(button, 1, 10, 10, 0) });
            Application.DoEvents();
        }

        [Fact]
        public void TimerDrawsTheClockAtTheControlsSize()
        {
            // Keeps processing messages for up to five seconds, waiting for the timer to draw the
            // first image.
            DateTime end = DateTime.Now.AddSeconds(5);
            while (clock.BackgroundImage == null && DateTime.Now < end)
            {
                Application.DoEvents();
            }
            Assert.NotNull(clock.BackgroundImage);
            Assert.Equal(clock.Size, clock.BackgroundImage.Size);
            Image previous = clock.BackgroundImage;
            clock.Draw();
            // The old image must already be disposed after Draw, because reading Width from a
            // disposed Image throws ArgumentException.
            Assert.Throws<ArgumentException>(() => previous.Width);
        }

        [Fact]
        public void StyleLoadsItsSkinAndUndefinedValuesFallBackToSkin1()
        {
            object before = Field("img1");
            clock.Style = TimeClock.ClockStyle.Petal;
            Assert.NotSame(before, Field("img1"));
            before = Field("img1");
            // 99 is not a defined ClockStyle value, but img1 is still expected to be replaced, so
            // an undefined style must still load a skin.
            clock.Style = (TimeClock.ClockStyle)99;
            Assert.NotSame(before, Field("img1"));
            clock.Draw();
            Assert.NotNull(clock.BackgroundImage);
        }

        [Fact]
        public void SetStyleOutside1To4LeavesTheImages()
        {
            object before = Field("img6");
            // 5 is out of range, so img6 must remain the very same object; a valid 4 must then
            // replace it.
            clock.SetStyle(5);
            Assert.Same(before, Field("img6"));
            clock.SetStyle(4);
            Assert.NotSame(before, Field("img6"));
        }

        [Fact]
        public void RightMouseUpOpensTheMenuWhoseItemsSetStyle()
        {
            ContextMenuStrip menu = (ContextMenuStrip)Field("contextMenuStrip1");
            MouseUp(MouseButtons.Right);
            Assert.True(menu.Visible);
            // The menu items must appear in this order, and clicking item i must set Style to
            // styles[i].
            string[] texts = { "银色", "黑色", "红色", "花瓣" };
            TimeClock.ClockStyle[] styles = { TimeClock.ClockStyle.Argent, TimeClock.ClockStyle.Black, TimeClock.ClockStyle.Red, TimeClock.ClockStyle.Petal };
            for (int i = 0; i < texts.Length; i++)
            {
                Assert.Equal(texts[i], menu.Items[i].Text);
                menu.Items[i].PerformClick();
                Assert.Equal(styles[i], clock.Style);
            }
        }

        [Fact]
        public void OtherButtonsOpenNoMenu()
        {
            MouseUp(MouseButtons.Left);
            MouseUp(MouseButtons.Middle);
            Assert.False(((ContextMenuStrip)Field("contextMenuStrip1")).Visible);
        }

        [Fact]
        public void SetBitsHandsA32BitImageToTheWindowAndSkipsNoImage()
        {
            // new Bitmap(width, height) defaults to 32bppArgb. The test passes only if SetBits
            // throws nothing, both with that image and with no image.
            clock.BackgroundImage = new Bitmap(clock.Width, clock.Height);
            clock.SetBits();
            clock.BackgroundImage = null;
            clock.SetBits();
        }
    }
}
