/*
 * Fills a USB device settings form from a USBParameters template and reacts to the user's edits on
 * that form. assignmentFromTemplate copies each template value into its control and picks which
 * alarm controls to fill from the temperature alarm mode. The key-press handlers filter typed
 * characters for the trip, travel and numeric boxes, while change handlers cap the device name by
 * UTF-8 byte count and the start delay by a maximum. The delay cap only runs once loadFinish is
 * set, and the travel description's click and leave handlers share the sUser flag. Closing the
 * form drops the Parameters reference.
 */
using LanroVel.Consts;
using LanroVel.Controls;
using LanroVel.Models;
using LanroVel.Utils;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Message = LanroVel.Utils.Message;

namespace LanroVel.Forms.Setting.USB
{
    public partial class BaseOld : Form
    {
        #region Form Algorithm
        /// <summary>
        /// 根据模板加载参数
        /// </summary>
        /// <param name="usbTemplate"></param>
        private void assignmentFromTemplate(USBParameters usbTemplate)
        {
            //设备名称
            txtDeviceName.Text = usbTemplate.DeviceName;

            //记录间隔或循环
            if (usbTemplate.IntervalType == 1)
            {
                // IntervalType 1 means a fixed recording interval; any other value takes the cycle
                // branch, which shows IntervalDay as text instead.
                rbtnInterval.Checked = true;
                intervalHMS1.Value = usbTemplate.IntervalValue;
            }
            else
            {
                rbtnCycle.Checked = true;
                cbxCycle.Text = usbTemplate.IntervalDay.ToString();
            }

            // 延迟启动
            dtpStartDelay.Value = Public.GetDateTimeBySeconds(usbTemplate.DelayTimeValue);
            // 启动方式
            lcbxStartMode.Text = usbTemplate.StartModelDesc;
            // 时区
            lcbxTimeZone.Text = usbTemplate.TimeZoneDesc;

            // 时长启动 ：显示日期和时间
            if (usbTemplate.StartModelValue == 2)
            {
                // The timing start picker is only filled in start mode 2; in other modes it keeps
                // whatever value it already held. Convert.ToDateTime parses TimingStart, and
                // nothing in this method catches a parse failure.
                refreshStartTimeText(usbTemplate.TimeZoneDesc);

                dtpTimingStart.Value = Convert.ToDateTime(usbTemplate.TimingStart);
            }
            // The temperature unit is taken from Public.Sensor1Unit, not from the template.
            lcbxTempUnit.Text = Public.Sensor1Unit;
            // 计时允许
            lcbxAllowCycle.Text = usbTemplate.AllowCycleDesc;
            // 暂停允许
            lcbxPauseAllow.Text = usbTemplate.PauseAllowDesc;
            // PDF报表语言
            lcbxLanguage.Text = usbTemplate.PdfLanguageDesc;
            // 延迟启动后按键重启
            lcbxRepeatedly.Text = usbTemplate.RepeatedlyStartDesc;
            // 照明
            lcbxIllumination.Text = usbTemplate.IlluminationDesc;

            // 密码
            chkPassword.Checked = Convert.ToBoolean(usbTemplate.PasswordAllowValue);
            // Convert.ToBoolean makes any nonzero value check the box, but the password text is
            // only copied when the value is exactly 1; in every other case txtPassword keeps its
            // previous text.
            if (usbTemplate.PasswordAllowValue == 1)
            {
                txtPassword.Text = usbTemplate.Password;
            }
            // CSV密码
            chkCSV.Checked = Convert.ToBoolean(usbTemplate.CsvAllowValue);
            // 停止方式
            chkStopByButton.Checked = Convert.ToBoolean(usbTemplate.StopModeSetByButtonValue);
            // As above, any nonzero stop-mode value checks the matching box.
            chkStopBySoftware.Checked = Convert.ToBoolean(usbTemplate.StopModeSetBySoftwareValue);
            // 临时PDF
            lcbxTemporaryPdf.Text = usbTemplate.TemporaryPdfDesc;
            // 温度校正
            ludRegulateSensor1.Value = (decimal)usbTemplate.RegulateTValue;
            // 湿度校正
            ludRegulateSensor2.Value = (decimal)usbTemplate.RegulateHValue;
            // 行程
            lboxTravelId.Value = usbTemplate.TravelNum;
            // 行程描述
            txtTravelDesc.Text = usbTemplate.TravelDesc;
            // 探头类型
            lcbxProbeMode.SelectedIndex = usbTemplate.SensorTypeValue;
            // EL_USB_1_PRO 闪烁光
            lcbxLEDFlashing.SelectedIndex = usbTemplate.LEDFlashingValue;
            // These three settings are used directly as list positions, so the template values
            // must fall within each list's item range.
            lcbxMarkFuncSw.SelectedIndex = usbTemplate.MarkFuncValue;

            // 警报
            if (usbTemplate.AlarmModeTempValue == 0)
            {
                // Mode 0 only selects the no-alarm option; the alarm check boxes, limits and
                // delays keep their previous contents.
                rdbNoAlarm.Checked = true;
            }
            else if (usbTemplate.AlarmModeTempValue == 1)
            {
                // Single alarm mode uses only the first upper and first lower temperature level
                // (index 0); the other levels and both humidity boxes are unchecked.
                rdbSinglAlarm.Checked = true;

                chkTempAlarmH3.Checked = false;
                chkTempAlarmH2.Checked = false;
                chkTempAlarmH1.Checked = Convert.ToBoolean(usbTemplate.TempAlarmUpperSelectState[0]);
                chkTempAlarmL1.Checked = Convert.ToBoolean(usbTemplate.TempAlarmLowerSelectState[0]);
                chkTempAlarmL2.Checked = false;

                chkHumiAlarmH1.Checked = false;
                chkHumiAlarmL1.Checked = false;

                txtTempAlarmValueH1.Text = usbTemplate.UpperLimitTempValue[0].ToString();
                txtTempAlarmValueL1.Text = usbTemplate.LowerLimitTempValue[0].ToString();

                cbxTempAlarmH1.Text = usbTemplate.AlarmTypeUpperTempDesc[0];
                cbxTempAlarmL1.Text = usbTemplate.AlarmTypeLowerTempDesc[0];

                // The stored alarm delays are scaled by 10 for the delay controls, so a stored 6
                // shows as 60.
                adbTempAlarmDelayH1.Value = usbTemplate.AlarmDelayUpperTempValue[0] * 10;
                adbTempAlarmDelayL1.Value = usbTemplate.AlarmDelayLowerTempValue[0] * 10;
            }
            else
            {
                // Every AlarmModeTempValue other than 0 and 1 lands here. It reads indices 0 to 2
                // of the upper temperature arrays, 0 to 1 of the lower ones and index 0 of the
                // humidity arrays, so those arrays must be at least that long.
                rdbMultipleAlarm.Checked = true;
                chkTempAlarmH3.Checked = Convert.ToBoolean(usbTemplate.TempAlarmUpperSelectState[2]);
                chkTempAlarmH2.Checked = Convert.ToBoolean(usbTemplate.TempAlarmUpperSelectState[1]);
                chkTempAlarmH1.Checked = Convert.ToBoolean(usbTemplate.TempAlarmUpperSelectState[0]);
                chkTempAlarmL1.Checked = Convert.ToBoolean(usbTemplate.TempAlarmLowerSelectState[0]);
                chkTempAlarmL2.Checked = Convert.ToBoolean(usbTemplate.TempAlarmLowerSelectState[1]);

                chkHumiAlarmH1.Checked = Convert.ToBoolean(usbTemplate.HumiAlarmUpperSelectState[0]);
                chkHumiAlarmL1.Checked = Convert.ToBoolean(usbTemplate.HumiAlarmLowerSelectState[0]);
                // 本机设置报警，报警开启，上限为零摄氏度，报警关闭，不设置此三处值
                if (usbTemplate.UpperLimitTempValue[2] == Public.UnsedUpperSensor1(usbTemplate) || usbTemplate.UpperLimitTempValue[2] == Public.UnsedLowerSensor1(usbTemplate)) txtTempAlarmValueH3.Text = "";
                else txtTempAlarmValueH3.Text = usbTemplate.UpperLimitTempValue[2].ToString();
                // A limit equal to either value returned by Public.UnsedUpperSensor1 or
                // UnsedLowerSensor1 for this template counts as unset and leaves its box empty;
                // any other limit is shown as text.
                if (usbTemplate.UpperLimitTempValue[1] == Public.UnsedUpperSensor1(usbTemplate) || usbTemplate.UpperLimitTempValue[1] == Public.UnsedLowerSensor1(usbTemplate)) txtTempAlarmValueH2.Text = "";
                else txtTempAlarmValueH2.Text = usbTemplate.UpperLimitTempValue[1].ToString();
                if (usbTemplate.UpperLimitTempValue[0] == Public.UnsedUpperSensor1(usbTemplate) || usbTemplate.UpperLimitTempValue[0] == Public.UnsedLowerSensor1(usbTemplate)) txtTempAlarmValueH1.Text = "";
                else txtTempAlarmValueH1.Text = usbTemplate.UpperLimitTempValue[0].ToString();

                if (usbTemplate.LowerLimitTempValue[0] == Public.UnsedUpperSensor1(usbTemplate) || usbTemplate.LowerLimitTempValue[0] == Public.UnsedLowerSensor1(usbTemplate)) txtTempAlarmValueL1.Text = "";
                else txtTempAlarmValueL1.Text = usbTemplate.LowerLimitTempValue[0].ToString();
                if (usbTemplate.LowerLimitTempValue[1] == Public.UnsedUpperSensor1(usbTemplate) || usbTemplate.LowerLimitTempValue[1] == Public.UnsedLowerSensor1(usbTemplate)) txtTempAlarmValueL2.Text = "";
                else txtTempAlarmValueL2.Text = usbTemplate.LowerLimitTempValue[1].ToString();

                // Humidity limits follow the same empty-box rule, but compare against the sensor 2
                // values instead.
                if (usbTemplate.UpperLimitHumiValue[0] == Public.UnsedUpperSensor2(usbTemplate) || usbTemplate.UpperLimitHumiValue[0] == Public.UnsedLowerSensor2(usbTemplate)) txtHumiAlarmValueH1.Text = "";
                else txtHumiAlarmValueH1.Text = usbTemplate.UpperLimitHumiValue[0].ToString();
                if (usbTemplate.LowerLimitHumiValue[0] == Public.UnsedUpperSensor2(usbTemplate) || usbTemplate.LowerLimitHumiValue[0] == Public.UnsedLowerSensor2(usbTemplate)) txtHumiAlarmValueL1.Text = "";
                else txtHumiAlarmValueL1.Text = usbTemplate.LowerLimitHumiValue[0].ToString();

                // Alarm types are applied through the combo boxes' text, so each description must
                // match an item for a selection to appear.
                cbxTempAlarmH3.Text = usbTemplate.AlarmTypeUpperTempDesc[2];
                cbxTempAlarmH2.Text = usbTemplate.AlarmTypeUpperTempDesc[1];
                cbxTempAlarmH1.Text = usbTemplate.AlarmTypeUpperTempDesc[0];

                cbxTempAlarmL1.Text = usbTemplate.AlarmTypeLowerTempDesc[0];
                cbxTempAlarmL2.Text = usbTemplate.AlarmTypeLowerTempDesc[1];

                cbxHumiAlarmH1.Text = usbTemplate.AlarmTypeUpperHumiDesc[0];
                cbxHumiAlarmL1.Text = usbTemplate.AlarmTypeLowerHumiDesc[0];

                // The same ×10 scaling applies to every delay in multiple mode.
                adbTempAlarmDelayH3.Value = usbTemplate.AlarmDelayUpperTempValue[2] * 10;
                adbTempAlarmDelayH2.Value = usbTemplate.AlarmDelayUpperTempValue[1] * 10;
                adbTempAlarmDelayH1.Value = usbTemplate.AlarmDelayUpperTempValue[0] * 10;

                adbTempAlarmDelayL1.Value = usbTemplate.AlarmDelayLowerTempValue[0] * 10;
                adbTempAlarmDelayL2.Value = usbTemplate.AlarmDelayLowerTempValue[1] * 10;

                adbHumiAlarmDelayH1.Value = usbTemplate.AlarmDelayUpperHumiValue[0] * 10;
                adbHumiAlarmDelayL1.Value = usbTemplate.AlarmDelayLowerHumiValue[0] * 10;
            }
        }
        #endregion

