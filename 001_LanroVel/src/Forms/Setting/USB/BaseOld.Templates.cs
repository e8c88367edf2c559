using LanroVel.Consts;
using LanroVel.Models;
using LanroVel.Utils;
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Message = LanroVel.Utils.Message;

namespace LanroVel.Forms.Setting.USB
{
    public partial class BaseOld : Form
    {
        #region 界面联动
        /// <summary>报警值文本框当前显示的温度单位</summary>
        private string shownTempUnit;

        /// <summary>
        /// 温度单位切换：温度报警值换算为新单位
        /// </summary>
        private void lcbxTempUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            string unit = lcbxTempUnit.Text;
            // shownTempUnit is null until the first change, so the first call converts nothing and
            // only records the unit the boxes are in.
            if (shownTempUnit != null && unit != shownTempUnit)
            {
                foreach (TextBox t in new[] { txtTempAlarmValueH3, txtTempAlarmValueH2, txtTempAlarmValueH1, txtTempAlarmValueL1, txtTempAlarmValueL2 })
                {
                    float v;
                    // Empty or unparsable boxes are left as they are. Each switch rewrites the
                    // text rounded to one decimal. Humidity boxes are never converted.
                    if (float.TryParse(t.Text, out v))
                    {
                        // Only the five temperature limit boxes are converted, in the direction of
                        // the newly chosen unit.
                        v = unit == "°F" ? Public.TempValueCToF(v, USBParameters.TempUnitF) : Public.TempValueFToC(v, USBParameters.TempUnitF);
                        t.Text = v.ToString(Default.OneDecimalPoint);
                    }
                }
            }
            shownTempUnit = unit;
        }

