/*
 * Copies the USB logger settings form into the shared Parameters object and keeps the alarm
 * checkboxes consistent with each other. ValidateParameters is the gate. It runs the optional
 * device checks through two delegates and asks for confirmation. It then copies each control into
 * Parameters, stopping at the first rejected value. recordCycle and GetIntervalByDays turn a
 * recording cycle in days into an interval and a capacity, held in provisionalInterval and
 * provisionalCapacity, which ValidateParameters uses when the interval radio button is off;
 * GetDaysByInterval maps a stored interval back to days. The CheckedChanged handlers chain the
 * temperature upper levels H1, H2 and H3 and pair H1 with L1, while the Enable and Disable helpers
 * switch each row's inputs and clear its values on disable.
 */
using LanroVel.Consts;
using LanroVel.Models;
using LanroVel.Utils;
using System;
using System.Windows.Forms;
using Message = LanroVel.Utils.Message;

namespace LanroVel.Forms.Setting.USB
{
    public partial class BaseOld : Form
    {
        #region 函数

        /// <summary>
        /// Returns true only after every check passes; each failure returns false at once, and all
        /// but the over-long description also show a message. Parameters is written field by field
        /// as the method goes, so a false result can leave earlier fields already changed.
        /// </summary>
        public bool ValidateParameters()
        {
            // The delegates are optional; when one is null its check is skipped. More than one
            // connected device stops validation before anything is written.
            if (EValidateDeviceCount != null)
            {
                int deviceCount = EValidateDeviceCount();
                if (deviceCount > 1)
                {
                    Utils.Message.ShowError(T._("软件一次只能连接一台记录仪"));
                    return false;
                }
            }

            if (EValidateSerialNumber != null)
            {
                // The serial number currently shown in lboxSerialId is handed to the delegate,
                // which decides whether it is acceptable for the connected device.
                bool verify = EValidateSerialNumber(lboxSerialId.Value);
                if (!verify)
                {
                    Utils.Message.ShowError(T._("序列号异常，请重新连接记录仪"));
                    return false;
                }
            }

            // Confirmation comes after the device checks but before any field of Parameters is
            // written, so answering No leaves Parameters untouched.
            if (Utils.Message.ShowWarningQuestion(T._("保存参数将清空已记录数据，是否继续？")) == DialogResult.No)
            {
                return false;
            }

            // Dashes are removed before parsing, e.g. "AB-12-34" becomes "AB1234"; if SetSerialNum
            // rejects the result, focus returns to the serial box.
            string sn = lboxSerialId.Value.Replace("-", "");

            // SetSerialNum both validates and stores, so this is the first write into Parameters.
            if (!Parameters.SetSerialNum(sn))
            {
                Message.ShowInfo(T._("序列号格式错误"));
                lboxSerialId.SetFocus();
                return false;
            }
            //低电压
            if (Parameters.BatteryValue == 2)
            {
                Utils.Message.ShowInfo(T._("低电压"));
            }
            Parameters.DeviceName = txtDeviceName.Text;
            Parameters.TravelNum = lboxTravelId.Value;
            // The 100-character limit is measured on the untrimmed text, and this return shows no
            // message, unlike the other rejections.
            if (txtTravelDesc.Text.Length > 100)
            {
                return false;
            }
            Parameters.TravelDesc = txtTravelDesc.Text.Trim();
            Parameters.SetTempUnit(lcbxTempUnit.Text);

            // A null time zone text only produces a notice; TimeZoneHour and TimeZoneMintue then
            // keep their previous values.
            if (lcbxTimeZone.Text != null)
            {
                Parameters.TimeZoneHour = Parameters.timeZoneSectionHour(lcbxTimeZone.Text);
                Parameters.TimeZoneMintue = Parameters.timeZoneSectionMin(lcbxTimeZone.Text);
            }
            else Message.ShowInfo(T._("时区"));

            Parameters.SetAllowCycle(lcbxAllowCycle.Text);
            Parameters.SetStartMode(lcbxStartMode.Text);
            // Stop options are stored as 1 for checked and 0 for unchecked.
            if (chkStopByButton.Checked)
            {
                Parameters.StopModeSetByButtonValue = 1;
            }
            else
            {
                Parameters.StopModeSetByButtonValue = 0;
            }
            if (chkStopBySoftware.Checked)
            {
                Parameters.StopModeSetBySoftwareValue = 1;
            }
            else
            {
                Parameters.StopModeSetBySoftwareValue = 0;
            }
            Parameters.UsbStopValue = chkUsbStop.Checked ? 1 : 0;

            Parameters.SetRepeatedlyStart(lcbxRepeatedly.Text);
            Parameters.SetIllumination(lcbxIllumination.Text);
            Parameters.SetStopByButton(chkStopByButton.Checked);
            Parameters.StopModeSetBySoftwareValue = 1;
            // SelectedIndex is stored directly, so -1 is written when nothing is selected.
            Parameters.PauseAllowValue = lcbxPauseAllow.SelectedIndex;

            // With the password option on, the trimmed text must be exactly six characters;
            // txtPassword_KeyPress limits typed input to letters, digits and backspace.
            if (chkPassword.Checked)
            {
                Parameters.PasswordAllowValue = 1;
                if (txtPassword.Text.Trim().Length != 6)
                {
                    Message.ShowInfo(T._("密码长度至少 {0} 位", 6));
                    return false;
                }
                Parameters.Password = txtPassword.Text.Trim();
            }
            else
            {
                Parameters.PasswordAllowValue = 0;
            }

            Parameters.SetTemporaryPdf(lcbxTemporaryPdf.Text);
            Parameters.SetSensorType(lcbxProbeMode.Text);
            Parameters.SetPdfLanguage(lcbxLanguage.Text);

            // Start mode index 2 is the timed start. The current UTC time is converted to local
            // time in the chosen zone, and the chosen start must be more than 60 seconds later.
            // With a zone-local time of 10:00:00, a start of 10:01:00 gives exactly 60 seconds and
            // is rejected, while 10:01:01 passes. The delay is cleared for this mode.
            if (lcbxStartMode.SelectedIndex == 2)
            {
                DateTime pdttemp=new DateTime();
                Parameters.UTCToLocalTime(Convert.ToInt32(Parameters.GetTimeZoneValueOrDSC(0, lcbxTimeZone.Text)), DateTime.Now.ToUniversalTime(), ref pdttemp);
                TimeSpan ts = dtpTimingStart.Value - pdttemp;
                if (ts.TotalSeconds <= 60)
                {
                    Message.ShowInfo(T._("启动时间必须晚于当前时间一分钟"));
                    return false;
                }
                Parameters.TimingStart = dtpTimingStart.Value;
                Parameters.DelayTimeValue = (0);
            }
            else if (lcbxStartMode.SelectedIndex == 1)
            {
                // Index 1 is the delayed start. Each hour adds 360 and each minute 6, the same
                // ratio as counting ten-second steps, so 1 h 30 min gives 360 + 180 = 540. The
                // maximum is enforced only when IsCheckDelayTime returns true.
                int delayTimeValue = dtpStartDelay.Value.Hour * 360 + dtpStartDelay.Value.Minute * 6;
                if (Parameters.IsCheckDelayTime())
                {
                    if (delayTimeValue > Parameters.DelayTimeMaxValue)
                    {
                        Message.ShowInfo(string.Format(T._("启动延时时间应小于 {0} 小时"), Parameters.DelayTimeMaxValueDSC));
                        return false;
                    }
                }
                Parameters.DelayTimeValue = delayTimeValue;
            }
            else
            {
                // Any other start mode carries no delay.
                Parameters.DelayTimeValue = 0;
            }
            Parameters.SetStartMode(lcbxStartMode.Text);
            Parameters.SetDisplayTime(lcbxDisplayTime.Text);

            long num = 0;

            num = intervalHMS1.Value;

            // Integer division by 10 means any interval value below 10 gives 0 and is rejected,
            // e.g. 9 gives 0 while 60 gives 6; the undivided value is what gets stored.
            long IntervalVal = num / 10;
            if (IntervalVal <= 0)
            {
                Message.ShowInfo(T._("记录间隔错误") + IntervalVal + " * 10s");
                return false;
            }

            Parameters.IntervalValue = Convert.ToInt32(num);
            // When manual interval entry is active, the full device capacity is used; otherwise
            // the capacity that recordCycle chose for the selected cycle is stored.
            if (rbtnInterval.Checked)
            {
                /** 记录间隔选中则容量等于最大容量*/
                Parameters.DeviceCapacityActual = (Int32)Parameters.DevicerCapacityMax;
            }
            else
            {
                Parameters.DeviceCapacityActual = provisionalCapacity;
            }


            // Calibration offsets from the two numeric controls are cast to float.
            Parameters.RegulateTValue = (float)ludRegulateSensor1.Value;
            Parameters.RegulateHValue = (float)ludRegulateSensor2.Value;
            // Alarm mode is 0, 1 or 2 from the three radio buttons; if none is checked, the
            // previous value stays.
            if(rdbNoAlarm.Checked ) Parameters.AlarmModeTempValue = 0;
            if (rdbSinglAlarm.Checked ) Parameters.AlarmModeTempValue = 1;
            if(rdbMultipleAlarm.Checked ) Parameters.AlarmModeTempValue = 2;
            // 新增参数
            if (Parameters.LightAvailable)    // 指示灯开关
                Parameters.SetLight(lcbxLight.Text);
            if (Parameters.KeyToneAllowAvailable) // 按键音开关
                Parameters.SetKeyToneAllow(lcbxKeyTone.Text);
            if (Parameters.MarkFuncAvailable)
                Parameters.SetMarkFuncValue(lcbxMarkFuncSw.Text);
            if (Parameters.AlarmToneAllowAvailable) // 报警音开关和报警音间隔时间
            {
                Parameters.SetAlarmToneAllow(lcbxAlarmTone.Text);
                Parameters.SetAlarmToneInerval(lcbxAlarmToneInterval.Text);
            }
            // Display time is set a second time here: from the combo when the device supports it,
            // otherwise fixed to "15S", which replaces the value written from the same combo
            // earlier.
            if (Parameters.DispalyTimeAvailable)
            {
                Parameters.SetDisplayTime(lcbxDisplayTime.Text);
            }
            else
            {
                Parameters.SetDisplayTime("15S");
            }
            // 新增变更记录间隔缩短开关 //GSP系列使用
            if (Parameters.IntervalShortenedAvailable)
                Parameters.SetIntervalShortened(lcbxShortended.Text);
            // GSP8增加参数设置灯闪烁开关
            if (lcbxLEDFlashing.Enabled)
            {
                Parameters.LEDFlashingValue = lcbxLEDFlashing.SelectedIndex;
            }
            else
            {
                Parameters.LEDFlashingValue = 0;
            }

            // Every alarm row follows this pattern. A checked row needs both a value and a type,
            // then writes its type, limit and delay into the slot for that level. An unchecked row
            // writes only the fallback limit from Public, leaving type and delay as they were.
            // Convert.ToSingle throws FormatException on text that is not a number, and nothing
            // here catches it.
            if (chkTempAlarmH1.Checked)
            {
                if (txtTempAlarmValueH1.Text == string.Empty
                    || cbxTempAlarmH1.Text == string.Empty)
                {
                    Message.ShowInfo(T._("报警值不可为空"));
                    txtTempAlarmValueH1.Focus();
                    return false;
                }

                // SetAlarmType gets the upper-temperature type array and index 0, so each level's
                // type lands in the same slot as its limit and delay.
                Parameters.SetAlarmType(Parameters.AlarmTypeUpperTempValue, 0, cbxTempAlarmH1.Text);
                Parameters.UpperLimitTempValue[0] = Convert.ToSingle(txtTempAlarmValueH1.Text);
                Parameters.AlarmDelayUpperTempValue[0] = adbTempAlarmDelayH1.Value;
            }
            else
            {
                Parameters.UpperLimitTempValue[0] = Public.UnsedUpperSensor1(Parameters);
            }

            if (chkTempAlarmH2.Checked)
            {
                if (txtTempAlarmValueH2.Text == string.Empty
                    || cbxTempAlarmH2.Text == string.Empty)
                {
                    Message.ShowInfo(T._("报警值不可为空"));
                    txtTempAlarmValueH2.Focus();
                    return false;
                }
                // H2 must exceed H1 by at least 0.5: H1 30 with H2 30.4 gives 0.4 and is rejected,
                // while 30.5 passes. H1's text is read here, and the checkbox handlers only enable
                // H2 while H1 is checked.
                if (Convert.ToSingle(txtTempAlarmValueH2.Text) - (Convert.ToSingle(txtTempAlarmValueH1.Text)) < 0.5f)
                {
                    Message.ShowInfo(T._("报警值H2必须比H1高0.5度"));
                    txtTempAlarmValueH2.Focus();
                    return false;
                }
                Parameters.SetAlarmType(Parameters.AlarmTypeUpperTempValue, 1, cbxTempAlarmH2.Text);
                Parameters.UpperLimitTempValue[1] = Convert.ToSingle(txtTempAlarmValueH2.Text);
                Parameters.AlarmDelayUpperTempValue[1] = adbTempAlarmDelayH2.Value;
            }
            else
            {
                Parameters.UpperLimitTempValue[1] = Public.UnsedUpperSensor2(Parameters);
            }

            if (chkTempAlarmH3.Checked)
            {
                if (txtTempAlarmValueH3.Text == string.Empty
                    || cbxTempAlarmH3.Text == string.Empty)
                {
                    Message.ShowInfo(T._("报警值不可为空"));
                    txtTempAlarmValueH3.Focus();
                    return false;
                }
                // The same 0.5 step applies between H3 and H2.
                if (Convert.ToSingle(txtTempAlarmValueH3.Text) - (Convert.ToSingle(txtTempAlarmValueH2.Text)) < 0.5f)
                {
                    Message.ShowInfo(T._("报警值H3必须比H2高0.5度"));
                    txtTempAlarmValueH3.Focus();
                    return false;
                }
                Parameters.SetAlarmType(Parameters.AlarmTypeUpperTempValue, 2, cbxTempAlarmH3.Text);
                Parameters.UpperLimitTempValue[2] = Convert.ToSingle(txtTempAlarmValueH3.Text);
                Parameters.AlarmDelayUpperTempValue[2] = adbTempAlarmDelayH3.Value;
            }
            else
            {
                Parameters.UpperLimitTempValue[2] = Public.UnsedUpperSensor1(Parameters);
            }

            if (chkTempAlarmL1.Checked)
            {
                if (txtTempAlarmValueL1.Text == string.Empty
                    || cbxTempAlarmL1.Text == string.Empty)
                {
                    Message.ShowInfo(T._("报警值不可为空"));
                    txtTempAlarmValueL1.Focus();
                    return false;
                }

                Parameters.SetAlarmType(Parameters.AlarmTypeLowerTempValue, 0, cbxTempAlarmL1.Text);
                Parameters.LowerLimitTempValue[0] = Convert.ToSingle(txtTempAlarmValueL1.Text);
                Parameters.AlarmDelayLowerTempValue[0] = adbTempAlarmDelayL1.Value;
            }
            else
            {
                Parameters.LowerLimitTempValue[0] = Public.UnsedLowerSensor1(Parameters);
            }

            if (chkTempAlarmL2.Checked)
            {
                if (txtTempAlarmValueL2.Text == string.Empty
                    || cbxTempAlarmL2.Text == string.Empty)
                {
                    Message.ShowInfo(T._("报警值不可为空"));
                    txtTempAlarmValueL2.Focus();
                    return false;
                }
                // Lower limits run the other way: L1 must be at least 0.5 above L2, so L1 2.0 with
                // L2 1.5 passes but with L2 1.8 fails.
                if (Convert.ToSingle(txtTempAlarmValueL1.Text) - (Convert.ToSingle(txtTempAlarmValueL2.Text)) < 0.5f)
                {
                    Message.ShowInfo(T._("报警值L1必须比L2高0.5度"));
                    txtTempAlarmValueL2.Focus();
                    return false;
                }
                Parameters.SetAlarmType(Parameters.AlarmTypeLowerTempValue, 1, cbxTempAlarmL2.Text);
                Parameters.LowerLimitTempValue[1] = Convert.ToSingle(txtTempAlarmValueL2.Text);
                Parameters.AlarmDelayLowerTempValue[1] = adbTempAlarmDelayL2.Value;
            }
            else
            {
                Parameters.LowerLimitTempValue[1] = Public.UnsedLowerSensor2(Parameters);
            }

            // Humidity has one upper and one lower level, each stored in slot 0 of its arrays.
            if (chkHumiAlarmH1.Checked)
            {
                if (txtHumiAlarmValueH1.Text == string.Empty
                    || cbxHumiAlarmH1.Text == string.Empty)
                {
                    Message.ShowInfo(T._("报警值不可为空"));
                    txtHumiAlarmValueH1.Focus();
                    return false;
                }
                Parameters.SetAlarmType(Parameters.AlarmTypeUpperHumiValue, 0, cbxHumiAlarmH1.Text);
                Parameters.UpperLimitHumiValue[0] = Convert.ToSingle(txtHumiAlarmValueH1.Text);
                Parameters.AlarmDelayUpperHumiValue[0] = adbHumiAlarmDelayH1.Value;
            }
            else
            {
                Parameters.UpperLimitHumiValue[0] = Public.UnsedUpperSensor1(Parameters);
            }

            if (chkHumiAlarmL1.Checked)
            {
                if (txtHumiAlarmValueL1.Text == string.Empty
                    || cbxHumiAlarmL1.Text == string.Empty)
                {
                    Message.ShowInfo(T._("报警值不可为空"));
                    txtHumiAlarmValueL1.Focus();
                    return false;
                }

                Parameters.SetAlarmType(Parameters.AlarmTypeLowerHumiValue, 0, cbxHumiAlarmL1.Text);
                Parameters.LowerLimitHumiValue[0] = Convert.ToSingle(txtHumiAlarmValueL1.Text);
                Parameters.AlarmDelayLowerHumiValue[0] = adbHumiAlarmDelayL1.Value;
            }
            else
            {
                Parameters.LowerLimitHumiValue[0] = Public.UnsedLowerSensor2(Parameters);
            }

            


            // Single-alarm mode checks the temperature limits as one upper and one lower level.
            if (rdbSinglAlarm.Checked)
            {
                if (!Parameters.AlarmLegitimacyTemp(Parameters.UpperLimitTempValue, Parameters.LowerLimitTempValue, 1, 1))
                {
                    return false;
                }
            }
            else if (rdbMultipleAlarm.Checked)
            {
                // Multiple-alarm mode counts the checked temperature levels and passes the counts,
                // so AlarmLegitimacyTemp knows how many array slots are in use. With H1, H2 and L1
                // checked, the counts are 2 and 1. At least one upper and one lower temperature
                // level are required.
                int TempHCount = 0;
                int TempLCount = 0;
                int HumiHCount = 0;
                int HumiLCount = 0;
                if (chkTempAlarmH1.Checked )TempHCount++;
                if (chkTempAlarmH2.Checked )TempHCount++;
                if (chkTempAlarmH3.Checked )TempHCount++;
                if (chkTempAlarmL1.Checked )TempLCount ++;
                if (chkTempAlarmL2.Checked)TempLCount++;
                if (chkHumiAlarmH1.Checked)HumiHCount ++;
                if (chkHumiAlarmL1.Checked)HumiLCount++;
                if (TempHCount < 1 || TempLCount < 1 )
                {
                    Message.ShowInfo(T._("报警值不可为空"));
                    return false;
                }
                if (!Parameters.AlarmLegitimacyTemp(Parameters.UpperLimitTempValue, Parameters.LowerLimitTempValue,TempHCount,TempLCount))
                {
                    return false;
                }
                // Humidity limits are checked only when the humidity upper box is ticked; the
                // humidity handlers tie the lower box to it.
                if (chkHumiAlarmH1.Checked)
                {
                    if (!Parameters.AlarmLegitimacyHumi(Parameters.UpperLimitHumiValue[0],Parameters.LowerLimitHumiValue[0]))
                    {
                        return false;
                    }
                }
            }
            // With no alarm radio button checked, no limit check runs and the method succeeds.
            return true;
        }

