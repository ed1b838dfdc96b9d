/*
 * Lets the user tick up to eight sensor channels and put each one in a lower group (combo index 0)
 * or an upper group (index 1) for the current test, editing that test's info in place. refreshUI
 * loads the dialog from OffsetDataSeq, where the first DownOffsetNum entries form the lower group
 * and the rest, up to OffsetNum, form the upper group. Each entry indexes OffsetSensorIds, whose
 * strings are channel numbers 0 to 7. On confirm, updateSChannel validates the choice against the
 * test type, removes unticked channels, inserts newly ticked ones with lower entries kept before
 * upper ones, and recalculates records if anything changed.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace SelvaDex
{
    /// <summary>
    /// 数据配置窗口
    /// </summary>
    public partial class WELNERIAFrmAnalyseConfig : Form
    {
        private CPLTData _data;
        private int _chnCount = 8;
        private CheckBox[] _ckbChns;
        private ComboBox[] _cmbTypes;

        /// <summary>
        /// 数据配置窗口
        /// </summary>
        /// <param name="doc"></param>
        public WELNERIAFrmAnalyseConfig(ref CPLTData doc)
        {
            InitializeComponent();

            // The form keeps the same CPLTData object the caller passed in, so edits made on
            // confirm change the caller's data directly.
            _data = doc;

            _ckbChns = new CheckBox[_chnCount];
            // Array index i maps to the control numbered i+1, so channel id 0 in OffsetSensorIds
            // is chkChn1 and cbSType1.
            _ckbChns[0] = chkChn1;
            _ckbChns[1] = chkChn2;
            _ckbChns[2] = chkChn3;
            _ckbChns[3] = chkChn4;
            _ckbChns[4] = chkChn5;
            _ckbChns[5] = chkChn6;
            _ckbChns[6] = chkChn7;
            _ckbChns[7] = chkChn8;

            _cmbTypes = new ComboBox[_chnCount];
            _cmbTypes[0] = cbSType1;
            _cmbTypes[1] = cbSType2;
            _cmbTypes[2] = cbSType3;
            _cmbTypes[3] = cbSType4;
            _cmbTypes[4] = cbSType5;
            _cmbTypes[5] = cbSType6;
            _cmbTypes[6] = cbSType7;
            _cmbTypes[7] = cbSType8;

            refreshUI();
        }

        /// <summary>
        /// 刷新UI界面
        /// </summary>
        private void refreshUI()
        {
            CPLTTestInfo testInfo = _data.CurTestInfo;
            
            for (int i = 0; i < _chnCount; ++i)
            {
                // Every row is reset first, so channels absent from the sequence show unticked
                // with no group chosen.
                _cmbTypes[i].SelectedIndex = -1;
                _ckbChns[i].Checked = false;
            }
            int chnId;
            int iCount = 0;
            for (; iCount < testInfo.DownOffsetNum; ++iCount)
            {
                // Example: OffsetSensorIds ["2","5"], OffsetDataSeq [1,0], DownOffsetNum 1 and
                // OffsetNum 2 tick chkChn6 as lower and chkChn3 as upper. An id that does not
                // parse, or is 8 or more, throws.
                chnId = Int32.Parse(testInfo.OffsetSensorIds[testInfo.OffsetDataSeq[iCount]]);
                _ckbChns[chnId].Checked = true;
                _cmbTypes[chnId].SelectedIndex = 0;
            }
            for (; iCount < testInfo.OffsetNum; ++iCount)
            {
                chnId = Int32.Parse(testInfo.OffsetSensorIds[testInfo.OffsetDataSeq[iCount]]);
                _ckbChns[chnId].Checked = true;
                _cmbTypes[chnId].SelectedIndex = 1;
            }
        }

        /// <summary>
        /// 更新偏差通道配置
        /// </summary>
        /// <returns>参数是否正确</returns>
        private bool updateSChannel()
        {
            CPLTTestInfo testInfo = _data.CurTestInfo;
            int iOffsetOldCount = testInfo.OffsetNum;//默认格式 下道偏差在前
            bool shouldUpdate = false;
            int newOffsetSeq;
            int iOld, iNew;
            int iDCount = 0, iUCount = 0;

            #region 检测输入
            // Counts ticked channels per group. A ticked channel with no group selected shows an
            // error and aborts before any data is changed.
            for (iOld = 0; iOld < _chnCount; ++iOld)
            {
                if (_ckbChns[iOld].Checked)
                {
                    if (_cmbTypes[iOld].SelectedIndex == 0)
                    {
                        iDCount++;
                    }else if (_cmbTypes[iOld].SelectedIndex == 1)
                    {
                        iUCount++;
                    }else if (_cmbTypes[iOld].SelectedIndex == -1)
                    {
                        MessageBox.Show(SelvaDex.Properties.Resources.Content102, SelvaDex.Properties.Resources.Content21, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
            }
            // TestId 3 needs at least two lower and two upper channels. Any other test must use a
            // single group with at least one channel; for example, two lower and one upper is
            // rejected because 2 × 1 is not zero.
            if (testInfo.TestId == (int)ETestId.BalanceLoad)
            {
                if (iDCount < 2 || iUCount < 2)
                {
                    MessageBox.Show(SelvaDex.Properties.Resources.Content103, SelvaDex.Properties.Resources.Content21, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }else
            {
                if (iDCount * iUCount != 0)
                {
                    MessageBox.Show(SelvaDex.Properties.Resources.Content104, SelvaDex.Properties.Resources.Content21, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }else if (iDCount + iUCount < 1)
                {
                    MessageBox.Show(SelvaDex.Properties.Resources.Content105, SelvaDex.Properties.Resources.Content21, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            #endregion
            #region 更新删除数据

            // Walks the old entries from the end so that RemoveAt does not shift the positions
            // still to be visited. The sensor id stays in OffsetSensorIds; only its sequence entry
            // and the counts are removed.
            for (iOld = iOffsetOldCount -1; iOld >=0; --iOld)
            {
                iNew = Int32.Parse(testInfo.OffsetSensorIds[testInfo.OffsetDataSeq[iOld]]);
                if (!_ckbChns[iNew].Checked)
                {
                    _data.CurTestInfo.OffsetDataSeq.RemoveAt(iOld);
                    if (iOld < _data.CurTestInfo.DownOffsetNum)
                    {
                        _data.CurTestInfo.DownOffsetNum -= 1;
                    }
                    else
                    {
                        _data.CurTestInfo.UpOffsetNum -= 1;
                    }
                    _data.CurTestInfo.OffsetNum -= 1;
                    shouldUpdate = true;
                }
            }
            #endregion
            #region 更新添加数据
            for (iOld = 0; iOld < 8; ++iOld)
            {
                if (!_ckbChns[iOld].Checked)
                {
                    continue;
                }
                // A known sensor id that has lost its sequence entry is re-inserted. One still in
                // the sequence is left where it is, whatever group is now selected.
                if (testInfo.OffsetSensorIds.Contains(iOld.ToString()))
                {
                    iNew = testInfo.OffsetSensorIds.IndexOf(iOld.ToString());
                    if (!testInfo.OffsetDataSeq.Contains(iNew))
                    {
                        if (_cmbTypes[iOld].SelectedIndex == 0)
                        {
                            // Inserting at DownOffsetNum puts the entry at the end of the lower
                            // block, and inserting at OffsetNum puts it at the end of the list, so
                            // lower entries stay ahead of upper ones.
                            _data.CurTestInfo.OffsetDataSeq.Insert(_data.CurTestInfo.DownOffsetNum, iNew);
                            _data.CurTestInfo.DownOffsetNum += 1;
                            _data.CurTestInfo.OffsetNum += 1;
                        }
                        else
                        {
                            _data.CurTestInfo.OffsetDataSeq.Insert(_data.CurTestInfo.OffsetNum, iNew);
                            _data.CurTestInfo.UpOffsetNum += 1;
                            _data.CurTestInfo.OffsetNum += 1;
                        }
                        shouldUpdate = true;
                    }
                }
                else
                {
                    if (_cmbTypes[iOld].SelectedIndex == 0)
                    {
                        // A channel not yet in OffsetSensorIds gets a sequence number equal to the
                        // index its id takes when appended to OffsetSensorIds.
                        newOffsetSeq = _data.CurTestInfo.OffsetSensorIds.Count;
                        _data.CurTestInfo.OffsetDataSeq.Insert(_data.CurTestInfo.DownOffsetNum, newOffsetSeq);

                        if(testInfo.TestId == (int)ETestId.BalanceLoad)
                        {//线测时配置空数据
                            insertDownChnVoidData();
                        }

                        _data.CurTestInfo.DownOffsetNum += 1;
                        _data.CurTestInfo.OffsetNum += 1;
                    }
                    else
                    {

                        newOffsetSeq = _data.CurTestInfo.OffsetSensorIds.Count;
                        _data.CurTestInfo.OffsetDataSeq.Insert(_data.CurTestInfo.OffsetNum, newOffsetSeq);
                        _data.CurTestInfo.UpOffsetNum += 1;
                        _data.CurTestInfo.OffsetNum += 1;
                    }
                    _data.CurTestInfo.OffsetSensorIds.Add(iOld.ToString());
                    shouldUpdate = true;
                }
            }
            #endregion

            // CalEveryRecord runs only when an entry was removed or inserted; an unchanged valid
            // setup still returns true.
            if (shouldUpdate)
            {
                _data.CalEveryRecord();
            }

            return true;
        }

        private void insertDownChnVoidData()
        {
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            if (!updateSChannel())
            {
                return;
            }
            // Setting DialogResult closes the modal dialog. After a failed check it is not set, so
            // the dialog stays open for correction.
            DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
