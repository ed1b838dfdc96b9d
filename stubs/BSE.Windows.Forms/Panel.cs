// Stand-in for the BSE.Windows.Forms panel library (no registry serves it): a Panel with a caption bar
// that shows its Text over a gradient, the colour and caption properties the main form's designer sets,
// and the Splitter it names. Expanding and collapsing are not needed by any caller and are not drawn.
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BSE.Windows.Forms
{
    public enum PanelStyle { Default, Office2007 }

    public class PanelColors
    {
        public Color BorderColor { get; set; }
        public Color CaptionCloseIcon { get; set; }
        public Color CaptionExpandIcon { get; set; }
        public Color CaptionGradientBegin { get; set; }
        public Color CaptionGradientEnd { get; set; }
        public Color CaptionGradientMiddle { get; set; }
        public Color CaptionSelectedGradientBegin { get; set; }
        public Color CaptionSelectedGradientEnd { get; set; }
        public Color CaptionText { get; set; }
        public Color CollapsedCaptionText { get; set; }
        public Color ContentGradientBegin { get; set; }
        public Color ContentGradientEnd { get; set; }
        public Color InnerBorderColor { get; set; }
    }

    public class Splitter : System.Windows.Forms.Splitter
    {
        public Splitter()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
    }

    public class Panel : System.Windows.Forms.Panel
    {
        private int _captionHeight = 25;
        private Font _captionFont = SystemFonts.CaptionFont;

        public Panel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Padding = new Padding(1, _captionHeight, 1, 1);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PanelColors CustomColors { get; } = new PanelColors();
        /// <summary>
        /// PanelStyle and Image are only stored here and nothing reads them, so the caption draws
        /// the same for either style and shows no image, unlike the library's panel, which draws
        /// the style it is given and the image in its caption.
        /// </summary>
        public PanelStyle PanelStyle { get; set; }
        public Splitter AssociatedSplitter { get; set; }
        public Image Image { get; set; }
        public bool ShowExpandIcon { get; set; }
        public string ToolTipTextCloseIcon { get; set; }
        public string ToolTipTextExpandIconPanelCollapsed { get; set; }
        public string ToolTipTextExpandIconPanelExpanded { get; set; }

        public Font CaptionFont
        {
            get { return _captionFont; }
            set { _captionFont = value; Invalidate(); }
        }

        public int CaptionHeight
        {
            get { return _captionHeight; }
            set { _captionHeight = value; Padding = new Padding(1, value, 1, 1); Invalidate(); }
        }

        [Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle caption = new Rectangle(0, 0, Width, _captionHeight);
            if (caption.Width <= 0 || caption.Height <= 0) return;
            using (LinearGradientBrush brush = new LinearGradientBrush(caption, CustomColors.CaptionGradientBegin, CustomColors.CaptionGradientEnd, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, caption);
            }
            TextRenderer.DrawText(e.Graphics, Text, _captionFont, new Rectangle(6, 0, Width - 12, _captionHeight), CustomColors.CaptionText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
            using (Pen pen = new Pen(CustomColors.BorderColor))
            {
                e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                e.Graphics.DrawLine(pen, 0, _captionHeight - 1, Width, _captionHeight - 1);
            }
        }
    }
}