        /// <summary>
        /// Turns a cycle label into an interval step by removing the day suffix and looking up the
        /// number, so "30天" gives 2 and "90days" gives 5. An empty string after stripping gives 0,
        /// and an unlisted number gives 1. Text that is still not a whole number makes int.Parse
        /// throw.
        /// </summary>
        private int GetIntervalByDays(string days)
        {
            days = days.Replace("天", "");
            days = days.Replace("days", "");
            if (days == "")
            {
                return 0;
            }
            int val = int.Parse(days);
            switch (val)
            {
                case 6:
                    return 1;
                case 15:
                    return 1;
                case 30:
                    return 2;
                case 60:
                    return 3;
                case 90:
                    return 5;
                case 120:
                    return 6;
                case 150:
                    return 10;
                case 180:
                    return 12;
                default:
                    return 1;
            }

        }

        /// <summary>
        /// Reverses the cycle tables in recordCycle. IntervalValue is divided by 60 with integer
        /// division, so 150 gives 2, and the result is looked up per maximum capacity to give the
        /// cycle in days. Unknown intervals fall back to 6. Where two cycles share an interval, the
        /// stored actual capacity tells them apart.
        /// </summary>
        private int GetDaysByInterval(USBParameters p)
        {
            int val = p.IntervalValue / 60;
            // With 16000, a stored interval of 120 gives 2 and maps to 15 days, matching the "15"
            // entry in recordCycle.
            if (p.DevicerCapacityMax == 10000)
            {
                switch (val)
                {
                    case 1:
                        return 6;
                    case 3:
                        return 15;
                    case 5:
                        return 30;
                    case 10:
                        return 60;
                    case 15:
                        return 90;
                    case 20:
                        return 120;
                    case 25:
                        return 150;
                    case 30:
                        return 180;
                    default:
                        return 6;
                }
            }
            else if (p.DevicerCapacityMax == 16000)
            {
                switch (val)
                {
                    case 1:
                        return 6;
                    case 2:
                        return 15;
                    case 3:
                        return 30;
                    case 6:
                        return 60;
                    case 10:
                        return 90;
                    case 12:
                        return 120;
                    case 15:
                        return 150;
                    case 18:
                        return 180;
                    default:
                        return 6;
                }
            }
            else if (p.DevicerCapacityMax == 32000)
            {
                switch (val)
                {
                    // With 32000, interval 1 serves both the 6-day and the 15-day cycles, so the
                    // actual capacity, 8641 or 21601, decides.
                    case 1:
                        {
                            if (p.DeviceCapacityActual == 8641) return 6;
                            if (p.DeviceCapacityActual == 21601) return 15;
                            return 6;
                        }
                    case 2:
                        return 30;
                    case 3:
                        return 60;
                    case 5:
                        return 90;
                    case 6:
                        return 120;
                    case 8:
                        return 150;
                    case 9:
                        return 180;
                    default:
                        return 6;
                }
            }
            else
            {
                // Any other maximum capacity, including 100000, uses this table. Intervals 1 to 3
                // each cover several cycles and are told apart by capacity: interval 2 with
                // capacity 86401 gives 120 days, and any other capacity gives 90.
                switch (val)
                {
                    case 1:
                        {
                            if (p.DeviceCapacityActual == 8641) return 6;
                            if (p.DeviceCapacityActual == 21601) return 15;
                            if (p.DeviceCapacityActual == 43201) return 30;
                            if (p.DeviceCapacityActual == 86401) return 60;
                            return 6;
                        }
                    case 2:
                        {
                            if (p.DeviceCapacityActual == 64801) return 90;
                            if (p.DeviceCapacityActual == 86401) return 120;
                            return 90;
                        }
                    case 3:
                        {
                            if (p.DeviceCapacityActual == 72001) return 150;
                            if (p.DeviceCapacityActual == 86401) return 180;
                            return 150;
                        }
                    default:
                        return 6;
                }
            }
        }
        #endregion

