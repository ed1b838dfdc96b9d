/*
 * Writes a load-grade summary table into a DocX report: a break, a title built from Titile.Text,
 * then a six-column table. Rows 0 and 1 hold label/value pairs from HeaderLayout, and rows 2 and 3
 * hold the column headings. Each load grade from Controller.Data takes one row from row 4 on, and
 * a final springback row is added when HaveUnLoad is set. Data rows come from the grade records,
 * or from WELNERIAFrmMain.SummaryDataSourceTable when SummaryDataModified is set. From row 2 on,
 * text goes in before a row's merges, and merges run right to left, so the cell indices used stay
 * those of the unmerged row.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Data;
using Novacode;
using System.Windows.Forms;
using System.Collections.Generic;

namespace SelvaDex
{
    public partial class CPLTReport : CPLTLayout
    {
        private void insertTableSummary_Down_DOCX(Novacode.DocX document,string filename)
        {
            NorriRa.WriteLine("CPLTReport.insertTableSummary_Down_DOCX Controller.Data [{0}]", NorriRa.GetMemoryAddress(Controller.Data));
            insertBreak(document,filename);
            CPLTTestInfo tempTestInfo = Controller.Data.CurTestInfo;
            // Yields one record list per load grade. Its count fixes the number of data rows, and
            // each inner list needs at least one record, because both its first and last entries
            // are read below.
            List<List<CPLTRecord>> tempGrades = Controller.Data.GetRecordsByGrade(true, null);
            if (data4InsertTableSummary_Down_DOCX != null)
            {
                NorriRa.WriteLine("CPLTReport.insertTableSummary_Down_DOCX Controller.Data Object.ReferenceEquals [{0}] ", ((object)data4InsertTableSummary_Down_DOCX == (object)Controller.Data));
            }
            // Keeps a reference to the data object this table was built from. The check above only
            // passes to NorriRa.WriteLine whether it is the same instance as on the previous call,
            // and the check below compares it with WELNERIAFrmMain.data4RefreshTableSummaryData.
            data4InsertTableSummary_Down_DOCX = Controller.Data;
            if (WELNERIAFrmMain.data4RefreshTableSummaryData != null)
            {
                NorriRa.WriteLine("CPLTReport.data4InsertTableSummary_Down_DOCX WELNERIAFrmMain.data4RefreshTableSummaryData Object.ReferenceEquals [{0}] ", ((object)data4InsertTableSummary_Down_DOCX == (object)WELNERIAFrmMain.data4RefreshTableSummaryData));
            }
            double usedheight = document.PageHeight - document.MarginTop - document.MarginBottom;
            double usedwidth = document.PageWidth - document.MarginLeft - document.MarginRight;
            string content = string.Format(Properties.Resources.Content28, Titile.Text);
            insertTitle(document,content);
            usedheight -= Titile.FontSize * 2;
            // There are four fixed rows (two header-info rows and two heading rows), plus one per
            // grade, plus one springback row when HaveUnLoad is set; e.g. 5 grades with unloading
            // give 5 + 4 + 1 = 10 rows.
            int rowCount = tempGrades.Count + 4 + (HaveUnLoad?1:0);
            int columnCount = 6;
            // The same single black border is applied to the four outer edges and to the inside
            // grid lines.
            Border border = new Border(Novacode.BorderStyle.Tcbs_single, BorderSize.two, 0, Color.Black);
            Table table = document.InsertTable(rowCount, columnCount);
            table.SetBorder(TableBorderType.InsideH, border);
            table.SetBorder(TableBorderType.InsideV, border);
            table.SetBorder(TableBorderType.Top, border);
            table.SetBorder(TableBorderType.Bottom, border);
            table.SetBorder(TableBorderType.Left, border);
            table.SetBorder(TableBorderType.Right, border);
            table.SetTableCellMargin(TableCellMarginType.left, 2);
            table.SetTableCellMargin(TableCellMarginType.right, 2);
            // Splits the usable page width evenly over the six columns and scales it by 20; e.g. a
            // usable width of 480 gives 480 / 6 * 20 = 1600 per column.
            double width = usedwidth / columnCount * 20;
            // Row height follows the font size that every cell's text uses, scaled by
            // CPITGlobal.Factor7; e.g. a font size of 12 gives 12 * 2.5 = 30 before the factor.
            double height = SignatureTop.FontSize * 2.5 * CPITGlobal.Factor7;
            // Every row gets the same height, and each cell is vertically centred before any
            // merging takes place.
            for (int j = 0; j < rowCount; j++)
            {
                table.Rows[j].Height = height;
                for (int cellIndex = 0; cellIndex < columnCount; cellIndex++)
                {
                    table.Rows[j].Cells[cellIndex].VerticalAlignment = VerticalAlignment.Center;
                }
            }
            for (int i = 0; i < columnCount; i++)
            {
                table.SetColumnWidth(i, width);
            }
            usedheight = usedheight * CPITGlobal.Factor7 - height * (rowCount - 2);
            Paragraph paragraph = null;
            // Created once and passed to every paragraph, then disposed at the end. The
            // constructor throws ArgumentException if this font family is not installed.
            System.Drawing.FontFamily fontFamily = new System.Drawing.FontFamily("宋体");
            // Rows 0 and 1 are shaped by how many HeaderLayout cells the row has, each becoming a
            // label/value pair. With 0, the whole row becomes one cell. With 1, cell 0 stays and
            // cells 1-5 become one value cell. With 2, cells 4-5 merge and then 1-2, right pair
            // first so index 4 still names the original cell, leaving four cells. With 3, all six
            // cells stay. Only these four counts have a case.
            for (int rowindex = 0; rowindex < 2; rowindex++)
            {
                switch (HeaderLayout.Rows[rowindex].Cells.Count)
                {
                    case 0:
                        // The removals that follow, one for each cell merged in beyond the first,
                        // trim the merged cell down to the single paragraph at index 0, which the
                        // fill loop writes into.
                        table.Rows[rowindex].MergeCells(0, columnCount - 1);
                        table.Rows[rowindex].Cells[0].RemoveParagraphAt(1);
                        table.Rows[rowindex].Cells[0].RemoveParagraphAt(1);
                        table.Rows[rowindex].Cells[0].RemoveParagraphAt(1);
                        table.Rows[rowindex].Cells[0].RemoveParagraphAt(1);
                        table.Rows[rowindex].Cells[0].RemoveParagraphAt(1);
                        break;
                    case 1:
                        table.Rows[rowindex].MergeCells(1, columnCount - 1);
                        table.Rows[rowindex].Cells[1].RemoveParagraphAt(1); 
                        table.Rows[rowindex].Cells[1].RemoveParagraphAt(1);
                        table.Rows[rowindex].Cells[1].RemoveParagraphAt(1);
                        table.Rows[rowindex].Cells[1].RemoveParagraphAt(1);
                        break;
                    case 2:
                        table.Rows[rowindex].MergeCells(4, 5);
                        table.Rows[rowindex].Cells[4].RemoveParagraphAt(1);
                        table.Rows[rowindex].MergeCells(1, 2);
                        table.Rows[rowindex].Cells[1].RemoveParagraphAt(1);
                        break;
                    case 3:
                        break;
                }
            }
            //在此填充数据
            for (int x = 0; x < 2; x++)
            {
                // A row merged into a single cell (no HeaderLayout cells) gets no text. Otherwise
                // header cell i fills label cell 2*i and value cell 2*i+1 of the already merged
                // row; e.g. with two header cells the row has four cells, so the pairs land in
                // cells 0/1 and 2/3.
                int cc = table.Rows[x].Cells.Count;
                if (cc > 1)
                {
                    int tableGridIndex = 0;
                    for (int i = 0; i < HeaderLayout.Rows[x].Cells.Count; i++)
                    {
                        string cellName = HeaderLayout.Rows[x].Cells[i].CellName;
                        string fieldValue = HeaderLayout.Rows[x].Cells[i].FieldValue;
                        paragraph = table.Rows[x].Cells[2 * i].Paragraphs[0];
                        paragraph.Append(cellName);
                        paragraph.Font(fontFamily);
                        paragraph.FontSize(SignatureTop.FontSize);
                        paragraph.Alignment = Alignment.center;

                        paragraph = table.Rows[x].Cells[2 * i + 1].Paragraphs[0];
                        paragraph.Append(fieldValue);
                        paragraph.Font(fontFamily);
                        paragraph.FontSize(SignatureTop.FontSize);
                        paragraph.Alignment = Alignment.center;
                        tableGridIndex++;
                    }
                }
            }
            // Row 2 carries the main headings. Cells 2-5 of row 3 get alternating
            // Content33/Content34 sub-headings under the two headings that will span columns 2-3
            // and 4-5.
            int rowindex2 = 2;
            paragraph = table.Rows[rowindex2].Cells[0].Paragraphs[0];
            paragraph.Append(Properties.Resources.Content29);
            paragraph.Font(fontFamily);
            paragraph.FontSize(SignatureTop.FontSize);
            paragraph.Alignment = Alignment.center; 

            paragraph = table.Rows[rowindex2].Cells[1].Paragraphs[0];
            paragraph.Append(string.Format(Properties.Resources.Content23, tempTestInfo.UnitName));
            paragraph.Font(fontFamily);
            paragraph.FontSize(SignatureTop.FontSize);
            paragraph.Alignment = Alignment.center; 

            paragraph = table.Rows[rowindex2].Cells[2].Paragraphs[0];
            paragraph.Append(Properties.Resources.Content30);
            paragraph.Font(fontFamily);
            paragraph.FontSize(SignatureTop.FontSize);
            paragraph.Alignment = Alignment.center; 

            paragraph = table.Rows[rowindex2].Cells[4].Paragraphs[0];
            // The heading over columns 4 and 5 depends on TestType, matching the Up or Down
            // averages written in the data rows.
            paragraph.Append(TestType == ETestType.UP_AXIS ? Properties.Resources.Content31 : Properties.Resources.Content32);
            paragraph.Font(fontFamily);
            paragraph.FontSize(SignatureTop.FontSize);
            paragraph.Alignment = Alignment.center; 

            paragraph = table.Rows[rowindex2 + 1].Cells[2].Paragraphs[0];
            paragraph.Append(Properties.Resources.Content33);
            paragraph.Font(fontFamily);
            paragraph.FontSize(SignatureTop.FontSize);
            paragraph.Alignment = Alignment.center;

            paragraph = table.Rows[rowindex2 + 1].Cells[3].Paragraphs[0];
            paragraph.Append(Properties.Resources.Content34);
            paragraph.Font(fontFamily);
            paragraph.FontSize(SignatureTop.FontSize);
            paragraph.Alignment = Alignment.center;

            paragraph = table.Rows[rowindex2 + 1].Cells[4].Paragraphs[0];
            paragraph.Append(Properties.Resources.Content33);
            paragraph.Font(fontFamily);
            paragraph.FontSize(SignatureTop.FontSize);
            paragraph.Alignment = Alignment.center;

            paragraph = table.Rows[rowindex2 + 1].Cells[5].Paragraphs[0];
            paragraph.Append(Properties.Resources.Content34);
            paragraph.Font(fontFamily);
            paragraph.FontSize(SignatureTop.FontSize);
            paragraph.Alignment = Alignment.center;
            //将2、3行相关单元格进行合并，并删除其余单元格                       
            table.Rows[rowindex2].MergeCells(4, 5); table.Rows[rowindex2].Cells[4].RemoveParagraphAt(1);
            table.Rows[rowindex2].MergeCells(2, 3); table.Rows[rowindex2].Cells[2].RemoveParagraphAt(1);
            // Columns 1 and 0 are then joined vertically across rows 2 and 3, so the Content29
            // cell and the unit-name cell span both heading rows.
            table.MergeCellsInColumn(1, rowindex2, rowindex2 + 1);
            table.MergeCellsInColumn(0, rowindex2, rowindex2 + 1);
            // While the summary has not been edited, the values come straight from the grade
            // records.
            if (WELNERIAFrmMain.SummaryDataModified == false)
            {
                rowindex2 = 4;
                NorriRa.WriteLine("CPLTReport tempGrades.Count={0}", tempGrades.Count);
                // For each grade: column 0 is the 1-based grade number and column 1 is the first
                // record's ControlLoad in the configured display format. Columns 2 and 3 are the
                // last record's GradeTime and TotalTime with no decimals. Columns 4 and 5 are its
                // Up or Down averages with two decimals, chosen by TestType. E.g. a grade with 3
                // records reads index 2 for everything except the load, and an empty grade list
                // throws here.
                for (int i = 0; i < tempGrades.Count; i++)
                {
                    int row = rowindex2 + i;
                    paragraph = table.Rows[row].Cells[0].Paragraphs[0];
                    paragraph.Append((i + 1).ToString());
                    paragraph.Font(fontFamily);
                    paragraph.FontSize(SignatureTop.FontSize);
                    paragraph.Alignment = Alignment.center;
                    paragraph = table.Rows[row].Cells[1].Paragraphs[0];
                    paragraph.Append(tempGrades[i][0].ControlLoad.ToString(Controller.SystemConfig.SysControlLoadDisplayFormat));
                    NorriRa.WriteLine("CPLTReport tempGrades[{0}][0].ControlLoad={1}", i, tempGrades[i][0].ControlLoad);
                    paragraph.Font(fontFamily);
                    paragraph.FontSize(SignatureTop.FontSize);
                    paragraph.Alignment = Alignment.center;
                    int recordCount = tempGrades[i].Count;
                    paragraph = table.Rows[row].Cells[2].Paragraphs[0];
                    paragraph.Append(tempGrades[i][recordCount - 1].GradeTime.ToString("F0"));
                    NorriRa.WriteLine("CPLTReport tempGrades[{0}][{1}].GradeTime={2}", i, recordCount - 1, tempGrades[i][recordCount - 1].GradeTime);
                    paragraph.Font(fontFamily);
                    paragraph.FontSize(SignatureTop.FontSize);
                    paragraph.Alignment = Alignment.center;
                    paragraph = table.Rows[row].Cells[3].Paragraphs[0];
                    paragraph.Append(tempGrades[i][recordCount - 1].TotalTime.ToString("F0"));
                    NorriRa.WriteLine("CPLTReport tempGrades[{0}][{1}].TotalTime={2}", i, recordCount - 1, tempGrades[i][recordCount - 1].TotalTime);
                    paragraph.Font(fontFamily);
                    paragraph.FontSize(SignatureTop.FontSize);
                    paragraph.Alignment = Alignment.center;
                    if (TestType == ETestType.UP_AXIS)
                    {
                        paragraph = table.Rows[row].Cells[4].Paragraphs[0];
                        paragraph.Append(tempGrades[i][recordCount - 1].UpGradeAverage.ToString("F2"));
                        NorriRa.WriteLine("CPLTReport tempGrades[{0}][{1}].UpGradeAverage={2}", i, recordCount - 1, tempGrades[i][recordCount - 1].UpGradeAverage);
                        paragraph.Font(fontFamily);
                        paragraph.FontSize(SignatureTop.FontSize);
                        paragraph.Alignment = Alignment.center;
                        paragraph = table.Rows[row].Cells[5].Paragraphs[0];
                        paragraph.Append(tempGrades[i][recordCount - 1].UpTotalAverage.ToString("F2"));
                        NorriRa.WriteLine("CPLTReport tempGrades[{0}][{1}].UpTotalAverage={2}", i, recordCount - 1, tempGrades[i][recordCount - 1].UpTotalAverage);
                        paragraph.Font(fontFamily);
                        paragraph.FontSize(SignatureTop.FontSize);
                        paragraph.Alignment = Alignment.center;
                    }
                    else
                    {
                        paragraph = table.Rows[row].Cells[4].Paragraphs[0];
                        paragraph.Append(tempGrades[i][recordCount - 1].DownGradeAverage.ToString("F2"));
                        NorriRa.WriteLine("CPLTReport tempGrades[{0}][{1}].DownGradeAverage={2}", i, recordCount - 1, tempGrades[i][recordCount - 1].DownGradeAverage);
                        paragraph.Font(fontFamily);
                        paragraph.FontSize(SignatureTop.FontSize);
                        paragraph.Alignment = Alignment.center;

                        paragraph = table.Rows[row].Cells[5].Paragraphs[0];
                        paragraph.Append(tempGrades[i][recordCount - 1].DownTotalAverage.ToString("F2"));
                        NorriRa.WriteLine("CPLTReport tempGrades[{0}][{1}].DownTotalAverage={2}", i, recordCount - 1, tempGrades[i][recordCount - 1].DownTotalAverage);
                        paragraph.Font(fontFamily);
                        paragraph.FontSize(SignatureTop.FontSize);
                        paragraph.Alignment = Alignment.center;
                    }
                }
            }
            else
            {
                // The grade count still sets how many rows are filled, but the text is row i + 1
                // of SummaryDataSourceTable, columns 1-5, as their ToString gives it. Row 0 of
                // that table is not read, so it needs at least tempGrades.Count + 1 rows. Here the
                // grade records feed only the NorriRa.WriteLine calls.
                rowindex2 = 4;
                    NorriRa.WriteLine("CPLTReport WELNERIAFrmMain.SummaryDataSourceTable!=null");
                    for (int i = 0; i < tempGrades.Count; i++)
                    {
                        DataRow row = WELNERIAFrmMain.SummaryDataSourceTable.Rows[i + 1];
                        int tableRow = rowindex2 + i;
                        paragraph = table.Rows[tableRow].Cells[0].Paragraphs[0];
                        paragraph.Append((i + 1).ToString());
                        paragraph.Font(fontFamily);
                        paragraph.FontSize(SignatureTop.FontSize);
                        paragraph.Alignment = Alignment.center;
                        paragraph = table.Rows[tableRow].Cells[1].Paragraphs[0];
                        paragraph.Append(row[1].ToString());
                        NorriRa.WriteLine("CPLTReport tempGrades[{0}][0].ControlLoad={1}", i, tempGrades[i][0].ControlLoad);
                        paragraph.Font(fontFamily);
                        paragraph.FontSize(SignatureTop.FontSize);
                        paragraph.Alignment = Alignment.center;
                        int recordCount = tempGrades[i].Count;
                        paragraph = table.Rows[tableRow].Cells[2].Paragraphs[0];
                        paragraph.Append(row[2].ToString());
                        NorriRa.WriteLine("CPLTReport tempGrades[{0}][{1}].GradeTime={2}", i, recordCount - 1, tempGrades[i][recordCount - 1].GradeTime);
                        paragraph.Font(fontFamily);
                        paragraph.FontSize(SignatureTop.FontSize);
                        paragraph.Alignment = Alignment.center;
                        paragraph = table.Rows[tableRow].Cells[3].Paragraphs[0];
                        paragraph.Append(row[3].ToString());
                        NorriRa.WriteLine("CPLTReport tempGrades[{0}][{1}].TotalTime={2}", i, recordCount - 1, tempGrades[i][recordCount - 1].TotalTime);
                        paragraph.Font(fontFamily);
                        paragraph.FontSize(SignatureTop.FontSize);
                        paragraph.Alignment = Alignment.center;
                        if (TestType == ETestType.UP_AXIS)
                        {
                            paragraph = table.Rows[tableRow].Cells[4].Paragraphs[0];
                            paragraph.Append(row[4].ToString());
                            NorriRa.WriteLine("CPLTReport tempGrades[{0}][{1}].UpGradeAverage={2}", i, recordCount - 1, tempGrades[i][recordCount - 1].UpGradeAverage);
                            paragraph.Font(fontFamily);
                            paragraph.FontSize(SignatureTop.FontSize);
                            paragraph.Alignment = Alignment.center;
                            paragraph = table.Rows[tableRow].Cells[5].Paragraphs[0];
                            paragraph.Append(row[5].ToString());
                            NorriRa.WriteLine("CPLTReport tempGrades[{0}][{1}].UpTotalAverage={2}", i, recordCount - 1, tempGrades[i][recordCount - 1].UpTotalAverage);
                            paragraph.Font(fontFamily);
                            paragraph.FontSize(SignatureTop.FontSize);
                            paragraph.Alignment = Alignment.center;
                        }
                        else
                        {
                            paragraph = table.Rows[tableRow].Cells[4].Paragraphs[0];
                            paragraph.Append(row[4].ToString());
                            NorriRa.WriteLine("CPLTReport tempGrades[{0}][{1}].DownGradeAverage={2}", i, recordCount - 1, tempGrades[i][recordCount - 1].DownGradeAverage);
                            paragraph.Font(fontFamily);
                            paragraph.FontSize(SignatureTop.FontSize);
                            paragraph.Alignment = Alignment.center;
                            paragraph = table.Rows[tableRow].Cells[5].Paragraphs[0];
                            paragraph.Append(row[5].ToString());
                            NorriRa.WriteLine("CPLTReport tempGrades[{0}][{1}].DownTotalAverage={2}", i, recordCount - 1, tempGrades[i][recordCount - 1].DownTotalAverage);
                            paragraph.Font(fontFamily);
                            paragraph.FontSize(SignatureTop.FontSize);
                            paragraph.Alignment = Alignment.center;
                        }
                    }
            }
            // The springback row is the last table row. GetSpringback is called with 0 for UP_AXIS
            // and 1 otherwise, and returns the actual, absolute and relative values shown.
            if (HaveUnLoad)
            {
                float actualValue = 0,absoluteValue=0,relativeValue=0;
                if(TestType==ETestType.UP_AXIS)
                    Controller.Data.GetSpringback(0, out actualValue, out absoluteValue, out relativeValue);
                else
                    Controller.Data.GetSpringback(1, out actualValue, out absoluteValue, out relativeValue);
                // Text goes into cells 0, 2 and 4. The merges below then join each of them with
                // its right neighbour, right to left, leaving three cells that each span two
                // columns.
                paragraph = table.Rows[rowCount - 1].Cells[0].Paragraphs[0];
                paragraph.Append(string.Format(Properties.Resources.Content35,( TestType == ETestType.UP_AXIS ? Properties.Resources.Content36 : Properties.Resources.Content37), actualValue));
                paragraph.Font(fontFamily);
                paragraph.FontSize(SignatureTop.FontSize);
                paragraph.Alignment = Alignment.center;

                paragraph = table.Rows[rowCount - 1].Cells[2].Paragraphs[0];
                paragraph.Append(string.Format(Properties.Resources.Content38, absoluteValue));
                paragraph.Font(fontFamily);
                paragraph.FontSize(SignatureTop.FontSize);
                paragraph.Alignment = Alignment.center;

                paragraph = table.Rows[rowCount - 1].Cells[4].Paragraphs[0];
                paragraph.Append(string.Format(Properties.Resources.Content39, relativeValue));
                paragraph.Font(fontFamily);
                paragraph.FontSize(SignatureTop.FontSize);
                paragraph.Alignment = Alignment.center;

                table.Rows[rowCount - 1].MergeCells(4, 5); table.Rows[rowCount - 1].Cells[4].RemoveParagraphAt(1);
                table.Rows[rowCount - 1].MergeCells(2, 3); table.Rows[rowCount - 1].Cells[2].RemoveParagraphAt(1);
                table.Rows[rowCount - 1].MergeCells(0, 1); table.Rows[rowCount - 1].Cells[0].RemoveParagraphAt(1);
            }
            // Released only after the last paragraph has been given the family.
            fontFamily.Dispose();
        }
    }
}
