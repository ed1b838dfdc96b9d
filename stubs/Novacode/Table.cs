// Stand-in for the Novacode DocX library (not served by any registry here); writes .docx through DocumentFormat.OpenXml.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DocumentFormat.OpenXml;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Novacode
{
    public class InsertBeforeOrAfter
    {
        internal readonly DocX Doc;
        internal readonly OpenXmlElement Element;

        internal InsertBeforeOrAfter(DocX doc, OpenXmlElement element)
        {
            Doc = doc;
            Element = element;
        }

        public Table InsertTableBeforeSelf(int rowCount, int columnCount)
        {
            return new Table(Doc, Element.InsertBeforeSelf(Doc.NewTable(rowCount, columnCount)));
        }

        public void InsertPageBreakAfterSelf()
        {
            Element.InsertAfterSelf(new W.Paragraph(new W.Run(new W.Break { Type = W.BreakValues.Page })));
        }
    }

    public class Paragraph : InsertBeforeOrAfter
    {
        const string PictureXml = "<w:drawing xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\">"
            + "<wp:inline xmlns:wp=\"http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing\"><wp:extent cx=\"{1}\" cy=\"{2}\"/>"
            + "<wp:docPr id=\"1\" name=\"Picture\"/><a:graphic xmlns:a=\"http://schemas.openxmlformats.org/drawingml/2006/main\">"
            + "<a:graphicData uri=\"http://schemas.openxmlformats.org/drawingml/2006/picture\">"
            + "<pic:pic xmlns:pic=\"http://schemas.openxmlformats.org/drawingml/2006/picture\"><pic:nvPicPr><pic:cNvPr id=\"0\" name=\"Picture\"/><pic:cNvPicPr/></pic:nvPicPr>"
            + "<pic:blipFill><a:blip xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\" r:embed=\"{0}\"/><a:stretch><a:fillRect/></a:stretch></pic:blipFill>"
            + "<pic:spPr><a:xfrm><a:off x=\"0\" y=\"0\"/><a:ext cx=\"{1}\" cy=\"{2}\"/></a:xfrm><a:prstGeom prst=\"rect\"><a:avLst/></a:prstGeom></pic:spPr>"
            + "</pic:pic></a:graphicData></a:graphic></wp:inline></w:drawing>";

        internal Paragraph(DocX doc, W.Paragraph p) : base(doc, p) { }

        W.Paragraph P { get { return (W.Paragraph)Element; } }
        W.ParagraphProperties Props { get { return P.ParagraphProperties ?? (P.ParagraphProperties = new W.ParagraphProperties()); } }

        public string Text { get { return string.Concat(P.Descendants<W.Text>().Select(t => t.Text)); } }

        public Alignment Alignment
        {
            set { Props.Justification = new W.Justification { Val = value == Alignment.center ? W.JustificationValues.Center : W.JustificationValues.Left }; }
        }

        // centimetres
        public float IndentationFirstLine { set { Props.Indentation = new W.Indentation { FirstLine = ((int)Math.Round(value * 567)).ToString() }; } }

        // points
        public float LineSpacingBefore { set { Props.SpacingBetweenLines = new W.SpacingBetweenLines { Before = ((int)Math.Round(value * 20)).ToString() }; } }

        public Paragraph Append(string text)
        {
            P.Append(new W.Run(new W.Text(text) { Space = SpaceProcessingModeValues.Preserve }));
            return this;
        }

        // Font, size and bold apply to all the text of the paragraph.
        Paragraph Format(Action<W.RunProperties> set)
        {
            // In the DocX library, Font, FontSize and Bold format only the text of the last
            // Append; here every run already in the paragraph takes the format, including text
            // appended earlier and the runs of pictures and page fields.
            foreach (var r in P.Descendants<W.Run>()) set(r.RunProperties ?? (r.RunProperties = new W.RunProperties()));
            return this;
        }

        public Paragraph Font(FontFamily fontFamily)
        {
            string n = fontFamily.Name;
            return Format(r => r.RunFonts = new W.RunFonts { Ascii = n, HighAnsi = n, EastAsia = n, ComplexScript = n });
        }

        public Paragraph FontSize(double fontSize)
        {
            string v = ((int)Math.Round(fontSize * 2)).ToString();
            return Format(r =>
            {
                r.FontSize = new W.FontSize { Val = v };
                r.FontSizeComplexScript = new W.FontSizeComplexScript { Val = v };
            });
        }

        public Paragraph Bold() { return Format(r => r.Bold = new W.Bold()); }

        public Paragraph AppendPicture(Picture picture)
        {
            P.Append(new W.Run(new W.Drawing(string.Format(PictureXml, picture.Id, picture.Cx, picture.Cy))));
            return this;
        }

        public void AppendPageNumber(PageNumberFormat format) { AppendField(" PAGE "); }
        public void AppendPageCount(PageNumberFormat format) { AppendField(" NUMPAGES "); }

        void AppendField(string instruction)
        {
            P.Append(new W.SimpleField(new W.Run(new W.Text("1"))) { Instruction = instruction });
        }
    }

    public class Container
    {
        internal readonly DocX Doc;
        internal readonly OpenXmlElement Element;

        internal Container(DocX doc, OpenXmlElement element)
        {
            Doc = doc;
            Element = element;
        }

        public List<Paragraph> Paragraphs { get { return Element.Elements<W.Paragraph>().Select(p => new Paragraph(Doc, p)).ToList(); } }

        public bool RemoveParagraphAt(int index)
        {
            var paragraphs = Element.Elements<W.Paragraph>().ToList();
            if (index < 0 || index >= paragraphs.Count) return false;
            paragraphs[index].Remove();
            return true;
        }
    }

    public class Header : Container
    {
        internal Header(DocX doc, W.Header header) : base(doc, header) { }
        public Paragraph InsertParagraph() { return new Paragraph(Doc, Element.AppendChild(new W.Paragraph())); }
    }

    public class Footer : Container
    {
        internal Footer(DocX doc, W.Footer footer) : base(doc, footer) { }
        public Paragraph InsertParagraph() { return new Paragraph(Doc, Element.AppendChild(new W.Paragraph())); }
    }

    public class Cell : Container
    {
        internal Cell(DocX doc, W.TableCell cell) : base(doc, cell) { }

        public VerticalAlignment VerticalAlignment
        {
            set { ((W.TableCell)Element).TableCellProperties.TableCellVerticalAlignment = new W.TableCellVerticalAlignment { Val = W.TableVerticalAlignmentValues.Center }; }
        }
    }

    public class Row
    {
        readonly DocX doc;
        readonly W.TableRow row;

        internal Row(DocX doc, W.TableRow row)
        {
            this.doc = doc;
            this.row = row;
        }

        public List<Cell> Cells { get { return row.Elements<W.TableCell>().Select(c => new Cell(doc, c)).ToList(); } }

        // pixels
        public double Height
        {
            set
            {
                var pr = row.TableRowProperties ?? (row.TableRowProperties = new W.TableRowProperties());
                pr.RemoveAllChildren<W.TableRowHeight>();
                pr.Append(new W.TableRowHeight { Val = (uint)Math.Max(0, Math.Round(value * 15)), HeightType = W.HeightRuleValues.AtLeast });
            }
        }

        internal static int Span(W.TableCell c)
        {
            var span = c.TableCellProperties.GridSpan;
            return span == null ? 1 : span.Val.Value;
        }

        // Joins the cells into the first one, which takes their paragraphs, grid columns and width.
        public void MergeCells(int startIndex, int endIndex)
        {
            var cells = row.Elements<W.TableCell>().ToList();
            var first = cells[startIndex];
            int span = Span(first), width = int.Parse(first.TableCellProperties.TableCellWidth.Width.Value);
            for (int i = startIndex + 1; i <= endIndex; i++)
            {
                span += Span(cells[i]);
                width += int.Parse(cells[i].TableCellProperties.TableCellWidth.Width.Value);
                foreach (var e in cells[i].Elements().Where(e => !(e is W.TableCellProperties)).ToList())
                {
                    e.Remove();
                    first.Append(e);
                }
                cells[i].Remove();
            }
            first.TableCellProperties.GridSpan = new W.GridSpan { Val = span };
            first.TableCellProperties.TableCellWidth = new W.TableCellWidth { Width = width.ToString(), Type = W.TableWidthUnitValues.Dxa };
        }
    }

    public class Table
    {
        readonly DocX doc;
        readonly W.Table table;

        internal Table(DocX doc, W.Table table)
        {
            this.doc = doc;
            this.table = table;
        }

        W.TableProperties Props { get { return table.GetFirstChild<W.TableProperties>(); } }

        public List<Row> Rows { get { return table.Elements<W.TableRow>().Select(r => new Row(doc, r)).ToList(); } }

        public void SetBorder(TableBorderType borderType, Border border)
        {
            var b = Props.TableBorders ?? (Props.TableBorders = new W.TableBorders());
            switch (borderType)
            {
                case TableBorderType.Top: b.TopBorder = Line(new W.TopBorder(), border); break;
                case TableBorderType.Bottom: b.BottomBorder = Line(new W.BottomBorder(), border); break;
                case TableBorderType.Left: b.LeftBorder = Line(new W.LeftBorder(), border); break;
                case TableBorderType.Right: b.RightBorder = Line(new W.RightBorder(), border); break;
                case TableBorderType.InsideH: b.InsideHorizontalBorder = Line(new W.InsideHorizontalBorder(), border); break;
                case TableBorderType.InsideV: b.InsideVerticalBorder = Line(new W.InsideVerticalBorder(), border); break;
            }
        }

        static T Line<T>(T line, Border border) where T : W.BorderType
        {
            line.Val = W.BorderValues.Single;
            line.Size = border.Size;
            line.Space = border.Space;
            line.Color = border.Color;
            return line;
        }

        // The first cell keeps its content, the cells below it are emptied.
        public void MergeCellsInColumn(int columnIndex, int startRow, int endRow)
        {
            var rows = table.Elements<W.TableRow>().ToList();
            for (int r = startRow; r <= endRow; r++)
            {
                var cell = rows[r].Elements<W.TableCell>().ElementAt(columnIndex);
                cell.TableCellProperties.VerticalMerge = new W.VerticalMerge { Val = r == startRow ? W.MergedCellValues.Restart : W.MergedCellValues.Continue };
                if (r == startRow) continue;
                foreach (var e in cell.Elements().Where(e => !(e is W.TableCellProperties)).ToList()) e.Remove();
                cell.Append(new W.Paragraph());
            }
        }

        // twips
        public void SetTableCellMargin(TableCellMarginType type, double margin)
        {
            var m = Props.TableCellMarginDefault ?? (Props.TableCellMarginDefault = new W.TableCellMarginDefault());
            short w = (short)Math.Round(margin);
            switch (type)
            {
                case TableCellMarginType.left:
                case TableCellMarginType.Left:
                case TableCellMarginType.LeftMar:
                    m.TableCellLeftMargin = new W.TableCellLeftMargin { Width = w, Type = W.TableWidthValues.Dxa };
                    break;
                case TableCellMarginType.right:
                case TableCellMarginType.Right:
                case TableCellMarginType.RightMar:
                    m.TableCellRightMargin = new W.TableCellRightMargin { Width = w, Type = W.TableWidthValues.Dxa };
                    break;
                case TableCellMarginType.top:
                case TableCellMarginType.Top:
                    m.TopMargin = new W.TopMargin { Width = w.ToString(), Type = W.TableWidthUnitValues.Dxa };
                    break;
                default:
                    m.BottomMargin = new W.BottomMargin { Width = w.ToString(), Type = W.TableWidthUnitValues.Dxa };
                    break;
            }
        }

        // twips; sets the grid column and the cells that start in it without spanning further.
        public void SetColumnWidth(int index, double width)
        {
            string w = ((int)Math.Round(width)).ToString();
            table.GetFirstChild<W.TableGrid>().Elements<W.GridColumn>().ElementAt(index).Width = w;
            foreach (var row in table.Elements<W.TableRow>())
            {
                int column = 0;
                foreach (var cell in row.Elements<W.TableCell>())
                {
                    int span = Row.Span(cell);
                    if (column == index && span == 1)
                        cell.TableCellProperties.TableCellWidth = new W.TableCellWidth { Width = w, Type = W.TableWidthUnitValues.Dxa };
                    column += span;
                }
            }
        }
    }
}