        #region 其他

        /// <summary>
        /// Disabling a level clears its value, resets the type combo to its first entry and sets
        /// the delay to 0. The Enable helpers only turn the inputs back on and restore nothing, so
        /// a re-enabled row starts from those defaults.
        /// </summary>
        private void DisableTempAlarmH3()
        {
            txtTempAlarmValueH3.Enabled = false;
            txtTempAlarmValueH3.Text = string.Empty;
            cbxTempAlarmH3.Enabled = false;
            cbxTempAlarmH3.SelectedIndex = 0;
            adbTempAlarmDelayH3.Enabled = false;
            adbTempAlarmDelayH3.Value = 0;
        }

        private void EnableTempAlarmH3()
        {
            txtTempAlarmValueH3.Enabled = true;
            cbxTempAlarmH3.Enabled = true;
            adbTempAlarmDelayH3.Enabled = true;
        }

        private void DisableTempAlarmH2()
        {
            txtTempAlarmValueH2.Enabled = false;
            txtTempAlarmValueH2.Text = string.Empty;
            cbxTempAlarmH2.Enabled = false;
            cbxTempAlarmH2.SelectedIndex = 0;
            adbTempAlarmDelayH2.Enabled = false;
            adbTempAlarmDelayH2.Value = 0;
        }

