// Stand-in for the Novacode DocX library (not served by any registry here); writes .docx through DocumentFormat.OpenXml.
// Units as the callers use them: page size and margins in points, column widths and cell margins in twips,
// row heights and picture sizes in pixels (96 dpi), font sizes in points.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;

namespace Novacode
{
    public enum DocumentTypes { Document }
    /// <summary>
    /// Only left and center exist here, unlike the DocX library, whose Alignment also has right and
    /// both; Paragraph.Alignment turns every value other than center into left.
    /// </summary>
    public enum Alignment { left, center }
    public enum BorderStyle { Tcbs_single }
    public enum BorderSize { one, two }
    public enum TableBorderType { Top, Bottom, Left, Right, InsideH, InsideV }
    public enum VerticalAlignment { Center }
    public enum Orientation { Portrait, Landscape }
    public enum PageNumberFormat { normal }
    // The callers use both spellings; Left/LeftMar and Right/RightMar set the same cell margins as left/right.
    public enum TableCellMarginType { left, right, top, bottom, Left, Right, Top, Bottom, LeftMar, RightMar }

    public class Border
    {
        internal readonly uint Size, Space;
        internal readonly string Color;

        public Border(BorderStyle tcbs, BorderSize size, int space, Color color)
        {
            Size = size == BorderSize.one ? 4u : 8u; // eighths of a point
            Space = (uint)space;
            Color = string.Format("{0:X2}{1:X2}{2:X2}", color.R, color.G, color.B);
        }
    }

    public class PageLayout
    {
        readonly DocX doc;
        internal PageLayout(DocX doc) { this.doc = doc; }

        public Orientation Orientation
        {
            set
            {
                var size = doc.Size;
                bool landscape = value == Orientation.Landscape;
                size.Orient = landscape ? W.PageOrientationValues.Landscape : W.PageOrientationValues.Portrait;
                if (landscape != size.Width.Value > size.Height.Value)
                {
                    uint w = size.Width.Value;
                    size.Width = size.Height.Value;
                    size.Height = w;
                }
            }
        }
    }

    public class Headers { public Header odd { get; internal set; } }
    public class Footers { public Footer odd { get; internal set; } }

    public class Image
    {
        readonly string id;
        internal Image(string id) { this.id = id; }
        public Picture CreatePicture(int height, int width) { return new Picture(id, width, height); }
    }

    public class Picture
    {
        internal readonly string Id;
        internal readonly long Cx, Cy; // EMU

        internal Picture(string id, int width, int height)
        {
            Id = id;
            Cx = Math.Max(1, width) * 9525L;
            Cy = Math.Max(1, height) * 9525L;
        }
    }

    public class DocX : IDisposable
    {
        readonly MemoryStream buffer = new MemoryStream();
        readonly string path;
        readonly Stream stream;
        readonly WordprocessingDocument package;

        DocX(string path, Stream stream)
        {
            this.path = path;
            this.stream = stream;
            package = WordprocessingDocument.Create(buffer, WordprocessingDocumentType.Document);
            // The last section follows on from a section closed before it; a page break or a new section starts its page.
            package.AddMainDocumentPart().Document = new W.Document(new W.Body(new W.SectionProperties(
                new W.SectionType { Val = W.SectionMarkValues.Continuous },
                new W.PageSize { Width = 11906, Height = 16838 }, // A4
                new W.PageMargin { Top = 1440, Bottom = 1440, Left = 1800, Right = 1800, Header = 851, Footer = 992, Gutter = 0 })));
            Headers = new Headers();
            Footers = new Footers();
            PageLayout = new PageLayout(this);
        }

        public static DocX Create(string filename, DocumentTypes documentType = DocumentTypes.Document) { return new DocX(filename, null); }
        public static DocX Create(Stream stream, DocumentTypes documentType = DocumentTypes.Document) { return new DocX(null, stream); }

        MainDocumentPart Main { get { return package.MainDocumentPart; } }
        W.Body Body { get { return Main.Document.Body; } }
        W.SectionProperties Section { get { return Body.GetFirstChild<W.SectionProperties>(); } }
        internal W.PageSize Size { get { return Section.GetFirstChild<W.PageSize>(); } }
        W.PageMargin Mar { get { return Section.GetFirstChild<W.PageMargin>(); } }

        public Headers Headers { get; private set; }
        public Footers Footers { get; private set; }
        public PageLayout PageLayout { get; private set; }