        #region Event response
        /// <summary>
        /// When the zone changes, the stored universal timing start is converted to the newly
        /// chosen zone and shown in the picker, so the displayed local time follows the zone.
        /// </summary>
        private void lcbxTimeZone_SelectedIndexChanged(object sender, EventArgs e)
        {
            refreshStartTimeText(lcbxTimeZone.Text);
            DateTime st = new DateTime();
            // GetTimeZoneValueOrDSC(0, ...) supplies the zone value, which Convert.ToInt32 must be
            // able to parse. UTCToLocalTime writes its result into st through the ref argument,
            // replacing the default value it was given.
            Parameters.UTCToLocalTime(Convert.ToInt32(Parameters.GetTimeZoneValueOrDSC(0, lcbxTimeZone.Text)), Parameters.TimingStartUniversal, ref st);
            dtpTimingStart.Value = st;
        }

        private void txtPassword_Click(object sender, EventArgs e)
        {
            txtPassword.SelectAll();
        }

        private void panel1SizeChanged(object sender, EventArgs e)
        {
            // The cycle controls line up at half the panel width plus the password box's left
            // offset. For example, a 600 px panel and txtPassword.Left of 120 give 420. label2
            // then sits 5 px right of the cycle combo box.
            int leftPoint = panel1.Width / 2 + txtPassword.Left;
            rbtnCycle.Left = leftPoint;
            cbxCycle.Left = leftPoint;
            lbCycel.Left = leftPoint;
            label2.Left = cbxCycle.Left + cbxCycle.Width + 5;
        }