        private void EnableTempAlarmH2()
        {
            txtTempAlarmValueH2.Enabled = true;
            cbxTempAlarmH2.Enabled = true;
            adbTempAlarmDelayH2.Enabled = true;
        }

        private void DisableTempAlarmH1()
        {
            txtTempAlarmValueH1.Enabled = false;
            txtTempAlarmValueH1.Text = string.Empty;
            cbxTempAlarmH1.Enabled = false;
            cbxTempAlarmH1.SelectedIndex = 0;
            adbTempAlarmDelayH1.Enabled = false;
            adbTempAlarmDelayH1.Value = 0;
        }

        private void EnableTempAlarmH1()
        {
            txtTempAlarmValueH1.Enabled = true;
            cbxTempAlarmH1.Enabled = true;
            adbTempAlarmDelayH1.Enabled = true;
        }

        private void DisableTempAlarmL1()
        {
            txtTempAlarmValueL1.Enabled = false;
            txtTempAlarmValueL1.Text = string.Empty;
            cbxTempAlarmL1.Enabled = false;
            cbxTempAlarmL1.SelectedIndex = 0;
            adbTempAlarmDelayL1.Enabled = false;
            adbTempAlarmDelayL1.Value = 0;
        }

        private void EnableTempAlarmL1()
        {
            txtTempAlarmValueL1.Enabled = true;
            cbxTempAlarmL1.Enabled = true;
            adbTempAlarmDelayL1.Enabled = true;
        }