        public float PageWidth { get { return Size.Width.Value / 20f; } set { Size.Width = (uint)Math.Round(value * 20); } }
        public float PageHeight { get { return Size.Height.Value / 20f; } set { Size.Height = (uint)Math.Round(value * 20); } }
        public float MarginTop { get { return Mar.Top.Value / 20f; } set { Mar.Top = (int)Math.Round(value * 20); } }
        public float MarginBottom { get { return Mar.Bottom.Value / 20f; } set { Mar.Bottom = (int)Math.Round(value * 20); } }
        public float MarginLeft { get { return Mar.Left.Value / 20f; } set { Mar.Left = (uint)Math.Round(value * 20); } }
        public float MarginRight { get { return Mar.Right.Value / 20f; } set { Mar.Right = (uint)Math.Round(value * 20); } }

        T Append<T>(T e) where T : OpenXmlElement
        {
            Body.InsertBefore(e, Section);
            return e;
        }

        public Paragraph InsertParagraph() { return new Paragraph(this, Append(new W.Paragraph())); }

        public Table InsertTable(int rowCount, int columnCount) { return new Table(this, Append(NewTable(rowCount, columnCount))); }

        internal W.Table NewTable(int rows, int cols)
        {
            string w = ((Size.Width.Value - Mar.Left.Value - Mar.Right.Value) / cols).ToString();
            var grid = new W.TableGrid();
            for (int c = 0; c < cols; c++) grid.Append(new W.GridColumn { Width = w });
            var table = new W.Table(new W.TableProperties(
                new W.TableWidth { Width = "0", Type = W.TableWidthUnitValues.Auto },
                new W.TableLayout { Type = W.TableLayoutValues.Fixed }), grid);
            for (int r = 0; r < rows; r++)
            {
                var row = new W.TableRow();
                for (int c = 0; c < cols; c++)
                    row.Append(new W.TableCell(new W.TableCellProperties(
                        new W.TableCellWidth { Width = w, Type = W.TableWidthUnitValues.Dxa }), new W.Paragraph()));
                table.Append(row);
            }
            return table;
        }

        // A paragraph ending a section that has the given page size and margins and starts as told.
        static W.Paragraph SectionMark(W.SectionProperties layout, W.SectionMarkValues start)
        {
            return new W.Paragraph(new W.ParagraphProperties(new W.SectionProperties(
                new W.SectionType { Val = start },
                layout.GetFirstChild<W.PageSize>().CloneNode(true),
                layout.GetFirstChild<W.PageMargin>().CloneNode(true))));
        }

        static W.SectionProperties Mark(OpenXmlElement e)
        {
            var p = e as W.Paragraph;
            return p == null || p.ParagraphProperties == null ? null : p.ParagraphProperties.GetFirstChild<W.SectionProperties>();
        }

        // Closes what was written since the last section as a section with this document's page layout.
        public void InsertSection()
        {
            var last = Body.Elements().LastOrDefault(e => e != Section);
            if (last != null && Mark(last) == null) Append(SectionMark(Section, W.SectionMarkValues.Continuous));
        }

        // Copies the body of remote (with its pictures) as a section with remote's page layout, starting on a new page.
        // Right after a page break it follows on; that break goes when the page size changes (which starts a new page itself).
        public void InsertDocument(DocX remote, bool append = true)
        {
            var content = remote.Body.ChildElements.Where(e => e != remote.Section).Select(e => e.CloneNode(true)).ToList();
            var tail = Body.Elements().TakeWhile(e => e != Section).Reverse().SkipWhile(e => e is W.Paragraph && !e.Descendants<W.Run>().Any()).FirstOrDefault();
            bool afterBreak = append && tail is W.Paragraph && tail.InnerText.Length == 0
                && tail.Descendants<W.Break>().Any(b => b.Type != null && b.Type.Value == W.BreakValues.Page);
            if (afterBreak)
            {
                var size = (Body.Elements().SkipWhile(e => e != tail).Select(Mark).FirstOrDefault(m => m != null) ?? Section).GetFirstChild<W.PageSize>();
                if (size.Width.Value != remote.Size.Width.Value || size.Height.Value != remote.Size.Height.Value) tail.Remove();
            }
            if (append) InsertSection();
            content.Add(SectionMark(remote.Section, afterBreak ? W.SectionMarkValues.Continuous : W.SectionMarkValues.NextPage));
            var ids = new Dictionary<string, string>();
            foreach (var e in content)
            {
                foreach (var r in e.Descendants().Where(d => d is W.HeaderReference || d is W.FooterReference).ToList()) r.Remove();
                foreach (var blip in e.Descendants<DocumentFormat.OpenXml.Drawing.Blip>())
                {
                    string id;
                    if (!ids.TryGetValue(blip.Embed.Value, out id))
                    {
                        var src = (ImagePart)remote.Main.GetPartById(blip.Embed.Value);
                        var dst = Main.AddImagePart(src.ContentType);
                        using (var s = src.GetStream()) dst.FeedData(s);
                        ids[blip.Embed.Value] = id = Main.GetIdOfPart(dst);
                    }
                    blip.Embed = id;
                }
            }
            var before = append ? Section : Body.FirstChild;
            foreach (var e in content) Body.InsertBefore(e, before);
        }