        private void travelDescClick(object sender, EventArgs e)
        {
            // The first click after the box gains focus trims the text and selects all of it.
            // Later clicks leave the selection alone until travelDescLeave clears sUser.
            if (!sUser)
            {
                sUser = true;
                txtTravelDesc.Text = txtTravelDesc.Text.Trim();
                txtTravelDesc.SelectAll();
            }
        }

        private void travelDescLeave(object sender, EventArgs e)
        {
            sUser = false;
        }

        private void travelDescKeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepted codes are ASCII letters, digits, backspace (8), comma (44), hyphen (45),
            // period (46) and space (32). Any other typed key is marked handled and dropped. Only
            // keystrokes go through this filter.
            bool flag = (e.KeyChar >= 97 && e.KeyChar <= 122) ||
                        (e.KeyChar >= 65 && e.KeyChar <= 90) ||
                        (e.KeyChar >= 48 && e.KeyChar <= 57) ||
                         e.KeyChar == 8 ||
                         e.KeyChar == 45 ||
                         e.KeyChar == 44 ||
                         e.KeyChar == 46 ||
                        e.KeyChar == 32;
            if (flag)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 下一航段
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTripCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The class range A-z spans codes 65 to 122, so besides letters it also matches [, \,
            // ], ^ and _; the check at the end of the method rejects those five again.
            if (System.Text.RegularExpressions.Regex.IsMatch(e.KeyChar.ToString(), "[0-9a-zA-z]"))
            {
                e.Handled = false;
            }
            else
            {
                // Backspace (8) stays allowed so the user can delete characters.
                if (e.KeyChar == 8)
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
                }
            }

