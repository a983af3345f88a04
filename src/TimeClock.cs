/*
 * A WinForms user control that shows an analog clock by stacking six bitmaps: a face, hour, minute
 * and second hands, a centre dot and a highlight overlay. On Load it loads the silver image set
 * and starts a one-second timer. Each tick, Draw composes a fresh BackgroundImage rotated to the
 * current time, then SetBits pushes that bitmap to the window through UpdateLayeredWindow with
 * per-pixel alpha. Right-clicking opens a menu whose items set Style, and Style swaps the shared
 * img1–img6 fields through SetStyle(int). Draw needs those fields loaded first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelreLix.Components
{
    /// <summary>
    ///   表针时钟
    /// </summary>
    public class TimeClock : UserControl
    {   Point oldPoint = new Point(0, 0);
        /// <summary>
        /// Backing field for Style. Its starting value does not load images; Load does that by
        /// calling SetStyle(1) directly.
        /// </summary>
        private ClockStyle style = ClockStyle.Default;
        public TimeClock()
        {
            InitializeComponent();
        }
        protected override void OnHandleCreated(EventArgs e)
        {
            // Sets the paint-related control styles once the window handle exists, before the base
            // handler raises HandleCreated.
            InitializeStyles();
            base.OnHandleCreated(e);
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container owns timer1 and contextMenuStrip1, so disposing it also
            // stops the tick that drives Draw.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码
        private IContainer components = null;
        /// <summary>
        /// Fires every 1000 ms once Load enables it; each tick redraws the whole clock.
        /// </summary>
        private Timer timer1;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem 银色ToolStripMenuItem;
        private ToolStripMenuItem 黑色ToolStripMenuItem;
        private ToolStripMenuItem 红色ToolStripMenuItem;
        private ToolStripMenuItem 花瓣ToolStripMenuItem;

        /// <summary>
        /// Designer wiring. The menu is not assigned to the ContextMenuStrip property;
        /// TimeClock_MouseUp shows it by hand.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.timer1 = new Timer(this.components);
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.银色ToolStripMenuItem = new ToolStripMenuItem();
            this.黑色ToolStripMenuItem = new ToolStripMenuItem();
            this.红色ToolStripMenuItem = new ToolStripMenuItem();
            this.花瓣ToolStripMenuItem = new ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.AutoSize = false;
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
            this.银色ToolStripMenuItem,
            this.黑色ToolStripMenuItem,
            this.红色ToolStripMenuItem,
            this.花瓣ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.ShowImageMargin = false;
            this.contextMenuStrip1.Size = new Size(70, 110);
            // 
            // 银色ToolStripMenuItem
            // 
            this.银色ToolStripMenuItem.AutoSize = false;
            this.银色ToolStripMenuItem.Name = "银色ToolStripMenuItem";
            this.银色ToolStripMenuItem.Size = new Size(80, 22);
            this.银色ToolStripMenuItem.Text = "银色";
            this.银色ToolStripMenuItem.Click += new EventHandler(this.银色ToolStripMenuItem_Click);
            // 
            // 黑色ToolStripMenuItem
            // 
            this.黑色ToolStripMenuItem.AutoSize = false;
            this.黑色ToolStripMenuItem.Name = "黑色ToolStripMenuItem";
            this.黑色ToolStripMenuItem.Size = new Size(80, 22);
            this.黑色ToolStripMenuItem.Text = "黑色";
            this.黑色ToolStripMenuItem.Click += new EventHandler(this.黑色ToolStripMenuItem_Click);
            // 
            // 红色ToolStripMenuItem
            // 
            this.红色ToolStripMenuItem.AutoSize = false;
            this.红色ToolStripMenuItem.Name = "红色ToolStripMenuItem";
            this.红色ToolStripMenuItem.Size = new Size(80, 22);
            this.红色ToolStripMenuItem.Text = "红色";
            this.红色ToolStripMenuItem.Click += new EventHandler(this.红色ToolStripMenuItem_Click);
            // 
            // 花瓣ToolStripMenuItem
            // 
            this.花瓣ToolStripMenuItem.AutoSize = false;
            this.花瓣ToolStripMenuItem.Name = "花瓣ToolStripMenuItem";
            this.花瓣ToolStripMenuItem.Size = new Size(80, 22);
            this.花瓣ToolStripMenuItem.Text = "花瓣";
            this.花瓣ToolStripMenuItem.Click += new EventHandler(this.花瓣ToolStripMenuItem_Click);
            // 
            // TimeClock
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "TimeClock";
            this.Size = new Size(130, 130);
            this.Load += new EventHandler(this.TimeClock_Load);
            this.MouseUp += new MouseEventHandler(this.TimeClock_MouseUp);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Default and Argent both map to image set 1, and any unlisted value also falls back to 1.
        /// Draw runs only from the timer tick, so new images appear at the next tick, up to a
        /// second later.
        /// </summary>
        public ClockStyle Style
        {
            get { return style; }
            set
            {
                style = value;
                this.Invalidate();
                switch (style)
                {
                    case ClockStyle.Default:
                        SetStyle(1);
                        break;
                    case ClockStyle.Argent:
                        SetStyle(1);
                        break;
                    case ClockStyle.Black:
                        SetStyle(2);
                        break;
                    case ClockStyle.Red:
                        SetStyle(3);
                        break;
                    case ClockStyle.Petal:
                        SetStyle(4);
                        break;
                    default:
                        SetStyle(1);
                        break;
                }
            }
        }
        /// <summary>
        /// Calls the inherited two-argument Control.SetStyle, not this class's SetStyle(int)
        /// overload.
        /// </summary>
        private void InitializeStyles()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.UpdateStyles();
        }
        /// <summary>
        /// Does nothing when BackgroundImage is null. Otherwise it scales the image to the control
        /// size and rejects any format that is not canonical with alpha. It selects a GDI bitmap
        /// into a memory DC compatible with the screen and calls UpdateLayeredWindow at the
        /// control's Left/Top position.
        /// </summary>
        public void SetBits()
        {
            if (this.BackgroundImage != null)
            {
                Bitmap bitmap = new Bitmap(this.BackgroundImage, this.Width, this.Height);
                if (!Image.IsCanonicalPixelFormat(bitmap.PixelFormat) || !Image.IsAlphaPixelFormat(bitmap.PixelFormat))
                    throw new ApplicationException("图片必须是32位带Alhpa通道的图片。");
                IntPtr oldBits = IntPtr.Zero;
                IntPtr screenDC = ClockWin32.GetDC(IntPtr.Zero);
                IntPtr hBitmap = IntPtr.Zero;
                IntPtr memDc = ClockWin32.CreateCompatibleDC(screenDC);

                try
                {
                    ClockWin32.Point topLoc = new ClockWin32.Point(this.Left, this.Top);
                    ClockWin32.Size bitMapSize = new ClockWin32.Size(this.Width, this.Height);
                    ClockWin32.BLENDFUNCTION blendFunc = new ClockWin32.BLENDFUNCTION();
                    ClockWin32.Point srcLoc = new ClockWin32.Point(0, 0);
                    // Uses a fully transparent background colour when building the GDI bitmap.
                    hBitmap = bitmap.GetHbitmap(Color.FromArgb(0));
                    oldBits = ClockWin32.SelectObject(memDc, hBitmap);
                    blendFunc.BlendOp = ClockWin32.AC_SRC_OVER;
                    // A constant alpha of 255 adds no fading, so visibility comes only from each
                    // pixel's own alpha (AC_SRC_ALPHA).
                    blendFunc.SourceConstantAlpha = 255;
                    blendFunc.AlphaFormat = ClockWin32.AC_SRC_ALPHA;
                    blendFunc.BlendFlags = 0;
                    ClockWin32.UpdateLayeredWindow(Handle, screenDC, ref topLoc, ref bitMapSize, memDc, ref srcLoc, 0, ref blendFunc, ClockWin32.ULW_ALPHA);
                }
                finally
                {
                    // oldBits is set only once hBitmap exists. The previous object is put back
                    // into memDc before the bitmap is deleted, because a GDI bitmap should not be
                    // deleted while it is selected into a DC.
                    if (hBitmap != IntPtr.Zero)
                    {
                        ClockWin32.SelectObject(memDc, oldBits);
                        ClockWin32.DeleteObject(hBitmap);
                    }
                    ClockWin32.ReleaseDC(IntPtr.Zero, screenDC);
                    ClockWin32.DeleteDC(memDc);
                    // Disposes the scaled managed copy; the control's BackgroundImage itself is
                    // not touched.
                    bitmap.Dispose();
                }
            }
        }
        /// <summary>
        /// Takes a snapshot of the current six images before replacing them. Every case from 1 to 4
        /// replaces all six, so comparing img1 alone is enough to detect a change. Any other number
        /// leaves the images as they are and disposes nothing.
        /// </summary>
        public void SetStyle(int Style)
        {
            Image[] oldImages = { img1, img2, img3, img4, img5, img6 };
            switch (Style)
            {
                case 1: //默认（银色）
                    img1 = new Bitmap(WelreLix.Components.Properties.Resources.system);
                    img2 = new Bitmap(WelreLix.Components.Properties.Resources.system_h);
                    img3 = new Bitmap(WelreLix.Components.Properties.Resources.system_m);
                    img4 = new Bitmap(WelreLix.Components.Properties.Resources.system_s);
                    img5 = new Bitmap(WelreLix.Components.Properties.Resources.system_dot);
                    img6 = new Bitmap(WelreLix.Components.Properties.Resources.system_highlights);
                    break;
                case 2: //传统（黑色）
                    img1 = new Bitmap(WelreLix.Components.Properties.Resources.trad);
                    img2 = new Bitmap(WelreLix.Components.Properties.Resources.trad_h);
                    img3 = new Bitmap(WelreLix.Components.Properties.Resources.trad_m);
                    img4 = new Bitmap(WelreLix.Components.Properties.Resources.trad_s);
                    img5 = new Bitmap(WelreLix.Components.Properties.Resources.trad_dot);
                    img6 = new Bitmap(WelreLix.Components.Properties.Resources.trad_highlights);
                    break;
                case 3: //修饰（红色）
                    img1 = new Bitmap(WelreLix.Components.Properties.Resources.modern);
                    img2 = new Bitmap(WelreLix.Components.Properties.Resources.modern_h);
                    img3 = new Bitmap(WelreLix.Components.Properties.Resources.modern_m);
                    img4 = new Bitmap(WelreLix.Components.Properties.Resources.modern_s);
                    img5 = new Bitmap(WelreLix.Components.Properties.Resources.modern_dot);
                    img6 = new Bitmap(WelreLix.Components.Properties.Resources.modern_highlights);
                    break;
                case 4: //花瓣
                    img1 = new Bitmap(WelreLix.Components.Properties.Resources.flower);
                    img2 = new Bitmap(WelreLix.Components.Properties.Resources.flower_h);
                    img3 = new Bitmap(WelreLix.Components.Properties.Resources.flower_m);
                    img4 = new Bitmap(WelreLix.Components.Properties.Resources.flower_s);
                    img5 = new Bitmap(WelreLix.Components.Properties.Resources.flower_dot);
                    img6 = new Bitmap(WelreLix.Components.Properties.Resources.flower_highlights);
                    break;
            }
            // Runs only after a real swap. On the first call all old entries are null and are
            // skipped.
            if (img1 != oldImages[0])
                foreach (Image oldImage in oldImages)
                    if (oldImage != null)
                        oldImage.Dispose();

        }
        /// <summary>
        /// Replaces BackgroundImage with a new bitmap of the control's size and disposes the
        /// previous one. It draws the face at its own size, then moves the origin to the centre so
        /// each hand image is centred there and rotated by its own angle.
        /// </summary>
        public void Draw()
        {
            int h = 0;
            int m = 0;
            int s = 0;

            h = DateTime.Now.Hour;
            m = DateTime.Now.Minute;
            s = DateTime.Now.Second;
            Image oldImage = this.BackgroundImage;
            this.BackgroundImage = new Bitmap(this.Width, this.Height);
            if (oldImage != null)
                oldImage.Dispose();
            Graphics newg = Graphics.FromImage(this.BackgroundImage);
            newg.DrawImage(img1, 0, 0, img1.Width, img1.Height);
            newg.TranslateTransform(this.Width / 2f, this.Height / 2f);
            // The hour hand moves 30° per hour plus a share for the minutes. At 14:30 that is
            // 30·14 + 30·0.5 = 435°, which is the same as 75°, halfway between 2 and 3.
            newg.RotateTransform(30 * h + 30 * (m / 60f));
            newg.DrawImage(img2, -img2.Width / 2, -img2.Height / 2, img2.Width, img2.Height);
            // Each rotation is undone right after its hand is drawn, so the next angle is measured
            // from the upright position.
            newg.RotateTransform(-30 * h - 30 * (m / 60f));
            // The minute hand turns 6° per minute, so m = 15 gives 90°.
            newg.RotateTransform(360 * (m / 60f));
            newg.DrawImage(img3, -img3.Width / 2, -img3.Height / 2, img3.Width, img3.Height);
            newg.RotateTransform(-360 * (m / 60f));
            // The second hand turns 6° per second, so s = 45 gives 270°.
            newg.RotateTransform(s * 360f / 60f);
            newg.DrawImage(img4, -img4.Width / 2, -img4.Height / 2, img4.Width, img4.Height);
            newg.RotateTransform(-s * 360f / 60f);
            // The centre dot is drawn unrotated, on top of all three hands.
            newg.DrawImage(img5, -img5.Width / 2, -img5.Height / 2, img5.Width, img5.Height);
            // Moves the origin back to the corner so the highlight lines up over the face, drawn
            // at the face's dimensions.
            newg.TranslateTransform(-(float)this.Width / 2, -(float)this.Height / 2);
            newg.DrawImage(img6, 0, 0, img1.Width, img1.Height);
            newg.Dispose();
            // The Graphics object is disposed first, so the bitmap is no longer being drawn on
            // when SetBits reads it.
            SetBits();
        }
        #region 时钟样式
        /// <summary>
        /// Default and Argent select the same images; see the Style setter.
        /// </summary>
        public enum ClockStyle
        {
            Default = 0,
            Argent = 1,
            Black = 2,
            Red = 3,
            Petal = 4,
        }
        #endregion

        #region 图片
        /// <summary>
        /// As Draw uses them: img1 is the face, img2 the hour hand, img3 the minute hand, img4 the
        /// second hand, img5 the centre dot and img6 the highlight. SetStyle replaces them as one
        /// set.
        /// </summary>
        Image img1;
        Image img2;
        Image img3;
        Image img4;
        Image img5;
        Image img6;
        #endregion


        #region 事件
        private void TimeClock_Load(object sender, EventArgs e)
        {
            // Loads images before the timer starts, so the first Draw, about a second later, never
            // sees null fields.
            SetStyle(1);
            timer1.Enabled = true;
        }
        /// <summary>
        /// 计时器触发
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            Draw();
        }
        /// <summary>
        /// “银色”时钟
        /// </summary>
        private void 银色ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gives the same images as the default style.
            Style = ClockStyle.Argent;
        }
        /// <summary>
        /// “黑色”时钟
        /// </summary>
        private void 黑色ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Style = ClockStyle.Black;
        }
        /// <summary>
        /// “红色”时钟
        /// </summary> 
        private void 红色ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Style = ClockStyle.Red;
        }
        /// <summary>
        /// “花瓣”时钟
        /// </summary> 
        private void 花瓣ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Style = ClockStyle.Petal;
        }
        /// <summary>
        /// 右击时钟，进入菜单
        /// </summary>
        private void TimeClock_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a right-button release opens the menu, placed at the click point in control
            // coordinates.
            if (e.Button == MouseButtons.Right)
            {
                contextMenuStrip1.Show(this, e.Location);
            }
        }
        #endregion
    }
}