        /// <summary>
        /// 启动模式：延时启动可设延时，定时启动可设启动时间
        /// </summary>
        private void lcbxStartMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 enables the delay panel and index 2 the timing-start panel; any other index
            // disables both.
            panel4.Enabled = lcbxStartMode.SelectedIndex == 1;
            panel3.Enabled = lcbxStartMode.SelectedIndex == 2;
        }

        private void multipleAlarmCheckedChanged(object sender, EventArgs e)
        {
            // The radio also raises this handler when it is unchecked; leaving multiple mode does
            // nothing here.
            if (!rdbMultipleAlarm.Checked)
            {
                return;
            }
            tlpAlarm.Enabled = true;
            chkTempAlarmH1.Enabled = true;
            chkTempAlarmL1.Enabled = true;
            // Each extra level depends on the one below: H2 only with H1 checked, H3 only with H2,
            // L2 only with L1.
            chkTempAlarmH2.Enabled = chkTempAlarmH1.Checked;
            chkTempAlarmH3.Enabled = chkTempAlarmH2.Checked;
            chkTempAlarmL2.Enabled = chkTempAlarmL1.Checked;
            // 内置探头不支持湿度报警
            bool humi = Parameters.Sensor2AlarmAviable && !(Parameters.IsGSP8AProduct() && Parameters.SensorTypeTempDesc == T._("内置"));
            chkHumiAlarmH1.Enabled = humi;
            chkHumiAlarmL1.Enabled = humi;
        }

        private void noAlarmCheckedChanged(object sender, EventArgs e)
        {
            if (!rdbNoAlarm.Checked)
            {
                return;
            }
            // Unchecking each box raises its CheckedChanged handler, which clears and disables the
            // matching value, type and delay fields.
            foreach (CheckBox chk in new[] { chkTempAlarmH3, chkTempAlarmH2, chkTempAlarmH1, chkTempAlarmL1, chkTempAlarmL2, chkHumiAlarmH1, chkHumiAlarmL1 })
            {
                chk.Checked = false;
                chk.Enabled = false;
            }
        }
        #endregion

        #region 停止记录
        public event Action<USBParameters> ESetStop;
        private Button btnStop;

        private void btnStop_Click(object sender, EventArgs e)
        {
            // Stopping is refused unless the logger is in the recording state. The confirmation is
            // asked only after that check.
            if (!Parameters.CanStopLoggerBySoftware())
            {
                Message.ShowInfo(T._("只有在记录状态下才可停止记录"));
                return;
            }
            if (Message.ShowConfirm(T._("确定要停止记录么？")) == DialogResult.Cancel)
            {
                return;
            }
            ESetStop(Parameters);
        }
        #endregion

        #region 参数模板
        private void exportClick(object sender, EventArgs e)
        {
            // The suggested file name is the model description.
            using (SaveFileDialog dlg = new SaveFileDialog { Filter = "ecfg|*.ecfg", FileName = Parameters.ModelDesc + ".ecfg" })
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    exportTemplate(dlg.FileName);
                    Message.ShowInfo(T._("导出模板成功"));
                }
            }
        }

        private void inputClick(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Filter = "ecfg|*.ecfg" })
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // A bad file is reported inside importTemplate; its return value is not used
                    // here.
                    importTemplate(dlg.FileName);
                }
            }
        }

        /// <summary>
        /// 界面上的参数存为模板（XML，异或 "ecfg"，gb2312）
        /// </summary>
        internal void exportTemplate(string path)
        {
            // Builds a separate USBParameters from the controls and leaves Parameters unchanged;
            // only ModelValue is taken from it.
            USBParameters t = new USBParameters();
            t.ModelValue = Parameters.ModelValue;
            t.DeviceName = txtDeviceName.Text;
            t.IntervalType = rbtnInterval.Checked ? 1 : 0;
            t.IntervalValue = intervalHMS1.Value;
            int days;
            // When the cycle text is not a number, TryParse leaves days at 0 and 0 is stored.
            int.TryParse(cbxCycle.Text, out days);
            t.IntervalDay = days;
            t.StartModelValue = lcbxStartMode.SelectedIndex;
            t.DelayTimeValue = (int)Public.GetSeconsByDateTimeHMS(dtpStartDelay.Value);
            t.TimingStart = dtpTimingStart.Value;
            t.TimeZoneHour = t.timeZoneSectionHour(lcbxTimeZone.Text);
            t.TimeZoneMintue = t.timeZoneSectionMin(lcbxTimeZone.Text);
            t.PasswordAllowValue = chkPassword.Checked ? 1 : 0;
            t.Password = txtPassword.Text.Trim();
            t.CsvAllowValue = chkCSV.Checked ? 1 : 0;
            t.PauseAllowValue = lcbxPauseAllow.SelectedIndex;
            t.SetRepeatedlyStart(lcbxRepeatedly.Text);
            t.SetTemporaryPdf(lcbxTemporaryPdf.Text);
            t.SetTempUnit(lcbxTempUnit.Text);
            t.SetPdfLanguage(lcbxLanguage.Text);
            t.SetAllowCycle(lcbxAllowCycle.Text);
            t.SetIllumination(lcbxIllumination.Text);
            t.RegulateTValue = (float)ludRegulateSensor1.Value;
            t.RegulateHValue = (float)ludRegulateSensor2.Value;
            t.StopModeSetByButtonValue = chkStopByButton.Checked ? 1 : 0;
            t.SensorTypeValue = lcbxProbeMode.SelectedIndex;
            t.TravelNum = lboxTravelId.Value;
            t.TravelDesc = txtTravelDesc.Text.Trim();
            // SelectedIndex is -1 when nothing is selected; Math.Max stores that as 0.
            t.LEDFlashingValue = Math.Max(0, lcbxLEDFlashing.SelectedIndex);
            t.MarkFuncValue = Math.Max(0, lcbxMarkFuncSw.SelectedIndex);
            // 0 is no alarm, 1 single and 2 multiple, the same codes ValidateParameters writes.
            t.AlarmModeTempValue = rdbNoAlarm.Checked ? 0 : (rdbSinglAlarm.Checked ? 1 : 2);

            CheckBox[] chkUpper = { chkTempAlarmH1, chkTempAlarmH2, chkTempAlarmH3 };
            TextBox[] txtUpper = { txtTempAlarmValueH1, txtTempAlarmValueH2, txtTempAlarmValueH3 };
            ComboBox[] cbxUpper = { cbxTempAlarmH1, cbxTempAlarmH2, cbxTempAlarmH3 };
            Controls.AlarmDelayBoxHms[] adbUpper = { adbTempAlarmDelayH1, adbTempAlarmDelayH2, adbTempAlarmDelayH3 };
            for (int i = 0; i < 3; i++)
            {
                t.TempAlarmUpperSelectState[i] = chkUpper[i].Checked ? 1 : 0;
                // Unchecked slots get the placeholder value from Public instead of the text box
                // contents.
                t.UpperLimitTempValue[i] = chkUpper[i].Checked ? Public.UpperTempTxtToSingle(txtUpper[i], t) : Public.UnsedUpperSensor1(t);
                t.SetAlarmType(t.AlarmTypeUpperTempValue, i, cbxUpper[i].Text);
                // Delays are written divided by 10 with integer division, so a box value of 95
                // becomes 9.
                t.AlarmDelayUpperTempValue[i] = adbUpper[i].Value / 10;
            }
            CheckBox[] chkLower = { chkTempAlarmL1, chkTempAlarmL2 };
            TextBox[] txtLower = { txtTempAlarmValueL1, txtTempAlarmValueL2 };
            ComboBox[] cbxLower = { cbxTempAlarmL1, cbxTempAlarmL2 };
            Controls.AlarmDelayBoxHms[] adbLower = { adbTempAlarmDelayL1, adbTempAlarmDelayL2 };
            for (int i = 0; i < 2; i++)
            {
                t.TempAlarmLowerSelectState[i] = chkLower[i].Checked ? 1 : 0;
                t.LowerLimitTempValue[i] = chkLower[i].Checked ? Public.LowerTempTxtToSingle(txtLower[i], t) : Public.UnsedLowerSensor1(t);
                t.SetAlarmType(t.AlarmTypeLowerTempValue, i, cbxLower[i].Text);
                t.AlarmDelayLowerTempValue[i] = adbLower[i].Value / 10;
            }
            t.HumiAlarmUpperSelectState[0] = chkHumiAlarmH1.Checked ? 1 : 0;
            t.UpperLimitHumiValue[0] = chkHumiAlarmH1.Checked ? Public.UpperHumiTxtToSingle(txtHumiAlarmValueH1, t) : Public.UnsedUpperSensor2(t);
            t.SetAlarmType(t.AlarmTypeUpperHumiValue, 0, cbxHumiAlarmH1.Text);
            t.AlarmDelayUpperHumiValue[0] = adbHumiAlarmDelayH1.Value / 10;
            t.HumiAlarmLowerSelectState[0] = chkHumiAlarmL1.Checked ? 1 : 0;
            t.LowerLimitHumiValue[0] = chkHumiAlarmL1.Checked ? Public.LowerHumiTxtToSingle(txtHumiAlarmValueL1, t) : Public.UnsedLowerSensor2(t);
            t.SetAlarmType(t.AlarmTypeLowerHumiValue, 0, cbxHumiAlarmL1.Text);
            t.AlarmDelayLowerHumiValue[0] = adbHumiAlarmDelayL1.Value / 10;

            // The file is written in gb2312, so it must be read back with the same encoding for
            // non-ASCII names and descriptions to survive.
            File.WriteAllText(path, ParameterTemplate.SaveParameters(t), Encoding.GetEncoding("gb2312"));
        }

        /// <summary>
        /// 读取模板，参数填入界面
        /// </summary>
        internal bool importTemplate(string path)
        {
            USBParameters t = ParameterTemplate.GetUSBParameters(path);
            // A null result means the file could not be read as a template; the form is left
            // unchanged and false is returned.
            if (t == null)
            {
                Message.ShowError(T._("模板文件错误"));
                return false;
            }
            assignmentFromTemplate(t);
            return true;
        }
        #endregion
    }
}