            // This check runs after the first decision, so it overrides any earlier acceptance.
            string strContaintingError = "^_[]\\";
            if (strContaintingError.Contains(e.KeyChar.ToString()))
                e.Handled = true;
        }

        /// <summary>
        /// txtNumber 数字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The handler works on the sender as a TextBox, so it is meant to be wired only to
            // text boxes.
            TextBox tBox = sender as TextBox;
            if (!((e.KeyChar >= '0' && e.KeyChar <= '9') || e.KeyChar == (char)8))
            {
                e.Handled = true;
                // Non-digit keys other than backspace start out rejected; the cases below re-allow
                // minus and period only under their own conditions.
                switch (e.KeyChar)
                {
                    case '-':
                        // A minus is accepted only with the caret at position 0 and only if the
                        // text does not already begin with one.
                        if (tBox.SelectionStart == 0 && !tBox.Text.StartsWith("-"))
                        {
                            e.Handled = false;
                        }
                        break;
                    case '.':
                        // A period is accepted once, and not into an empty box or one holding only
                        // "-". For example, "-3" then '.' gives "-3.", but "-" then '.' is
                        // refused. The caret position is not checked.
                        if (tBox.Text != "" && tBox.Text != "-" && !tBox.Text.Contains(".")) e.Handled = false;
                        break;
                    case ',':
                        // The comma is refused and the user is told, through translated text, to
                        // use a period as the decimal separator.
                        Message.ShowInfo(T._("必须使用 . 作为小数分隔符 "));
                        e.Handled = true;
                        break;
                }
            }
            else
            {
                switch (e.KeyChar)
                {
                    case '0':
                        // A zero typed when the text is exactly "0" or "-0" is dropped, which
                        // stops entries such as "00" or "-00". The caret position is not
                        // considered.
                        if (tBox.Text == "0" || tBox.Text == "-0")
                            e.Handled = true;
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region other
        private void panel10_Paint(object sender, PaintEventArgs e)
        {

        }

        private void panel11_Paint(object sender, PaintEventArgs e)
        {

        }

        private void txtTempAlarmValueL1_TextChanged(object sender, EventArgs e)
        {

        }

        private void tlpAlarm_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Parameters are saved only when ValidateParameters returns true.
            if (ValidateParameters()) SaveParameters();
        }

        private void tlpPar_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btnExport_Click(object sender, EventArgs e)
        {

        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 设备别名
        /// </summary>
        private void txtDeviceName_TextChanged(object sender, EventArgs e)
        {
            // Caps the name at 24 UTF-8 bytes, counting how many leading characters still fit. For
            // example, nine 3-byte CJK characters total 27 bytes; the first eight fit exactly
            // (24), so the text is cut to eight characters and the caret moves to the end. Any
            // exception is swallowed.
            try
            {
                int length = 0;
                int effectiveLength = 0;
                var str = txtDeviceName.Text;
                for (int i = 0; i < str.Length; i++)
                {
                    char cc = str[i];
                    length += System.Text.Encoding.GetEncoding("utf-8").GetByteCount(cc.ToString());
                    if (length <= 24)
                    {
                        effectiveLength++;
                    }
                }

                if (length > 24)
                {
                    // Assigning Text raises this handler again, and that second pass stops because
                    // the text is now within 24 bytes.
                    txtDeviceName.Text = txtDeviceName.Text.Remove(effectiveLength);
                    txtDeviceName.Select(effectiveLength, 0);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 延迟启动
        /// </summary>
        private void dtpStartDelay_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // loadFinish holds the cap back until loading is done, so values set while the
                // form is being filled are not clamped.
                if (loadFinish)
                {
                    if (Parameters.IsCheckDelayTime())
                    {
                        // The chosen delay is turned into seconds and capped at DelayTimeMaxValue
                        // × 10 seconds. For example, a maximum of 360 gives 3600 seconds, so a
                        // delay of 1:30:00 (5400 s) is reset to 1:00:00. The reset raises this
                        // event again, but that pass is within the limit.
                        int tm = (int)Public.GetSeconsByDateTimeHMS(dtpStartDelay.Value);
                        if (tm > Parameters.DelayTimeMaxValue * 10)
                        {
                            dtpStartDelay.Value = Public.GetDateTimeBySeconds(Parameters.DelayTimeMaxValue * 10);
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 行程编号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lboxTravelId_InputKeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same filter as txtTripCode_KeyPress without its final rejection, so the
                // characters between Z and a that the A-z range matches are accepted here.
                if (System.Text.RegularExpressions.Regex.IsMatch(e.KeyChar.ToString(), "[0-9a-zA-z]"))
                {
                    e.Handled = false;
                }
                else
                {
                    if (e.KeyChar == 8)
                    {
                        e.Handled = false;
                    }
                    else
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception)
            {

            }
        }
        private void pnlStopMode_SizeChanged(object sender, EventArgs e)
        {
            // With a gap of 0, each stop-mode check box starts exactly where the one before it
            // ends.
            int width = 0;

            chkStopBySoftware.Left = chkStopByButton.Left + chkStopByButton.Width + width;
            chkUsbStop.Left = chkStopBySoftware.Left + chkStopBySoftware.Width + width;
        }

        private void BaseOld_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The form lets go of its Parameters object when closed, and GC.Collect then asks for
            // an immediate collection.
            Parameters = null;
            GC.Collect();
        }

        private void refreshStartTimeText(string zoneStr)
        {
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Frees the designer's components container on an explicit dispose, then lets the base
        /// Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
