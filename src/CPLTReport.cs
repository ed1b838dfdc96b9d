/*
 * Builds a Word (DOCX) test report: ExportToWord1_DOCX creates the document, adds header and
 * footer and curve pages, then summary, detail and conversion tables chosen by test type and
 * export flags, saves it and opens it. insertCurve_DOCX lays out a bordered six-column table per
 * page: header-field rows taken from HeaderLayout, one row holding a nested data table, and one
 * row filling the leftover page height with EMF curve images. Heights are tracked in one running
 * budget, surplusHeight, which each row subtracts from, so the curve row gets whatever space
 * remains. insertTableData__Down_DOCX fills the data row from records grouped by grade.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Novacode;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;


namespace SelvaDex
{
    [Serializable]
    public partial class CPLTReport : CPLTLayout
    {
        /// <summary>
        /// Exports the whole report to filename; calCurveList must run before insertCurve_DOCX
        /// because the curve layout reads _curveList. Any exception anywhere in building or saving
        /// is reported in a message box, and the file is opened only after a successful save.
        /// </summary>
        public override void ExportToWord1_DOCX(string filename)
        {
            // Log entry written before any document work, so it also appears when the export later
            // fails.
            TextUtil.WriteLog("exportWord1.log", "CPLTReport.ExportToWord1_DOCX(string filename)");
            // Success flag; only the catch block clears it, and it decides whether the report is
            // opened afterwards.
            bool bRet = true;
            try
            {
                // 创建空文档对象
                using (DocX document = DocX.Create(filename))
                {

                //计算需要导出的曲线列表
                calCurveList();

                //插入页眉、页脚
                insertHeaderFooter(document);

                //插入平衡轴/提升轴 曲线
                insertCurve_DOCX(document, TestType, filename);

                // BALANCE_AXIS gets summary, detail and equivalent-conversion tables; every other
                // test type goes through the lifting-axis branch, which has no conversion table.
                if (TestType == ETestType.BALANCE_AXIS)
                {
                    
                    //插入平衡轴 统计表
                    if (this.ExportTableSummary)
                    {
                        // Summary table follows the curve pages directly, with no page break
                        // inserted before it.
                        insertTableSummary_Balance_DOCX(document,filename);
                    }

                    //插入平衡轴 详细数据表
                    if (this.ExportTableDetail)
                    {
                        // An empty paragraph followed by a page break, so the detail table starts
                        // on a fresh page.
                        Paragraph p = document.InsertParagraph();
                        p.InsertPageBreakAfterSelf();

                        // The rotating-pressure detail table is used only when the sensor reports
                        // rotating pressure and SysDisplayPressure is true; every other case gets
                        // the standard detail table.
                        if (Controller.Data.CurTestInfo.sensorPressureType != CPLTGlobal.EPressureType.RotatingPressure)
                        {
                            insertTableDetail_Balance_DOCX(document, filename);
                        }
                        else if (Controller.Data.CurTestInfo.sensorPressureType == CPLTGlobal.EPressureType.RotatingPressure)
                        {
                            if (Controller.SystemConfig.SysDisplayPressure == true)
                            {
                                //插入平衡轴 详细数据表_旋转压力
                                insertTableDetail_Balance_rotate_DOCX(document, filename);
                            }
                            else
                            {
                                insertTableDetail_Balance_DOCX(document, filename);
                            }
                            
                        }
                        else
                        {
                            insertTableDetail_Balance_DOCX(document, filename);
                        }
                    }
                    
                    // Conversion table also starts on its own page via the same
                    // paragraph-plus-page-break step.
                    if (ExportTableEquConv)
                    {
                        Paragraph p = document.InsertParagraph();
                        p.InsertPageBreakAfterSelf();

                        insertTableEquConv_Balance_DOCX(document, filename);
                    }

                }
                else
                {

                    //插入提升轴 统计表
                    if (this.ExportTableSummary)
                    {
                        // Lifting-axis summary; like the balance branch, it is placed without a
                        // preceding page break.
                        insertTableSummary_Down_DOCX(document, filename);                        
                    }

                    //插入提升轴 详细数据表
                    if (this.ExportTableDetail)
                    {
                        Paragraph p = document.InsertParagraph();
                        p.InsertPageBreakAfterSelf();

                        if (Controller.Data.CurTestInfo.sensorPressureType != CPLTGlobal.EPressureType.RotatingPressure)
                        {
                            insertTableDetail_Down_DOCX(document, filename);
                        }
                        else if (Controller.Data.CurTestInfo.sensorPressureType == CPLTGlobal.EPressureType.RotatingPressure)
                        {
                            if (Controller.SystemConfig.SysDisplayPressure == true)
                            {
                                //插入提升轴 详细数据表_旋转压力
                                insertTableDetail_Down_rotate_DOCX(document, filename);
                            }
                            else
                            {
                                insertTableDetail_Down_DOCX(document, filename);
                            }
                            
                        }
                        else
                        {
                            insertTableDetail_Down_DOCX(document, filename);
                        }
                    }


                }

                
                // Save runs inside the using block, so the document is written before it is
                // disposed; an exception here is caught below like any other.
                document.Save();
                }


            }
            catch (Exception e)
            {
                // Clearing the flag stops openReport from trying to open a partly written or
                // missing file.
                bRet = false;
                MessageBox.Show(e.Message, SelvaDex.Properties.Resources.Content21, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Runs after the try block, so the report is opened only when creation and saving
            // finished without an exception.
            if (bRet == true)
            {
                openReport(filename);
            }
		}

        /// <summary>
        /// 用宿主程序打开生成的报告；Debian 的 Mono 不把文档交给桌面打开程序，此时直接启动 xdg-open
        /// </summary>
        private static void openReport(string filename)
        {
            // Only Win32Exception triggers the xdg-open fallback; the path is wrapped in quotes so
            // spaces stay one argument, and other exception types propagate to the caller.
            try { Process.Start(filename); } catch (System.ComponentModel.Win32Exception) { Process.Start("xdg-open", "\"" + filename + "\""); }
        }

        /// <summary>
        /// Two layouts: when ExportCurveMerge is true, one page carries a single header table with
        /// all curves in its last row; otherwise each entry of _curveList gets its own page with a
        /// full copy of the header table, separated by page breaks.
        /// </summary>
        private void insertCurve_DOCX(DocX document,ETestType testType,string filename)
        {

            // Merged mode: one title, one header table, and 1, 2 or 3 curves drawn inside the
            // final table row; other curve counts leave that row without a picture.
            if (ExportCurveMerge == true)
            {
                // Usable page area inside the margins; the title then takes twice its font size
                // off the height.
                double surplusHeight = document.PageHeight - document.MarginTop - document.MarginBottom;
                double surplusWidth = document.PageWidth - document.MarginLeft - document.MarginRight;

                //插入标题
                string title = string.Format(Properties.Resources.Content22, this.Titile.Text);
                this.insertTitle(document, title);
                // Title space is removed before the scaling by Factor7 below, in the same units as
                // the page height.
                surplusHeight -= this.Titile.FontSize * 2;

                // One row per HeaderLayout row, plus one for the data table and one for the
                // curves. With 3 header rows the table has 5 rows.
                int nRows = this.HeaderLayout.Rows.Count + 2;
                int nCols = 6;

                // Single black line used on all outer and inner borders, so every cell is boxed.
                Border b = new Border(Novacode.BorderStyle.Tcbs_single, BorderSize.one, 0, Color.Black);
                Table t = document.InsertTable(nRows, nCols);
                t.SetBorder(TableBorderType.InsideH, b);
                t.SetBorder(TableBorderType.InsideV, b);
                t.SetBorder(TableBorderType.Bottom, b);
                t.SetBorder(TableBorderType.Left, b);
                t.SetBorder(TableBorderType.Right, b);
                t.SetBorder(TableBorderType.Top, b);

                // Only top and bottom cell margins are set here; left and right keep the table
                // default.
                t.SetTableCellMargin(TableCellMarginType.bottom, 2);
                t.SetTableCellMargin(TableCellMarginType.top, 2);

                // Six equal columns; the width is multiplied by 20 to give the value
                // SetColumnWidth expects.
                double perWidth = surplusWidth / nCols * 20;
                // Base row height is 2.5 times the signature font size, scaled by Factor7; with
                // font size 10 that is 25 × Factor7. The data and curve rows are later given their
                // own heights.
                double perHeight = this.SignatureTop.FontSize * 2.5 * CPITGlobal.Factor7;
                //设置行高
                for (int j = 0; j < nRows; j++)
                {
                    t.Rows[j].Height = perHeight;

                    for (int i = 0; i < nCols; i++)
                    {
                        t.Rows[j].Cells[i].VerticalAlignment = VerticalAlignment.Center;
                    }
                }

                //设置列宽
                for (int i = 0; i < nCols; i++)
                {
                    t.SetColumnWidth(i, perWidth);
                }

                // Converts the remaining height into the same scaled units as perHeight, then
                // subtracts the header rows (nRows - 2 of them). With 3 header rows, 3 × perHeight
                // is removed here.
                surplusHeight = surplusHeight * CPITGlobal.Factor7 - perHeight * (nRows - 2);

                Paragraph p = null;
                FontFamily bodyFontFamily = new FontFamily("宋体");
                // Reshapes each header row to the number of caption/value pairs it holds, so each
                // pair fills two adjacent cells.
                for (int i = 0; i < this.HeaderLayout.Rows.Count; i++)
                {
                    switch (this.HeaderLayout.Rows[i].Cells.Count)
                    {
                        // No fields: the whole row becomes one cell. Merging keeps the paragraphs
                        // of all six cells, so the five extra ones at index 1 are removed, leaving
                        // one.
                        case 0:
                            {
                                t.Rows[i].MergeCells(0, nCols - 1);
                                // Each call removes whatever is now at index 1, so five calls
                                // strip paragraphs 1 to 5 in turn.
                                t.Rows[i].Cells[0].RemoveParagraphAt(1);
                                t.Rows[i].Cells[0].RemoveParagraphAt(1);
                                t.Rows[i].Cells[0].RemoveParagraphAt(1);
                                t.Rows[i].Cells[0].RemoveParagraphAt(1);
                                t.Rows[i].Cells[0].RemoveParagraphAt(1);
                            }
                            break;

                        // One field: caption in cell 0, value across merged cells 1–5, with the
                        // four surplus paragraphs removed.
                        case 1:
                            {
                                t.Rows[i].MergeCells(1, nCols - 1);
                                t.Rows[i].Cells[1].RemoveParagraphAt(1);
                                t.Rows[i].Cells[1].RemoveParagraphAt(1);
                                t.Rows[i].Cells[1].RemoveParagraphAt(1);
                                t.Rows[i].Cells[1].RemoveParagraphAt(1);
                            }
                            break;

                        // Two fields produce four cells: caption, value spanning two columns,
                        // caption, value spanning two columns.
                        case 2:
                            {
                                // Cells 4–5 are merged before 1–2, because merging 1–2 first would
                                // shift the later cells left and change the indices to merge.
                                t.Rows[i].MergeCells(4, 5);
                                t.Rows[i].Cells[4].RemoveParagraphAt(1);

                                t.Rows[i].MergeCells(1, 2);
                                t.Rows[i].Cells[1].RemoveParagraphAt(1);
                            }
                            break;

                        // Three fields use all six cells as three caption/value pairs, so no
                        // merging is needed.
                        case 3:
                            {
                            }
                            break;
                    }
                }

                //插入页眉文字
                for (int i = 0; i < this.HeaderLayout.Rows.Count; i++)
                {
                    // Rows merged into a single cell hold no fields and are skipped.
                    int nCount = t.Rows[i].Cells.Count;
                    if (nCount <= 1)
                    {
                        continue;
                    }

                    // Field j goes to cells 2j (caption) and 2j+1 (value); this matches the cell
                    // counts left by the switch above for 1 to 3 fields.
                    for (int j = 0; j < this.HeaderLayout.Rows[i].Cells.Count; j++)
                    {
                        string caption = this.HeaderLayout.Rows[i].Cells[j].CellName;
                        string fieldValue = this.HeaderLayout.Rows[i].Cells[j].FieldValue;

                        // Text is appended to the cell's existing first paragraph, which is the
                        // one paragraph each merged cell keeps.
                        p = t.Rows[i].Cells[2 * j + 0].Paragraphs[0];
                        p.Append(caption);
                        p.Font(bodyFontFamily);
                        p.FontSize(this.SignatureTop.FontSize);
                        p.Alignment = Alignment.center;

                        p = t.Rows[i].Cells[2 * j + 1].Paragraphs[0];
                        p.Append(fieldValue);
                        p.Font(bodyFontFamily);
                        p.FontSize(this.SignatureTop.FontSize);
                        p.Alignment = Alignment.center;
                    }
                }

                // The row right after the header rows becomes a single full-width cell that holds
                // the nested data table.
                int nIndex = this.HeaderLayout.Rows.Count;
                t.Rows[nIndex].MergeCells(0, nCols - 1);
                t.Rows[nIndex].Cells[0].RemoveParagraphAt(1);
                t.Rows[nIndex].Cells[0].RemoveParagraphAt(1);
                t.Rows[nIndex].Cells[0].RemoveParagraphAt(1);
                t.Rows[nIndex].Cells[0].RemoveParagraphAt(1);
                t.Rows[nIndex].Cells[0].RemoveParagraphAt(1);

                // Both branches set nAddRow to 3, so the initial 2 is never used; the row is 3 ×
                // 1.6 = 4.8 base rows tall, matching the three 1.6-high rows of the nested table.
                int nAddRow = 2;
                if (testType == ETestType.BALANCE_AXIS)
                {
                    nAddRow = 3;
                    // Height is set before the nested table is inserted, using the same perHeight
                    // units as the header rows.
                    t.Rows[nIndex].Height = (nAddRow * 1.6f ) * perHeight;
                    insertTableData_Balance_DOCX(t.Rows[nIndex].Cells[0], surplusWidth);
                }
                else
                {
                    nAddRow = 3;
                    t.Rows[nIndex].Height = (nAddRow * 1.6f ) * perHeight;
                    // Every non-balance test type uses the lifting-axis data table, which reads
                    // TestType itself to pick its labels.
                    insertTableData__Down_DOCX(t.Rows[nIndex].Cells[0], surplusWidth);
                }

                // What is left of the page after title, header rows and data row goes to the curve
                // row.
                surplusHeight = surplusHeight - nAddRow * 1.6f * perHeight;

                nIndex++;
                t.Rows[nIndex].MergeCells(0, nCols - 1);
                t.Rows[nIndex].Cells[0].RemoveParagraphAt(1);
                t.Rows[nIndex].Cells[0].RemoveParagraphAt(1);
                t.Rows[nIndex].Cells[0].RemoveParagraphAt(1);
                t.Rows[nIndex].Cells[0].RemoveParagraphAt(1);
                t.Rows[nIndex].Cells[0].RemoveParagraphAt(1);

                // The last row takes all remaining height, in scaled units.
                t.Rows[nIndex].Height  = surplusHeight;

                Cell cell = t.Rows[nIndex].Cells[0];
                // One curve: a single image fills the whole curve row.
                if (_curveList.Count == 1)
                {
                    // Dividing by Factor7 turns the scaled height back into page units for the EMF
                    // export; width is already in those units.
                    float height = (float)surplusHeight / CPITGlobal.Factor7;
                    float width = (float)surplusWidth ;

                    // ExportEmfPound renders the curve at that size and returns the EMF file path,
                    // which AddImage then embeds.
                    string emfFile = this.Controller.ExportEmfPound(width, height,_curveList[0]);

                    p = cell.Paragraphs[0];
                    p.Font(bodyFontFamily);
                    p.FontSize(this.SignatureTop.FontSize);
                    var img = document.AddImage(emfFile);
                    // Picture size is converted back to scaled units and shrunk by 2 so it stays
                    // inside the cell borders.
                    int picWidth = (int)(width * CPITGlobal.Factor7)-2;
                    int picHeight = (int)(height * CPITGlobal.Factor7)-2;
                    // CreatePicture takes height first, then width.
                    var pic = img.CreatePicture(picHeight, picWidth);
                    p.AppendPicture(pic);


                }
                else if (_curveList.Count == 2)
                {
                    // Two curves are stacked in a 2×1 nested table, each row getting half of the
                    // curve-row height.
                    nRows = 2;
                    nCols = 1;

                    // Inserting before the cell's first paragraph leaves that paragraph after the
                    // nested table.
                    Table newTable = cell.Paragraphs[0].InsertTableBeforeSelf(nRows, nCols);

                    Border border = new Border(Novacode.BorderStyle.Tcbs_single, BorderSize.one, 0, Color.Black);
                    newTable.SetBorder(TableBorderType.InsideH, border);
                    newTable.SetBorder(TableBorderType.InsideV, border);
                    // Zero cell margins and only inner borders keep the nested grid flush with the
                    // outer cell's border lines.
                    newTable.SetTableCellMargin(TableCellMarginType.left, 0);
                    newTable.SetTableCellMargin(TableCellMarginType.right, 0);
                    newTable.SetTableCellMargin(TableCellMarginType.bottom, 0);
                    newTable.SetTableCellMargin(TableCellMarginType.top, 0);

                    for (int i = 0; i < nCols; i++)
                    {
                        newTable.SetColumnWidth(i, surplusWidth * 20);

                        for (int j = 0; j < nRows; j++)
                        {
                            newTable.Rows[j].Cells[i].VerticalAlignment = VerticalAlignment.Center;
                        }
                    }


                    // Each image gets half the height and the full width; e.g. a remaining height
                    // of 600 gives two 300-high rows.
                    float height = (float)surplusHeight / CPITGlobal.Factor7 / nRows;
                    float width = (float)surplusWidth;
                    for (int i = 0; i < nRows; i++)
                    {
                        // Row height stays in scaled units, while the image height above was
                        // divided back by Factor7.
                        newTable.Rows[i].Height = surplusHeight / nRows;

                        string emfFile = this.Controller.ExportEmfPound(width, height,_curveList[i]);

                        p = newTable.Rows[i].Cells[0].Paragraphs[0];
                        p.Font(bodyFontFamily);
                        p.FontSize(this.SignatureTop.FontSize);
                        var img = document.AddImage(emfFile);
                        int picWidth = (int)(width * CPITGlobal.Factor7)-2;
                        int picHeight = (int)(height * CPITGlobal.Factor7)-2;
                        var pic = img.CreatePicture(picHeight, picWidth);
                        p.AppendPicture(pic);
                    }


                }
                else if (_curveList.Count == 3)
                {
                    // Three curves use a 2×2 grid, each cell half the width and half the height;
                    // the fourth cell stays empty.
                    nRows = 2;
                    nCols = 2;

                    Table newTable = cell.Paragraphs[0].InsertTableBeforeSelf(nRows, nCols);

                    Border border = new Border(Novacode.BorderStyle.Tcbs_single, BorderSize.one, 0, Color.Black);
                    newTable.SetBorder(TableBorderType.InsideH, border);
                    newTable.SetBorder(TableBorderType.InsideV, border);
                    newTable.SetTableCellMargin(TableCellMarginType.left, 0);
                    newTable.SetTableCellMargin(TableCellMarginType.right, 0);
                    newTable.SetTableCellMargin(TableCellMarginType.bottom, 0);
                    newTable.SetTableCellMargin(TableCellMarginType.top, 0);

                    for (int i = 0; i < nCols; i++)
                    {
                        newTable.SetColumnWidth(i, surplusWidth / nCols * 20);

                        for (int j = 0; j < nRows; j++)
                        {
                            newTable.Rows[j].Cells[i].VerticalAlignment = VerticalAlignment.Center;
                        }
                    }


                    float height = (float)surplusHeight / CPITGlobal.Factor7 / nRows;
                    float width = (float)surplusWidth / nCols;
                    for (int i = 0; i < nRows; i++)
                    {
                        newTable.Rows[i].Height = surplusHeight / nRows;

                        for (int j = 0; j < nCols; j++)
                        {
                            // Row-major index: (0,0)=0, (0,1)=1, (1,0)=2, (1,1)=3.
                            int k = i * nCols + j;
                            // Index 3 is the unused fourth cell, so the inner loop stops there.
                            if (k > 2)
                            {
                                break;
                            }

                            // This branch picks the curve by casting k to ECurveType (values 0, 1,
                            // 2) instead of reading entries from _curveList.
                            string emfFile = this.Controller.ExportEmfPound(width, height, (ECurveType)k);

                            p = newTable.Rows[i].Cells[j].Paragraphs[0];
                            p.Font(bodyFontFamily);
                            p.FontSize(this.SignatureTop.FontSize);
                            var img = document.AddImage(emfFile);
                            // Width is reduced by a further 3 and the first line is indented
                            // slightly, so side-by-side images fit within the half-width columns.
                            int picWidth = (int)(width * CPITGlobal.Factor7)-2-3;
                            int picHeight = (int)(height * CPITGlobal.Factor7)-2;
                            var pic = img.CreatePicture(picHeight, picWidth);
                            // Small first-line indent moves each image off the cell's left edge.
                            p.IndentationFirstLine = 0.03f;
                            p.AppendPicture(pic);
                        }
                    }
                }

            }
            else
            {
                // Separate mode repeats the full page layout for every entry of _curveList, with
                // one full-size curve per page.
                for (int i = 0; i < _curveList.Count ; i++)
                {
                    double surplusHeight = document.PageHeight - document.MarginTop - document.MarginBottom;
                    double surplusWidth = document.PageWidth - document.MarginLeft - document.MarginRight;

                    //插入标题
                    string title = string.Format(Properties.Resources.Content22, this.Titile.Text);
                    this.insertTitle(document, title);
                    surplusHeight -= this.Titile.FontSize * 2;

                    int nRows = this.HeaderLayout.Rows.Count + 2;
                    int nCols = 6;

                    Border b = new Border(Novacode.BorderStyle.Tcbs_single, BorderSize.one, 0, Color.Black);
                    Table t = document.InsertTable(nRows, nCols);
                    t.SetBorder(TableBorderType.InsideH, b);
                    t.SetBorder(TableBorderType.InsideV, b);
                    t.SetBorder(TableBorderType.Bottom, b);
                    t.SetBorder(TableBorderType.Left, b);
                    t.SetBorder(TableBorderType.Right, b);
                    t.SetBorder(TableBorderType.Top, b);

                    t.SetTableCellMargin(TableCellMarginType.bottom, 2);
                    t.SetTableCellMargin(TableCellMarginType.top, 2);

                    double perWidth = surplusWidth / nCols * 20;
                    double perHeight = this.SignatureTop.FontSize * 2.5 * CPITGlobal.Factor7;
                    //设置行高
                    for (int j = 0; j < nRows; j++)
                    {
                        t.Rows[j].Height = perHeight;

                        for (int k = 0; k < nCols; k++)
                        {
                            t.Rows[j].Cells[k].VerticalAlignment = VerticalAlignment.Center;
                        }
                    }

                    //设置列宽
                    for (int j = 0; j < nCols; j++)
                    {
                        t.SetColumnWidth(j, perWidth);
                    }

                    // Same height budget as merged mode: scale the remaining height, then subtract
                    // the header rows.
                    surplusHeight = surplusHeight * CPITGlobal.Factor7 - perHeight * (nRows - 2);

                    Paragraph p = null;
                    FontFamily bodyFontFamily = new FontFamily("宋体");
                    // Same header-row reshaping as merged mode: 0, 1, 2 or 3 fields per row.
                    for (int j = 0; j < this.HeaderLayout.Rows.Count; j++)
                    {
                        switch (this.HeaderLayout.Rows[j].Cells.Count)
                        {
                            case 0:
                                {
                                    t.Rows[j].MergeCells(0, nCols - 1);
                                    t.Rows[j].Cells[0].RemoveParagraphAt(1);
                                    t.Rows[j].Cells[0].RemoveParagraphAt(1);
                                    t.Rows[j].Cells[0].RemoveParagraphAt(1);
                                    t.Rows[j].Cells[0].RemoveParagraphAt(1);
                                    t.Rows[j].Cells[0].RemoveParagraphAt(1);
                                }
                                break;

                            case 1:
                                {
                                    t.Rows[j].MergeCells(1, nCols - 1);
                                    t.Rows[j].Cells[1].RemoveParagraphAt(1);
                                    t.Rows[j].Cells[1].RemoveParagraphAt(1);
                                    t.Rows[j].Cells[1].RemoveParagraphAt(1);
                                    t.Rows[j].Cells[1].RemoveParagraphAt(1);
                                }
                                break;

                            case 2:
                                {
                                    t.Rows[j].MergeCells(4, 5);
                                    t.Rows[j].Cells[4].RemoveParagraphAt(1);

                                    t.Rows[j].MergeCells(1, 2);
                                    t.Rows[j].Cells[1].RemoveParagraphAt(1);
                                }
                                break;

                            case 3:
                                {
                                }
                                break;
                        }
                    }

                    //插入页眉文字
                    for (int j = 0; j < this.HeaderLayout.Rows.Count; j++)
                    {
                        int nCount = t.Rows[j].Cells.Count;
                        if (nCount <= 1)
                        {
                            continue;
                        }

                        for (int x = 0; x < this.HeaderLayout.Rows[j].Cells.Count; x++)
                        {
                            string caption = this.HeaderLayout.Rows[j].Cells[x].CellName;
                            string fieldValue = this.HeaderLayout.Rows[j].Cells[x].FieldValue;

                            p = t.Rows[j].Cells[2*x + 0].Paragraphs[0];
                            p.Append(caption);
                            p.Font(bodyFontFamily);
                            p.FontSize(this.SignatureTop.FontSize);
                            p.Alignment = Alignment.center;

                            p = t.Rows[j].Cells[2 * x + 1].Paragraphs[0];
                            p.Append(fieldValue);
                            p.Font(bodyFontFamily);
                            p.FontSize(this.SignatureTop.FontSize);
                            p.Alignment = Alignment.center;
                        }
                    }

                    // Data row spans the full width and is 4.8 base rows tall, as in merged mode.
                    int nIndex = this.HeaderLayout.Rows.Count;
                    t.Rows[nIndex].MergeCells(0, nCols - 1);
                    t.Rows[nIndex].Cells[0].RemoveParagraphAt(1);
                    t.Rows[nIndex].Cells[0].RemoveParagraphAt(1);
                    t.Rows[nIndex].Cells[0].RemoveParagraphAt(1);
                    t.Rows[nIndex].Cells[0].RemoveParagraphAt(1);
                    t.Rows[nIndex].Cells[0].RemoveParagraphAt(1);

                    int nAddRow = 2;
                    if (testType == ETestType.BALANCE_AXIS)
                    {
                        nAddRow = 3;
                        t.Rows[nIndex].Height = 1.6f * nAddRow * perHeight;
                        insertTableData_Balance_DOCX(t.Rows[nIndex].Cells[0], surplusWidth);
                    }
                    else
                    {
                        nAddRow = 3;
                        t.Rows[nIndex].Height = 1.6f * nAddRow * perHeight;
                        insertTableData__Down_DOCX(t.Rows[nIndex].Cells[0], surplusWidth);
                    }

                    surplusHeight = surplusHeight - 1.6f * nAddRow * perHeight;

                    nIndex++;
                    t.Rows[nIndex].MergeCells(0, nCols - 1);
                    t.Rows[nIndex].Cells[0].RemoveParagraphAt(1);
                    t.Rows[nIndex].Cells[0].RemoveParagraphAt(1);
                    t.Rows[nIndex].Cells[0].RemoveParagraphAt(1);
                    t.Rows[nIndex].Cells[0].RemoveParagraphAt(1);
                    t.Rows[nIndex].Cells[0].RemoveParagraphAt(1);
                    t.Rows[nIndex].Height = surplusHeight;

                    Cell cell = t.Rows[nIndex].Cells[0];

                    // The curve takes all remaining height (converted back to page units) and the
                    // full usable width.
                    float height = (float)surplusHeight / CPITGlobal.Factor7;
                    float width = (float)surplusWidth ;

                    string emfFile = this.Controller.ExportEmfPound(width, height,_curveList[i]);

                    p = cell.Paragraphs[0];
                    p.Font(bodyFontFamily);
                    p.FontSize(this.SignatureTop.FontSize);
                    var img = document.AddImage(emfFile);
                    int picWidth = (int)(width * CPITGlobal.Factor7)-2;
                    int picHeight = (int)(height * CPITGlobal.Factor7)-2;
                    var pic = img.CreatePicture(picHeight, picWidth);
                    p.AppendPicture(pic);

                    // A page break goes between curves but not after the last one, so the
                    // following summary table continues on the last curve page.
                    if (i < _curveList.Count - 1)
                    {
                        this.insertBreak(document, filename);
                    }
                }
               

            }

         
        }

        /// <summary>
        /// Fills the data cell with a 3-row table: one label column plus one column per grade group
        /// from GetRecordsByGrade(true). Each group must hold at least one record, because its last
        /// record supplies the values shown.
        /// </summary>
        private void insertTableData__Down_DOCX(Cell cell, double surplusWidth)
        {
            FontFamily bodyFontFamily = new FontFamily("宋体");

            CPLTTestInfo testInfo = Controller.Data.CurTestInfo;
            // Outer list is one group per grade; within a group, the last record holds the values
            // the table shows.
            List<List<CPLTRecord>> records = Controller.Data.GetRecordsByGrade(true);

            int nCountAvarage = records.Count;


            int nRows = 3;
            // One extra column for the row labels; with 4 grade groups there are 5 equal columns.
            int nCols = nCountAvarage + 1;

            // Width is split evenly across all columns and scaled by 20 for SetColumnWidth.
            double perWidth = surplusWidth / nCols * 20;
            // Row height is 1.6 base rows, so three rows total 4.8 base rows, matching the height
            // the caller gives the enclosing row.
            double perHeight = this.SignatureTop.FontSize * 2.5 * CPITGlobal.Factor7 * 1.6;


            // Inserted before the cell's first paragraph, so the nested table sits at the top of
            // the merged data cell.
            Table t = cell.Paragraphs[0].InsertTableBeforeSelf(nRows, nCols);

            Border b = new Border(Novacode.BorderStyle.Tcbs_single, BorderSize.one, 0, Color.Black);
            t.SetBorder(TableBorderType.InsideH, b);
            t.SetBorder(TableBorderType.InsideV, b);
            // Zero margins and inner borders only, so the table lines up with the outer cell's
            // border.
            t.SetTableCellMargin(TableCellMarginType.left, 0);
            t.SetTableCellMargin(TableCellMarginType.right, 0);
            t.SetTableCellMargin(TableCellMarginType.bottom, 0);
            t.SetTableCellMargin(TableCellMarginType.top, 0);

            //设置列宽
            for (int j = 0; j < nCols; j++)
            {
                t.SetColumnWidth(j, perWidth);

                for (int i = 0; i < nRows; i++)
                {
                    t.Rows[i].Cells[j].VerticalAlignment = VerticalAlignment.Center;
                }

            }

            //设置行高
            for (int i = 0; i < nRows; i++)
            {
                t.Rows[i].Height = perHeight;
            }

            // Label column: row 0 shows the load heading formatted with the test's unit name.
            Paragraph p = t.Rows[0].Cells[0].Paragraphs[0];
            p.Append(string.Format(SelvaDex.Properties.Resources.Content23, testInfo.UnitName));
            p.Font(bodyFontFamily);
            p.FontSize(this.SignatureTop.FontSize);
            p.Alignment = Alignment.center;

            p = t.Rows[1].Cells[0].Paragraphs[0];
            // Labels for rows 1 and 2 depend on whether the test is UP_AXIS; any other type uses
            // the alternate wording.
            p.Append(TestType == ETestType.UP_AXIS ? SelvaDex.Properties.Resources.Content24 : SelvaDex.Properties.Resources.Content25);
            p.Font(bodyFontFamily);
            p.FontSize(this.SignatureTop.FontSize);
            p.Alignment = Alignment.center;

            p = t.Rows[2].Cells[0].Paragraphs[0];
            p.Append(TestType == ETestType.UP_AXIS ? SelvaDex.Properties.Resources.Content26 : SelvaDex.Properties.Resources.Content27);
            p.Font(bodyFontFamily);
            p.FontSize(this.SignatureTop.FontSize);
            p.Alignment = Alignment.center;

            // Column i + 1 shows grade group i; values always come from the group's last record.
            for (int i = 0; i < records.Count; i++)
            {
                int nCount = records[i].Count;
                p = t.Rows[0].Cells[i + 1].Paragraphs[0];
                // Control load is formatted with the display format from the system configuration.
                p.Append(records[i][nCount - 1].ControlLoad.ToString(Controller.SystemConfig.SysControlLoadDisplayFormat));
                p.Font(bodyFontFamily);
                p.FontSize(this.SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                p = t.Rows[1].Cells[i + 1].Paragraphs[0];
                if (TestType == ETestType.UP_AXIS)
                {
                    // Row 1 shows the increment for each grade: the first group shows its own
                    // average, later groups show the change from the previous group. With averages
                    // 1.20, 2.50, 3.10 the row reads 1.20, 1.30, 0.60.
                    if(i == 0)
                    {
                        p.Append(records[i][nCount - 1].UpTotalAverage.ToString("F2"));
                    }
                    else
                    {
                        // The previous group's value also comes from its last record.
                        p.Append((records[i][nCount - 1].UpTotalAverage - records[i-1][records[i-1].Count-1].UpTotalAverage).ToString("F2"));
                    }
                    
                }
                else
                {
                    if (i == 0)
                    {
                        p.Append(records[i][nCount - 1].DownTotalAverage.ToString("F2"));
                    }
                    else
                    {
                        p.Append((records[i][nCount - 1].DownTotalAverage - records[i-1][records[i-1].Count-1].DownTotalAverage).ToString("F2"));
                    }
                   
                }
                p.Font(bodyFontFamily);
                p.FontSize(this.SignatureTop.FontSize);
                p.Alignment = Alignment.center;

                // Row 2 shows the running total average itself; for the example above it reads
                // 1.20, 2.50, 3.10.
                p = t.Rows[2].Cells[i + 1].Paragraphs[0];
                if (TestType == ETestType.UP_AXIS)
                {
                    p.Append(records[i][nCount - 1].UpTotalAverage.ToString("F2"));
                }
                else
                {
                    p.Append(records[i][nCount - 1].DownTotalAverage.ToString("F2"));
                }
                p.Font(bodyFontFamily);
                p.FontSize(this.SignatureTop.FontSize);
                p.Alignment = Alignment.center;
            }

        }

    }
}