        private void DisableTempAlarmL2()
        {
            txtTempAlarmValueL2.Enabled = false;
            txtTempAlarmValueL2.Text = string.Empty;
            cbxTempAlarmL2.Enabled = false;
            cbxTempAlarmL2.SelectedIndex = 0;
            adbTempAlarmDelayL2.Enabled = false;
            adbTempAlarmDelayL2.Value = 0;
        }

        private void EnableTempAlarmL2()
        {
            txtTempAlarmValueL2.Enabled = true;
            cbxTempAlarmL2.Enabled = true;
            adbTempAlarmDelayL2.Enabled = true;
        }

        /// <summary>
        /// The humidity helpers also set the partner checkbox, so upper and lower humidity switch
        /// on and off together. Setting Checked raises CheckedChanged only when the value actually
        /// changes, which stops the two humidity handlers from calling each other endlessly.
        /// </summary>
        private void DisableHumiAlarmL1()
        {
            txtHumiAlarmValueL1.Enabled = false;
            txtHumiAlarmValueL1.Text = string.Empty;
            cbxHumiAlarmL1.Enabled = false;
            cbxHumiAlarmL1.SelectedIndex = 0;
            adbHumiAlarmDelayL1.Enabled = false;
            adbHumiAlarmDelayL1.Value = 0;

            chkHumiAlarmH1.Checked = false;
        }