        public Image AddImage(string filename)
        {
            byte[] data = File.ReadAllBytes(filename);
            var part = Main.AddImagePart(ImageType(data));
            using (var s = new MemoryStream(data)) part.FeedData(s);
            return new Image(Main.GetIdOfPart(part));
        }

        static ImagePartType ImageType(byte[] d)
        {
            if (d.Length > 3 && d[0] == 0x89 && d[1] == 'P') return ImagePartType.Png;
            if (d.Length > 3 && d[0] == 0xFF && d[1] == 0xD8) return ImagePartType.Jpeg;
            if (d.Length > 3 && d[0] == 'G' && d[1] == 'I') return ImagePartType.Gif;
            if (d.Length > 3 && d[0] == 'B' && d[1] == 'M') return ImagePartType.Bmp;
            if (d.Length > 3 && d[0] == 0xD7 && d[1] == 0xCD) return ImagePartType.Wmf;
            return ImagePartType.Emf;
        }

        /// <summary>
        /// The DocX library's AddHeaders creates default, even and first headers; this stub creates
        /// only the default one, held in odd, and a second call does nothing once it exists.
        /// </summary>
        public void AddHeaders()
        {
            if (Headers.odd != null) return;
            var part = Main.AddNewPart<HeaderPart>();
            part.Header = new W.Header(new W.Paragraph());
            Headers.odd = new Header(this, part.Header);
            Section.PrependChild(new W.HeaderReference { Type = W.HeaderFooterValues.Default, Id = Main.GetIdOfPart(part) });
        }

        /// <summary>
        /// As with AddHeaders, only the default footer is created here, where the DocX library also
        /// creates even and first footers.
        /// </summary>
        public void AddFooters()
        {
            if (Footers.odd != null) return;
            var part = Main.AddNewPart<FooterPart>();
            part.Footer = new W.Footer(new W.Paragraph());
            Footers.odd = new Footer(this, part.Footer);
            Section.PrependChild(new W.FooterReference { Type = W.HeaderFooterValues.Default, Id = Main.GetIdOfPart(part) });
        }

        public void Save()
        {
            // A section closed at the very end of the body becomes the last section itself (no empty page after it).
            var last = Body.Elements().LastOrDefault(e => e != Section);
            var mark = last != null && last.ChildElements.Count == 1 ? Mark(last) : null;
            if (mark != null)
            {
                foreach (var e in Section.Elements().Where(e => e is W.SectionType || e is W.PageSize || e is W.PageMargin).ToList()) e.Remove();
                foreach (var e in mark.Elements().Where(e => e is W.SectionType || e is W.PageSize || e is W.PageMargin)) Section.Append(e.CloneNode(true));
                last.Remove();
            }
            // Every section shows this document's header and footer.
            var refs = Section.Elements().Where(e => e is W.HeaderReference || e is W.FooterReference).ToList();
            foreach (var s in Body.Elements().Select(Mark).Where(m => m != null))
                if (!s.Elements<W.HeaderReference>().Any() && !s.Elements<W.FooterReference>().Any())
                    for (int i = refs.Count - 1; i >= 0; i--) s.PrependChild(refs[i].CloneNode(true));
            uint n = 1;
            foreach (var d in Body.Descendants<DW.DocProperties>()) d.Id = n++;

            Main.Document.Save();
            foreach (var h in Main.HeaderParts) h.Header.Save();
            foreach (var f in Main.FooterParts) f.Footer.Save();
            if (path != null)
            {
                using (var file = File.Create(path)) package.Clone(file).Dispose();
            }
            else
            {
                stream.SetLength(0);
                package.Clone(stream).Dispose();
            }
        }

        public void Dispose()
        {
            package.Dispose();
            buffer.Dispose();
        }
    }
}
