/*
 * Panel that shows one bold line of text, centred and scaled to the panel's height. The text is
 * pre-rendered with anti-aliasing into a premultiplied ARGB bitmap, which is rebuilt whenever
 * Label, TextSize or the panel size changes, and OnPaint only copies that bitmap. The Opaque style
 * skips background painting, since the bitmap covers the client area.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;
namespace IXNOZA.Media.Launcher
{
    public class TextPanel : System.Windows.Forms.Panel
    {

        private Bitmap mBackImage;
        

        public TextPanel()
        {

            // TextSize is a percentage of the client height; its setter already builds the bitmap
            // once, before the explicit call below.
            TextSize = 100;
            SetStyle(ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);
            setBackImage();
        }

        private void setBackImage()
        {

            if (mBackImage != null)
            {
                mBackImage.Dispose();
            }
            mBackImage = new Bitmap(this.ClientSize.Width, this.ClientSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            using (Graphics gr = Graphics.FromImage(mBackImage))
            {
                gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                using (var back = new SolidBrush(BackColor))
                    gr.FillRectangle(back, new Rectangle(0, 0, Width, Height));
                if (!string.IsNullOrEmpty(Label))
                {
                    // With TextSize 100 and a client height of 80 pixels the font is 80 pixels
                    // high; a TextSize of 50 gives 40 pixels.
                    float fontHeight = (float)ClientSize.Height * (float)TextSize / 100.0f;
                    using (var f = new Font(Font.FontFamily, fontHeight, FontStyle.Bold, GraphicsUnit.Pixel))
                    using (StringFormat format = new StringFormat())
                    using (var fore = new SolidBrush(ForeColor))
                    {
                        SizeF textSize = gr.MeasureString(Label, f);
                        // X centres the measured width, and Y is the vertical midpoint, on which
                        // LineAlignment.Center centres the text.
                        PointF locationToDraw = new PointF((ClientSize.Width - textSize.Width) / 2, ClientSize.Height / 2);
                        format.LineAlignment = StringAlignment.Center;
                        gr.DrawString(Label, f, fore, locationToDraw, format);
                    }
                }
            }
        }
        private string _label;
        public virtual string Label
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
                setBackImage();
                this.Invalidate();
            }
        }
        private int _textsize;
        public virtual int TextSize
        {
            get
            {
                return _textsize;
            }
            set
            {
                _textsize = value;
                setBackImage();
                this.Invalidate();
            }
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Only the cached bitmap is drawn here, so painting stays cheap and the text is never
            // re-rendered.
            e.Graphics.DrawImage(mBackImage, Point.Empty);
        }
        protected override void OnResize(EventArgs eventargs)
        {
            setBackImage();
            base.OnResize(eventargs);
        }
    }
}