        private void EnableHumiAlarmL1()
        {
            txtHumiAlarmValueL1.Enabled = true;
            cbxHumiAlarmL1.Enabled = true;
            adbHumiAlarmDelayL1.Enabled = true;
            chkHumiAlarmH1.Checked = true;
        }

        /// <summary>
        /// Ends with both humidity boxes unchecked.
        /// </summary>
        private void DisableHumiAlarmH1()
        {
            txtHumiAlarmValueH1.Enabled = false;
            txtHumiAlarmValueH1.Text = string.Empty;
            cbxHumiAlarmH1.Enabled = false;
            cbxHumiAlarmH1.SelectedIndex = 0;
            adbHumiAlarmDelayH1.Enabled = false;
            adbHumiAlarmDelayH1.Value = 0;

            chkHumiAlarmL1.Checked = false;
            chkHumiAlarmH1.Checked = false;
        }

        private void EnableHumiAlarmH1()
        {
            txtHumiAlarmValueH1.Enabled = true;
            cbxHumiAlarmH1.Enabled = true;
            adbHumiAlarmDelayH1.Enabled = true;
            chkHumiAlarmL1.Checked = true;
        }

        /// <summary>
        /// The password box is editable only while the password option is checked.
        /// </summary>
        private void passwordCheckedChanged(object sender, EventArgs e)
        {
            txtPassword.Enabled = chkPassword.Checked;
        }

