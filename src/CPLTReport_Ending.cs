/*
 * Builds the experiment result summary table in a DOCX report through the Novacode DocX library.
 * After a break and a title, one outer table is sized from the number of grade groups, from
 * whether monitor offset columns are shown and from whether unload rows are added. Its merged top
 * block holds a nested table laid out from HeaderLayout, rows 2 and 3 carry a two-level column
 * header, and one row per grade group follows, with two optional springback rows at the end. Every
 * cell gets centered "宋体" text at SignatureTop's font size, and merges are each followed by
 * deleting the extra paragraphs they leave behind.
 */
using Novacode;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SelvaDex
{
    public partial class CPLTReport : CPLTLayout
    {
        // 插入实验结果汇总表 DOCX
        private void insertTableSummary_Balance_DOCX(DocX document, string filename)
        {
            // The summary table starts after this break, so it does not run on from earlier
            // content.
            insertBreak(document, filename);

            CPLTTestInfo info = Controller.Data.CurTestInfo;
            // Each inner list is one grade group, and each group yields one data row further down.
            List<List<CPLTRecord>> listRecords = Controller.Data.GetRecordsByGrade(true, null);
            // A positive count adds two monitor columns to the outer table and fills them in the
            // header and data rows. Zero or less leaves the table at eight columns.
            int iMonitorOffset = Controller.Data.CurTestInfo.MonitorOffsetNum;

            // 页面长度 宽度
            double dInsideH1 = document.PageHeight - document.MarginTop - document.MarginBottom;
            double dInsideW1 = document.PageWidth - document.MarginLeft - document.MarginRight;

            string sTitle1 = string.Format(Properties.Resources.Content28, Titile.Text);

            // 插入标题
            insertTitle(document, sTitle1);
            // Reserves roughly two title lines of height out of the usable page height.
            dInsideH1 -= Titile.FontSize * 2;

            // There are two rows for the merged header block and two for the column header, then
            // one row per group, plus two springback rows when HaveUnLoad is set. For example, 3
            // groups with unload give 3 + 4 + 2 = 9 rows, indexed 0 to 8.
            int tableRow = listRecords.Count + 4 + (HaveUnLoad ? 2 : 0);
            // The eight base columns are: sequence number, control load, and three value/total
            // pairs. Monitor columns add a fourth pair at indices 8 and 9.
            int tableCol = 8 + (iMonitorOffset > 0 ? 2 : 0);
            Border tableBorder = new Border(BorderStyle.Tcbs_single, BorderSize.two, 0, Color.Black);

            // 插入表格
            Table table1 = document.InsertTable(tableRow, tableCol);
            table1.SetBorder(TableBorderType.InsideH, tableBorder);
            table1.SetBorder(TableBorderType.InsideV, tableBorder);
            table1.SetBorder(TableBorderType.Bottom, tableBorder);
            table1.SetBorder(TableBorderType.Left, tableBorder);
            table1.SetBorder(TableBorderType.Right, tableBorder);
            table1.SetBorder(TableBorderType.Top, tableBorder);
            table1.SetTableCellMargin(TableCellMarginType.left, 2);
            table1.SetTableCellMargin(TableCellMarginType.right, 2);

            // The usable width is split evenly across the columns and then scaled by 20 before
            // being passed to SetColumnWidth. The nested header table later recomputes this for
            // its own six columns.
            double fColumnWidth = dInsideW1 / tableCol * 20;
            // Every row of both tables uses this height, so it grows with the signature font size
            // and with CPITGlobal.Factor7.
            double fRowHeight = SignatureTop.FontSize * 2.5 * CPITGlobal.Factor7;
            // 行高 列宽 垂直居中
            for (int i = 0; i < tableRow; i++)
            {
                table1.Rows[i].Height = fRowHeight;
                for (int j = 0; j < tableCol; j++)
                {
                    table1.Rows[i].Cells[j].VerticalAlignment = VerticalAlignment.Center;
                }
            }
            for (int i = 0; i < tableCol; i++)
            {
                table1.SetColumnWidth(i, fColumnWidth);
            }


            dInsideH1 = dInsideH1 * CPITGlobal.Factor7 - fRowHeight * (tableRow- 2);

            Paragraph p = null;
            // Every paragraph written below uses this font together with SignatureTop.FontSize.
            FontFamily fm = new FontFamily("宋体");

            // 合并行
            for (int i = 0; i < tableCol; i++)
                table1.MergeCellsInColumn(i, 0, 1);
            // 合并列
            table1.Rows[0].MergeCells(0, tableCol - 1);
            // Rows 0 and 1 are first merged vertically in every column and then horizontally
            // across the full width. This turns them into one block whose first paragraph anchors
            // the nested header table.
            table1.Rows[1].MergeCells(0, tableCol - 1);


            #region 表头
            tableRow = 2;
            tableCol = 6;
            // The nested table is inserted before the merged block's first paragraph, so it sits
            // inside the outer table's top block. From here on, tableRow and tableCol describe
            // this 2×6 table, not the outer one.
            Table table2 = (table1.Rows[0].Cells[0].Paragraphs[0] as InsertBeforeOrAfter).InsertTableBeforeSelf(tableRow, tableCol);
            Border tableBorder_header = new Border(BorderStyle.Tcbs_single, BorderSize.two, 0, Color.Black);
            table2.SetBorder(TableBorderType.InsideH, tableBorder_header);
            table2.SetBorder(TableBorderType.InsideV, tableBorder_header);
            table2.SetTableCellMargin(TableCellMarginType.bottom, 0);
            table2.SetTableCellMargin(TableCellMarginType.left, 0);
            table2.SetTableCellMargin(TableCellMarginType.right, 0);
            table2.SetTableCellMargin(TableCellMarginType.top, 0);
            fColumnWidth = dInsideW1 / tableCol * 20;
            for (int i = 0; i < tableRow; i++)
            {
                table2.Rows[i].Height = fRowHeight;
                for (int j = 0; j < tableCol; j++)
                {
                    table2.Rows[i].Cells[j].VerticalAlignment = VerticalAlignment.Center;
                }
            }
            for (int i = 0; i < tableCol; i++)
            {
                table2.SetColumnWidth(i, fColumnWidth);
            }
            for (int i = 0; i < 2; i++)
            {
                // The number of HeaderLayout cells in a row picks how that row's six cells are
                // merged. Each label/value pair needs two cells.
                switch (HeaderLayout.Rows[i].Cells.Count)
                {
                    case 0://All
                        // With no header cells, the whole row becomes one merged cell. Merging six
                        // cells leaves six paragraphs, and removing index 1 five times keeps only
                        // the first.
                        table2.Rows[i].MergeCells(0, tableCol - 1);
                        (table2.Rows[i].Cells[0] as Cell).RemoveParagraphAt(1);
                        (table2.Rows[i].Cells[0] as Cell).RemoveParagraphAt(1);
                        (table2.Rows[i].Cells[0] as Cell).RemoveParagraphAt(1);
                        (table2.Rows[i].Cells[0] as Cell).RemoveParagraphAt(1);
                        (table2.Rows[i].Cells[0] as Cell).RemoveParagraphAt(1);
                        break;
                    case 1:
                        // A single header pair puts its label in cell 0 and its value across the
                        // merged cells 1 to 5. The four extra paragraphs from the merge are
                        // removed.
                        table2.Rows[i].MergeCells(1, tableCol - 1);
                        (table2.Rows[i].Cells[1] as Cell).RemoveParagraphAt(1);
                        (table2.Rows[i].Cells[1] as Cell).RemoveParagraphAt(1);
                        (table2.Rows[i].Cells[1] as Cell).RemoveParagraphAt(1);
                        (table2.Rows[i].Cells[1] as Cell).RemoveParagraphAt(1);
                        break;
                    case 2://主头
                        // Cells 4–5 are merged before 1–2 so that merging the lower pair does not
                        // shift the indices of the higher one. The row ends up as cells 0, [1–2],
                        // 3, [4–5], which gives two label/value pairs.
                        table2.Rows[i].MergeCells(4, 5);
                        (table2.Rows[i].Cells[4] as Cell).RemoveParagraphAt(1);
                        table2.Rows[i].MergeCells(1, 2);
                        (table2.Rows[i].Cells[1] as Cell).RemoveParagraphAt(1);
                        break;
                    // Three header pairs fill all six cells unmerged.
                    default://3,4全写
                        break;
                }
            }
            for (int k = 0; k < 2; k++)
            {
                int cellCount = table2.Rows[k].Cells.Count;
                // A row merged into a single cell (the zero-pair case) has a count of 1 and gets
                // no text.
                if (cellCount > 1)
                {
                    int num = 0;
                    for (int col = 0; col < HeaderLayout.Rows[k].Cells.Count; col++)
                    {
                        string name = HeaderLayout.Rows[k].Cells[col].CellName;
                        string value = HeaderLayout.Rows[k].Cells[col].FieldValue;
                        // Pair col writes its label into cell 2*col and its value into cell
                        // 2*col+1. This matches the merged layouts above: with two pairs, the
                        // value cells are the merged cells at indices 1 and 3.
                        p = (table2.Rows[k].Cells[2 * col + 0] as Cell).Paragraphs[0];
                        p.Append(name);
                        p.Font(fm);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;

                        p = (table2.Rows[k].Cells[2 * col + 1] as Cell).Paragraphs[0];
                        p.Append(value);
                        p.Font(fm);
                        p.FontSize(SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                        num++;
                    }
                }
            }
            #endregion

            // 重复表头
            Row r1 = (table1.Rows[2] as Row);
            int index = 2;
            // Row 2 holds the group headings, and row 3 holds the sub-headings under each
            // value/total pair. Row 3 stays unmerged, so its cell indices match the data columns.
            p = (r1.Cells[0] as Cell).Paragraphs[0];
            p.Append(Properties.Resources.Content29);
            p.Font(fm);
            p.FontSize(SignatureTop.FontSize);
            p.Alignment = Alignment.center;

            p = (r1.Cells[1] as Cell).Paragraphs[0];
            p.Append(string.Format(Properties.Resources.Content23, info.UnitName));
            p.Font(fm);
            p.FontSize(SignatureTop.FontSize);
            p.Alignment = Alignment.center;

            p = (r1.Cells[2] as Cell).Paragraphs[0];
            p.Append(Properties.Resources.Content30);
            p.Font(fm);
            p.FontSize(SignatureTop.FontSize);
            p.Alignment = Alignment.center;

            // Every pair's first sub-column gets Content33 and its second gets Content34. The same
            // two labels repeat under each heading written to row 2.
            p = (table1.Rows[2 + 1].Cells[2] as Cell).Paragraphs[0];
            p.Append(Properties.Resources.Content33);
            p.Font(fm);
            p.FontSize(SignatureTop.FontSize);
            p.Alignment = Alignment.center;

            p = (table1.Rows[2 + 1].Cells[3] as Cell).Paragraphs[0];
            p.Append(Properties.Resources.Content34);
            p.Font(fm);
            p.FontSize(SignatureTop.FontSize);
            p.Alignment = Alignment.center;

            p = (r1.Cells[4] as Cell).Paragraphs[0];
            p.Append(Properties.Resources.Content32);
            p.Font(fm);
            p.FontSize(SignatureTop.FontSize);
            p.Alignment = Alignment.center;

            p = (table1.Rows[index + 1].Cells[4] as Cell).Paragraphs[0];
            p.Append(Properties.Resources.Content33);
            p.Font(fm);
            p.FontSize(SignatureTop.FontSize);
            p.Alignment = Alignment.center;

            p = (table1.Rows[index + 1].Cells[5] as Cell).Paragraphs[0];
            p.Append(Properties.Resources.Content34);
            p.Font(fm);
            p.FontSize(SignatureTop.FontSize);
            p.Alignment = Alignment.center;

            p = (r1.Cells[6] as Cell).Paragraphs[0];
            p.Append(Properties.Resources.Content31);
            p.Font(fm);
            p.FontSize(SignatureTop.FontSize);
            p.Alignment = Alignment.center;

            p = (table1.Rows[index + 1].Cells[6] as Cell).Paragraphs[0];
            p.Append(Properties.Resources.Content33);
            p.Font(fm);
            p.FontSize(SignatureTop.FontSize);
            p.Alignment = Alignment.center;

            p = (table1.Rows[index + 1].Cells[7] as Cell).Paragraphs[0];
            p.Append(Properties.Resources.Content34);
            p.Font(fm);
            p.FontSize(SignatureTop.FontSize);
            p.Alignment = Alignment.center;

            // The monitor heading and its sub-headings are written only when the extra columns
            // exist. Otherwise cells 8 and 9 would not exist.
            if (iMonitorOffset > 0)
            {
                p = (r1.Cells[8] as Cell).Paragraphs[0];
                p.Append(Properties.Resources.Content55);
                p.Font(fm);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                p = (table1.Rows[index + 1].Cells[8] as Cell).Paragraphs[0];
                p.Append(Properties.Resources.Content33);
                p.Font(fm);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                p = (table1.Rows[index + 1].Cells[9] as Cell).Paragraphs[0];
                p.Append(Properties.Resources.Content34);
                p.Font(fm);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                r1.MergeCells(8, 9);
                (r1.Cells[8] as Cell).RemoveParagraphAt(1);
            }
            // Row 2's pairs are merged from right to left, from 8–9 (when present) down to 2–3, so
            // the indices of pairs not yet merged stay valid. Each two-cell merge leaves one extra
            // paragraph, which is removed.
            r1.MergeCells(6, 7);
                (r1.Cells[6] as Cell).RemoveParagraphAt(1);
            r1.MergeCells(4, 5);
                (r1.Cells[4] as Cell).RemoveParagraphAt(1);
            r1.MergeCells(2, 3);
                (r1.Cells[2] as Cell).RemoveParagraphAt(1);           
            // Columns 0 and 1 are merged vertically over rows 2 and 3. Their headings in row 2
            // therefore span both header rows, while the empty cells in row 3 are absorbed.
            table1.MergeCellsInColumn(1, index, index + 1);
            table1.MergeCellsInColumn(0, index, index + 1);

            #region 表内容

            int rows = index + 2;
            // col1 is a row index despite its name. Starting it one row above the data means that
            // with no groups, the unload block's first increment still lands on row 4.
            int col1 = rows - 1;
            for (int i = 0; i < listRecords.Count; i++)
            {
                // Group i goes into row 4 + i. For example, with 3 groups, the data rows are 4, 5
                // and 6.
                col1 = rows + i;
                p = (table1.Rows[col1].Cells[0] as Cell).Paragraphs[0];
                p.Append((i + 1).ToString());
                p.Font(fm);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                p = (table1.Rows[col1].Cells[1] as Cell).Paragraphs[0];
                // The control load comes from the group's first record and uses the system's
                // configured display format. Every other value is read from the group's last
                // record.
                p.Append(listRecords[i][0].ControlLoad.ToString(Controller.SystemConfig.SysControlLoadDisplayFormat));
                p.Font(fm);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                // Each group needs at least one record, since both index 0 and Count - 1 are read.
                // Times are shown with no decimals and averages with two.
                int iCount = listRecords[i].Count;
                p = (table1.Rows[col1].Cells[2] as Cell).Paragraphs[0];
                p.Append(listRecords[i][iCount - 1].GradeTime.ToString("F0"));
                p.Font(fm);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                p = (table1.Rows[col1].Cells[3] as Cell).Paragraphs[0];
                p.Append(listRecords[i][iCount - 1].TotalTime.ToString("F0"));
                p.Font(fm);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                p = (table1.Rows[col1].Cells[4] as Cell).Paragraphs[0];
                p.Append(listRecords[i][iCount - 1].DownGradeAverage.ToString("F2"));
                p.Font(fm);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                p = (table1.Rows[col1].Cells[5] as Cell).Paragraphs[0];
                p.Append(listRecords[i][iCount - 1].DownTotalAverage.ToString("F2"));
                p.Font(fm);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                p = (table1.Rows[col1].Cells[6] as Cell).Paragraphs[0];
                p.Append(listRecords[i][iCount - 1].UpGradeAverage.ToString("F2"));
                p.Font(fm);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                p = (table1.Rows[col1].Cells[7] as Cell).Paragraphs[0];
                p.Append(listRecords[i][iCount - 1].UpTotalAverage.ToString("F2"));
                p.Font(fm);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                // This matches the two extra columns added to tableCol when the monitor offset
                // count is positive.
                if(iMonitorOffset > 0)
                {
                    p = (table1.Rows[col1].Cells[8] as Cell).Paragraphs[0];
                    p.Append(listRecords[i][iCount - 1].MonitorGradeAverage.ToString("F2"));
                    p.Font(fm);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;

                    p = (table1.Rows[col1].Cells[9] as Cell).Paragraphs[0];
                    p.Append(listRecords[i][iCount - 1].MonitorTotalAverage.ToString("F2"));
                    p.Font(fm);
                    p.FontSize(SignatureTop.FontSize);
                    p.Alignment = Alignment.center;
                }

            }

            // These two rows exist only because tableRow reserved two extra rows under the same
            // HaveUnLoad condition.
            if (HaveUnLoad)
            {
                float ld = 0, ap = 0, sp = 0;
                
                // This moves to the row right after the last data row. With 3 groups, it is row 7,
                // and the second springback row is row 8.
                ++col1;
                // Springback set 0 supplies the three values shown across this row. Its third
                // value uses the same resource format as set 1's.
                Controller.Data.GetSpringback(0, out ld, out ap, out sp);
                p = (table1.Rows[col1].Cells[0] as Cell).Paragraphs[0];
                p.Append(string.Format(Properties.Resources.Content57, ld));
                p.Font(fm);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                p = (table1.Rows[col1].Cells[3] as Cell).Paragraphs[0];
                p.Append(string.Format(Properties.Resources.Content58, ap));
                p.Font(fm);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                p = (table1.Rows[col1].Cells[6] as Cell).Paragraphs[0];
                p.Append(string.Format(Properties.Resources.Content39, sp));
                p.Font(fm);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                (table1.Rows[col1] as Row).MergeCells(6, 7);
                (table1.Rows[col1].Cells[6] as Cell).RemoveParagraphAt(1);
                (table1.Rows[col1] as Row).MergeCells(3, 5);
                (table1.Rows[col1].Cells[3] as Cell).RemoveParagraphAt(1);
                (table1.Rows[col1].Cells[3] as Cell).RemoveParagraphAt(1);
                (table1.Rows[col1] as Row).MergeCells(0, 2);
                (table1.Rows[col1].Cells[0] as Cell).RemoveParagraphAt(1);
                (table1.Rows[col1].Cells[0] as Cell).RemoveParagraphAt(1);

                 ++col1;
                // Springback set 1 fills the second row with the same layout and merges. Only its
                // first two labels differ from set 0's row.
                Controller.Data.GetSpringback(1, out ld, out ap, out sp);
                p = (table1.Rows[col1].Cells[0] as Cell).Paragraphs[0];
                p.Append(string.Format(Properties.Resources.Content59, ld));
                p.Font(fm);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                p = (table1.Rows[col1].Cells[3] as Cell).Paragraphs[0];
                p.Append(string.Format(Properties.Resources.Content60, ap));
                p.Font(fm);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                p = (table1.Rows[col1].Cells[6] as Cell).Paragraphs[0];
                p.Append(string.Format(Properties.Resources.Content39, sp));
                p.Font(fm);
                p.FontSize(SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                (table1.Rows[col1] as Row).MergeCells(6, 7);
                (table1.Rows[col1].Cells[6] as Cell).RemoveParagraphAt(1);
                (table1.Rows[col1] as Row).MergeCells(3, 5);
                (table1.Rows[col1].Cells[3] as Cell).RemoveParagraphAt(1);
                (table1.Rows[col1].Cells[3] as Cell).RemoveParagraphAt(1);
                (table1.Rows[col1] as Row).MergeCells(0, 2);
                (table1.Rows[col1].Cells[0] as Cell).RemoveParagraphAt(1);
                (table1.Rows[col1].Cells[0] as Cell).RemoveParagraphAt(1);
            }


            #endregion

        }
    }
}
