/*
 * Turns a report's recorded data into tab-separated plain text and writes its binary file form.
 * DataTableTxt builds a header line and one line per record with one or two sensor columns.
 * GenFdaSignInfos4Txt and GenFdaUserLogs4Txt each add a titled section, or an empty string when
 * EnableFDAModule is off or there are no entries. ExportToElt attaches signatures and logs to the
 * first parameter set, serializes it to the report's file, and reports success as a bool.
 */
using LanroVel.Consts;
using LanroVel.Models;
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.POIFS.FileSystem;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace LanroVel.Report
{
    public partial class Export
    {
        /// <summary>
        /// A second sensor column appears only when Sensor2AlarmAviable is set and
        /// IsGSP8ASingleTemperature is false. The header and the row loop test the same two
        /// conditions, so the column count of each row matches the header.
        /// </summary>
        private string DataTableTxt(Parameters p)
        {
            StringBuilder strbDataTable = new StringBuilder();
            if (p.Sensor2AlarmAviable)
            {
                if (p.IsGSP8ASingleTemperature())
                {
                    strbDataTable.Append(T._("序号") + "\t" + T._("时间") + "\t\t" + Public.Sensor1Unit + "\r\n");
                }
                else
                {
                    strbDataTable.Append(T._("序号") + "\t" + T._("时间") + "\t\t" + Public.Sensor1Unit + "\t" + Public.Sensor2Unit + "\r\n");
                }
            }
            else
            {
                strbDataTable.Append(T._("序号") + "\t" + T._("时间") + "\t\t" + Public.Sensor1Unit + "\r\n");
            }

            foreach (DataRow row in p.RecordDT.Rows)
            {
                strbDataTable.Append(row["Id"].ToString() + "\t");
                strbDataTable.Append(Convert.ToDateTime(row["Time"]).ToString(Default.DateTimeFormat, Default.FormatProvider) + "\t");
                string rowDataStr = string.Empty;
                // Each cell is chosen in a fixed order: DBNull gives "NC", a paused row gives the
                // pause text whatever the value, then the two sentinel values, then the number.
                // The DBNull test must come first because the later (float) unboxing would throw
                // on DBNull.
                object sensor1DataObj = row["Value1"];
                if (sensor1DataObj is DBNull)
                {
                    rowDataStr = T._("NC");
                }
                else if ((bool)row["Pause"])
                {
                    rowDataStr = T._("暂停");
                }
                else
                {
                    // The unboxing cast needs the column to hold a float, and the sentinels are
                    // matched by exact equality.
                    if ((float)row["Value1"] == Default.UnsedValue)
                    {
                        rowDataStr = "--";
                    }
                    else if ((float)row["Value1"] == Default.ErrorValueSoftware)
                    {
                        rowDataStr = T._("NC");
                    }
                    else
                    {
                        // Rounds to one decimal and always prints one, so 23.46 becomes "23.5" and
                        // 20 becomes "20.0".
                        rowDataStr = Math.Round(Convert.ToSingle(row["Value1"]), 1).ToString("F1");
                    }
                }
                // Every value cell, the last included, ends with a tab, so each data line ends
                // with a tab before its "\r\n".
                strbDataTable.Append(rowDataStr + "\t");
                if (p.Sensor2AlarmAviable)
                {
                    if (p.IsGSP8ASingleTemperature())
                    {
                        // do nothing
                    }
                    else
                    {
                        // Same order of cases as Value1, and the same Pause flag covers both
                        // sensors.
                        object sensor2DataObj = row["Value2"];
                        if (sensor2DataObj is DBNull)
                        {
                            rowDataStr = T._("NC");
                        }
                        else if ((bool)row["Pause"])
                        {
                            rowDataStr = T._("暂停");
                        }
                        else
                        {
                            if ((float)row["Value2"] == Default.UnsedValue)
                            {
                                rowDataStr = "--";
                            }
                            else if ((float)row["Value2"] == Default.ErrorValueSoftware)
                            {
                                rowDataStr = T._("NC");
                            }
                            else
                            {
                                rowDataStr = Math.Round(Convert.ToSingle(row["Value2"]), 1).ToString("F1");
                            }
                        }
                        strbDataTable.Append(rowDataStr + "\t");
                    }
                }
                strbDataTable.Append("\r\n");
            }

            return strbDataTable.ToString();
        }

        /// <summary>
        /// Output is a blank line, a title, a header and one tab-separated line per signature. The
        /// signature time uses the same format and provider as the data table timestamps.
        /// </summary>
        private string GenFdaSignInfos4Txt(Parameters p)
        {
            if (!Public.EnableFDAModule)
            {
                return string.Empty;
            }
            List<SignInfo> signInfos = Helper.GetSignInfos(p);
            if (signInfos.Count == 0)
            {
                return string.Empty;
            }

            string seP = "\t";
            StringBuilder sb = new StringBuilder();
            sb.AppendLine();
            sb.AppendLine(T._("签名信息"));
            sb.Append(T._("序号") + seP);
            sb.Append(T._("用户名") + seP);
            sb.Append(T._("真实姓名") + seP);
            sb.Append(T._("签注") + seP);
            sb.AppendLine(T._("签名时间"));
            foreach (SignInfo info in signInfos)
            {
                sb.Append(info.Index.ToString() + seP);
                sb.Append(info.Username + seP);
                sb.Append(info.Fullname + seP);
                sb.Append(info.Meaning + seP);
                sb.Append(info.Time.ToString(Default.DateTimeFormat, Default.FormatProvider));
                sb.AppendLine();
            }
            return sb.ToString();
        }

        /// <summary>
        /// Same layout as the signature section. The action is passed through T._ for translation,
        /// while the details are appended exactly as stored.
        /// </summary>
        private string GenFdaUserLogs4Txt(Parameters p)
        {
            if (!LanroVel.Consts.Public.EnableFDAModule)
            {
                return string.Empty;
            }

            List<UserLog> logInfos = Helper.GetLogInfos(p);
            if (logInfos.Count == 0)
            {
                return string.Empty;
            }

            string seP = "\t";
            StringBuilder sb = new StringBuilder();
            sb.AppendLine();
            sb.AppendLine(T._("审计"));
            sb.Append(T._("时间") + seP);
            sb.Append(T._("用户名") + seP);
            sb.Append(T._("操作") + seP);
            sb.AppendLine(T._("详情"));
            foreach (UserLog info in logInfos)
            {
                sb.Append(info.CreatedAt.ToString(Default.DateTimeFormat, Default.FormatProvider) + seP);
                sb.Append(info.Username + seP);
                sb.Append(T._(info.Action) + seP);
                sb.Append(info.Details);
                sb.AppendLine();
            }
            return sb.ToString();
        }

        /// <summary>
        /// For example, ("Name", "A1") gives "Name : A1".
        /// </summary>
        internal static string formateParStr(string name, string value)
        {
            return string.Format("{0} : {1}", name, value);
        }

        /// <summary>
        /// Only report.Parameters[0] is written. Any exception, from the Helper calls, opening the
        /// file or serialization, is swallowed and turned into false.
        /// </summary>
        private bool ExportToElt(Report report)
        {
            try
            {
                Parameters p = report.Parameters[0];
                // Signs and Logs are reloaded from Helper only when the module is on, so that the
                // serialized object carries them. When it is off, whatever Signs and Logs already
                // hold is written.
                if (Public.EnableFDAModule)
                {
                    List<SignInfo> signInfos = Helper.GetSignInfos(p);
                    List<UserLog> userLogs = Helper.GetLogInfos(p);
                    p.Signs = null;
                    p.Signs = signInfos;
                    p.Logs = null;
                    p.Logs = userLogs;
                }
                System.Runtime.Serialization.IFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // FileMode.Create replaces an existing file, and FileShare.None blocks other
                // access while writing. The using block closes the stream before true is returned.
                using (Stream fs = new FileStream(report.FileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    bf.Serialize(fs, p);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