        /// <summary>
        /// Interval mode unlocks manual interval entry. In cycle mode, recordCycle first fills the
        /// interval from the selected cycle; then the interval control is locked and the cycle
        /// combo is shown in its place.
        /// </summary>
        private void rbtnInterval_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnInterval.Checked)
            {
                intervalHMS1.Enabled = true;
                cbxCycle.Visible = false;
                lbCycel.Visible = true;
                label2.Visible = false;
            }
            else
            {
                recordCycle();
                intervalHMS1.Enabled = false;
                cbxCycle.Visible = true;
                lbCycel.Visible = false;
                label2.Visible = true;
            }

        }

        private void tempAlarmH3CheckedChanged(object sender, EventArgs e)
        {
            if (chkTempAlarmH3.Checked)
            {
                EnableTempAlarmH3();
            }
            else
            {
                DisableTempAlarmH3();
            }

        }

        /// <summary>
        /// Unchecking H2 cascades to H3, unchecking and disabling it, so H3 cannot stay active
        /// without H2.
        /// </summary>
        private void tempAlarmH2CheckedChanged(object sender, EventArgs e)
        {
            if (chkTempAlarmH2.Checked)
            {
                EnableTempAlarmH2();
                chkTempAlarmH3.Enabled = true;
            }
            else
            {
                DisableTempAlarmH2();
                chkTempAlarmH3.Checked = false;
                chkTempAlarmH3.Enabled = false;
                DisableTempAlarmH3();
            }
        }

        /// <summary>
        /// Temperature upper and lower limits are paired: checking H1 also checks L1, and
        /// unchecking it clears H2 and H3 and unchecks L1. H2 becomes available only in
        /// multiple-alarm mode, and H3 only if H2 is already checked.
        /// </summary>
        private void tempAlarmH1CheckedChanged(object sender, EventArgs e)
        {
            if (chkTempAlarmH1.Checked)
            {
                EnableTempAlarmH1();
                if (rdbMultipleAlarm.Checked)
                {
                    chkTempAlarmH2.Enabled = true;
                    chkTempAlarmH3.Enabled = chkTempAlarmH2.Checked;
                }
                chkTempAlarmL1.Enabled = true;
                chkTempAlarmL1.Checked = true;

            }
            else
            {
                DisableTempAlarmH1();
                chkTempAlarmH2.Checked = false;
                chkTempAlarmH2.Enabled = false;
                DisableTempAlarmH2();
                chkTempAlarmH3.Checked = false;
                chkTempAlarmH3.Enabled = false;
                DisableTempAlarmH3();
                chkTempAlarmL1.Checked = false;
            }
        }

        /// <summary>
        /// Mirrors the H1 handler: L1 brings H1 along, L2 is offered only in multiple-alarm mode,
        /// and unchecking L1 clears L2 and unchecks H1.
        /// </summary>
        private void tempAlarmL1CheckedChanged(object sender, EventArgs e)
        {
            if (chkTempAlarmL1.Checked)
            {
                EnableTempAlarmL1();
                if (rdbMultipleAlarm.Checked) chkTempAlarmL2.Enabled = true;
                chkTempAlarmH1.Checked = true;
            }
            else
            {
                DisableTempAlarmL1();
                chkTempAlarmL2.Enabled = false;
                chkTempAlarmL2.Checked = false;
                DisableTempAlarmL2();
                chkTempAlarmH1.Checked = false;
            }
        }
        private void tempAlarmL2CheckedChanged(object sender, EventArgs e)
        {
            if (chkTempAlarmL2.Checked)
            {
                EnableTempAlarmL2();
            }
            else
            {
                DisableTempAlarmL2();
            }

        }

        private void humiAlarmH1CheckedChanged(object sender, EventArgs e)
        {
            if (chkHumiAlarmH1.Checked)
            {
                EnableHumiAlarmH1();
            }
            else
            {
                DisableHumiAlarmH1();
            }
        }

        private void humiAlarmL1CheckedChanged(object sender, EventArgs e)
        {
            if (chkHumiAlarmL1.Checked)
            {
                EnableHumiAlarmL1();
            }
            else
            {
                DisableHumiAlarmL1();
            }
        }

        private void txtPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Codes 97 to 122, 65 to 90 and 48 to 57 are a to z, A to Z and 0 to 9, and 8 is
            // backspace; every other key is swallowed.
            bool flag = (e.KeyChar >= 97 && e.KeyChar <= 122) || (e.KeyChar >= 65 && e.KeyChar <= 90) ||
                        (e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8;
            if (flag)//只允许输入数字和字母
            {
                // '\0' turns masking off, so the password shows as typed once a valid key is
                // pressed.
                txtPassword.PasswordChar = '\0';
                e.Handled = false;//设置成false,表示该事件没有完全*处理*完毕，该控件可能还会进一步处理
            }
            else
            {
                e.Handled = true; //设置成true,表示该事件完全*处理*完毕，该控件将忽略这个事件，否则该事件将由Windows处理
            }
        }

        private void cycleSelectedValueChanged(object sender, EventArgs e)
        {
            recordCycle();
        }

        /// <summary>
        /// Fills provisionalInterval and provisionalCapacity for the selected cycle from a table
        /// for each maximum capacity, then writes the interval times 60 into the interval control.
        /// The cases compare the raw combo text. A label with a day suffix, or an unlisted maximum
        /// capacity, matches nothing and leaves both fields with their previous values.
        /// </summary>
        private void recordCycle()
        {
            // The value from GetIntervalByDays is written first and then replaced by
            // provisionalInterval at the end of the method.
            int interval = GetIntervalByDays(cbxCycle.Text);
            intervalHMS1.Value = interval * 60;
            if (Parameters.DevicerCapacityMax == 10000)
            {
                switch (cbxCycle.Text)
                {
                    case "6":
                        provisionalInterval = 1 ;
                        provisionalCapacity = 8640;
                        break;
                    case "15":
                        provisionalInterval = 3;
                        provisionalCapacity = 7200;
                        break;
                    case "30":
                        provisionalInterval = 5;
                        provisionalCapacity = 8640;
                        break;
                    case "60":
                        provisionalInterval = 10;
                        provisionalCapacity = 8640 ;
                        break;
                    case "90":
                        provisionalInterval = 15;
                        provisionalCapacity = 8640;
                        break;
                    case "120":
                        provisionalInterval = 20;
                        provisionalCapacity = 8640;
                        break;
                    case "150":
                        provisionalInterval = 25;
                        provisionalCapacity = 8640;
                        break;
                    case "180":
                        provisionalInterval = 30;
                        provisionalCapacity = 8640;
                        break;
                }
            }
            else if (Parameters.DevicerCapacityMax == 16000)
            {
                // For 16000, "30" gives interval 3 and capacity 14401, which GetDaysByInterval
                // maps back to 30 days because 180 / 60 = 3.
                switch (cbxCycle.Text)
                {
                    case "6":
                        provisionalInterval = 1;
                        provisionalCapacity = 8641;
                        break;
                    case "15":
                        provisionalInterval = 2;
                        provisionalCapacity = 10801;
                        break;
                    case "30":
                        provisionalInterval = 3;
                        provisionalCapacity = 14401;
                        break;
                    case "60":
                        provisionalInterval = 6;
                        provisionalCapacity = 14401;
                        break;
                    case "90":
                        provisionalInterval = 10;
                        provisionalCapacity = 12961;
                        break;
                    case "120":
                        provisionalInterval = 12;
                        provisionalCapacity = 14401;
                        break;
                    case "150":
                        provisionalInterval = 15;
                        provisionalCapacity = 14401;
                        break;
                    case "180":
                        provisionalInterval = 18;
                        provisionalCapacity = 14401;
                        break;
                }
            }
            else if (Parameters.DevicerCapacityMax == 32000)
            {
                switch (cbxCycle.Text)
                {
                    case "6":
                        provisionalInterval = 1 ;
                        provisionalCapacity = 8641;
                        break;
                    case "15":
                        provisionalInterval = 1;
                        provisionalCapacity = 21601;
                        break;
                    case "30":
                        provisionalInterval = 2;
                        provisionalCapacity = 21601;
                        break;
                    case "60":
                        provisionalInterval = 3 ;
                        provisionalCapacity = 28801;
                        break;
                    case "90":
                        provisionalInterval = 5;
                        provisionalCapacity = 25921;
                        break;
                    case "120":
                        provisionalInterval = 6;
                        provisionalCapacity = 28801;
                        break;
                    case "150":
                        provisionalInterval = 8 ;
                        provisionalCapacity = 27001;
                        break;
                    case "180":
                        provisionalInterval= 9;
                        provisionalCapacity = 28801;
                        break;
                }
            }
            else if (Parameters.DevicerCapacityMax == 100000)
            {
                // For 100000 the interval stays small while the capacity grows with the cycle.
                // Entries that share an interval differ in capacity, the value GetDaysByInterval
                // uses to tell them apart.
                switch (cbxCycle.Text)
                {
                    case "6":
                        provisionalInterval = 1;
                        provisionalCapacity = 8641;
                        break;
                    case "15":
                        provisionalInterval = 1;
                        provisionalCapacity = 21601;
                        break;
                    case "30":
                        provisionalInterval = 1;
                        provisionalCapacity = 43201;
                        break;
                    case "60":
                        provisionalInterval = 1 ;
                        provisionalCapacity = 86401;
                        break;
                    case "90":
                        provisionalInterval = 2;
                        provisionalCapacity = 64801;
                        break;
                    case "120":
                        provisionalInterval = 2 ;
                        provisionalCapacity = 86401;
                        break;
                    case "150":
                        provisionalInterval = 3 ;
                        provisionalCapacity = 72001;
                        break;
                    case "180":
                        provisionalInterval = 3;
                        provisionalCapacity = 86401;
                        break;
                }
            }


            // The control ends up holding minutes times 60; for example, interval 5 writes 300.
            intervalHMS1.Value = provisionalInterval * 60;
        }

        /// <summary>
        /// Single-alarm mode forces exactly one upper and one lower temperature level: H1 and L1
        /// are checked, while H2, H3 and L2 are unchecked and disabled. Only the checked branch
        /// acts, so switching away leaves the boxes as they are.
        /// </summary>
        private void singlAlarmCheckedChanged(object sender, EventArgs e)
        {
            if (rdbSinglAlarm.Checked)
            {
                tlpAlarm.Enabled = true;
                chkTempAlarmL1.Checked = true;
                chkTempAlarmL1.Enabled = true;
                chkTempAlarmL2.Checked = false;
                chkTempAlarmL2.Enabled = false;
                chkTempAlarmH1.Checked = true;
                chkTempAlarmH1.Enabled = true;
                chkTempAlarmH3.Checked = false;
                chkTempAlarmH3.Enabled = false;
                chkTempAlarmH2.Checked = false;
                chkTempAlarmH2.Enabled = false;
                // Without sensor-2 alarm support, both humidity boxes are unchecked and disabled.
                // With it they are unchecked but left enabled, except when IsGSP8AProduct is true
                // and the built-in sensor text matches; then the Disable helpers clear the
                // humidity inputs.
                if (Parameters.Sensor2AlarmAviable)
                {
                    // 基本探头改485/sht3x探头，探头2不支持温度报警，增加设备类型判断，解决界面选择内置和额外探头，报警项控制设置的问题
                    if (Parameters.IsGSP8AProduct() && Parameters.SensorTypeTempDesc == T._("内置"))
                    {
                        DisableHumiAlarmL1();
                        DisableHumiAlarmH1();
                    }
                    else
                    {
                        chkHumiAlarmH1.Checked = false;
                        chkHumiAlarmH1.Enabled = true;
                        chkHumiAlarmL1.Checked = false;
                        chkHumiAlarmL1.Enabled = true;
                    }
                }
                else
                {
                    chkHumiAlarmH1.Checked = false;
                    chkHumiAlarmH1.Enabled = false;
                    chkHumiAlarmL1.Checked = false;
                    chkHumiAlarmL1.Enabled = false;
                }
            }
        }

        #endregion
    }
}
