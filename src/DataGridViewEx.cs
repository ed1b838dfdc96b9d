/*
 * Both effects are custom painting in OnCellPainting. A column-header cell inside a registered
 * span is split into a top half showing its slice of the span text and a bottom half showing its
 * own header. A data cell in a listed column blanks its text and bottom border when the
 * neighbouring cells hold equal values. Each span change and each scroll invalidates the whole
 * control, so every cell of a span is redrawn with fresh offsets.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SelvaDex
{
    /// <summary>
    /// 表格：可在相邻列上方绘制合并表头（AddSpanHeader），并把 MergeColumnNames 中各列上下相邻的相同值合并显示
    /// </summary>
    public class DataGridViewEx : DataGridView
    {
        /// <summary>
        /// A span covers Count adjacent columns starting at column index First, with Text centred
        /// over all of them.
        /// </summary>
        private class SpanInfo
        {
            public int First;
            public int Count;
            public string Text;
        }

        /// <summary>
        /// Spans are kept in insertion order; if spans overlap, the first one added wins for a
        /// column.
        /// </summary>
        private readonly List<SpanInfo> _spans = new List<SpanInfo>();

        public Color MergeColumnHeaderBackColor { get; set; } = SystemColors.Control;

        public List<string> MergeColumnNames { get; } = new List<string>();

        public void AddSpanHeader(int firstColumn, int columnCount, string text)
        {
            _spans.Add(new SpanInfo { First = firstColumn, Count = columnCount, Text = text });
            Invalidate();
        }

        public void ClearSpanInfo()
        {
            _spans.Clear();
            Invalidate();
        }

        /// <summary>
        /// Horizontal scrolling changes where each header cell sits relative to its span, so every
        /// slice is repainted.
        /// </summary>
        protected override void OnScroll(ScrollEventArgs e)
        {
            base.OnScroll(e);
            Invalidate();
        }

        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);
            // A negative column index is the row-header column and is left to default painting;
            // row index -1 is the column-header row.
            if (e.Handled || e.ColumnIndex < 0) return;
            if (e.RowIndex == -1)
                paintSpanHeader(e);
            else if (MergeColumnNames.Contains(Columns[e.ColumnIndex].Name))
                paintMergedCell(e);
        }

        private void paintSpanHeader(DataGridViewCellPaintingEventArgs e)
        {
            SpanInfo span = _spans.Find(s => e.ColumnIndex >= s.First && e.ColumnIndex < s.First + s.Count);
            if (span == null) return;
            Rectangle cell = e.CellBounds;
            int half = cell.Height / 2;
            using (Brush back = new SolidBrush(MergeColumnHeaderBackColor))
            using (Pen grid = new Pen(GridColor))
            {
                e.Graphics.FillRectangle(back, cell);
                // 下半部分：本列标题
                Rectangle lower = new Rectangle(cell.X, cell.Y + half, cell.Width, cell.Height - half);
                TextRenderer.DrawText(e.Graphics, Columns[e.ColumnIndex].HeaderText, e.CellStyle.Font, lower, e.CellStyle.ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
                e.Graphics.DrawLine(grid, cell.Left, cell.Top + half, cell.Right, cell.Top + half);
                e.Graphics.DrawLine(grid, cell.Right - 1, cell.Top + half, cell.Right - 1, cell.Bottom);
                e.Graphics.DrawLine(grid, cell.Left, cell.Bottom - 1, cell.Right, cell.Bottom - 1);
                if (e.ColumnIndex == span.First + span.Count - 1 || e.ColumnIndex == Columns.Count - 1)
                    e.Graphics.DrawLine(grid, cell.Right - 1, cell.Top, cell.Right - 1, cell.Top + half);
                // 上半部分：合并表头，跨越整个区间
                int left = cell.Left - widthOf(span.First, e.ColumnIndex);
                Rectangle upper = new Rectangle(left, cell.Y, widthOf(span.First, span.First + span.Count), half);
                e.Graphics.SetClip(new Rectangle(cell.X, cell.Y, cell.Width, half));
                TextRenderer.DrawText(e.Graphics, span.Text, e.CellStyle.Font, upper, e.CellStyle.ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                e.Graphics.ResetClip();
            }
            e.Handled = true;
        }

        private int widthOf(int first, int end)
        {
            int width = 0;
            // The end index is exclusive, and hidden columns add 0.
            for (int i = first; i < end && i < Columns.Count; i++)
            {
                width += Columns[i].Visible ? Columns[i].Width : 0;
            }
            return width;
        }

        private void paintMergedCell(DataGridViewCellPaintingEventArgs e)
        {
            string value = (e.Value ?? "").ToString();
            // A null value counts as an empty string, so null and "" cells merge with each other.
            bool sameAsUp = e.RowIndex > 0 && value == (Rows[e.RowIndex - 1].Cells[e.ColumnIndex].Value ?? "").ToString();
            bool sameAsDown = e.RowIndex < Rows.Count - 1 && value == (Rows[e.RowIndex + 1].Cells[e.ColumnIndex].Value ?? "").ToString();
            if (!sameAsUp && !sameAsDown) return;
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
            using (Brush back = new SolidBrush(selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor))
            using (Pen grid = new Pen(GridColor))
            {
                e.Graphics.FillRectangle(back, e.CellBounds);
                e.Graphics.DrawLine(grid, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);
                // For values A, A, A in a column, the first cell draws the text, the middle one
                // draws neither text nor a bottom line, and the last one draws only the bottom
                // line.
                if (!sameAsDown)
                    e.Graphics.DrawLine(grid, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right, e.CellBounds.Bottom - 1);
                if (!sameAsUp)
                    TextRenderer.DrawText(e.Graphics, value, e.CellStyle.Font, e.CellBounds,
                        selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            e.Handled = true;
        }
    }
}
