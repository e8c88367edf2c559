/*
 * Carries the settings for generating one report and filters its parameter list by the global
 * curve selection in Consts.Public.CurveShowType. SetParameters replaces Parameters with a new
 * list and only enumerates the caller's list: entries that match the selection are added as given,
 * and the others are replaced by clones with one sensor's alarms switched off and their values
 * recalculated.
 */
using LanroVel.Models;
using System;
using System.Collections.Generic;

namespace LanroVel.Report
{
    public class Report
    {
        public EReportType Type { set; get; }
        public List<Parameters> Parameters { set; get; }
        public string FileName { set; get; }
        public string FontPath { set; get; }
        public float FontSize { set; get; }
        public DateTime Time { set; get; }
        public string PicPath { set; get; }
        public ReportOptions Options { set; get; }
        public EDataType DataType { set; get; }
        public Report(EReportType type)
        {
            Type = type;
            Parameters = new List<Models.Parameters>();
            FontPath = @"C:\WINDOWS\FONTS\SIMSUN.TTC,1";
            FontSize = 5.5f;
            Time = DateTime.Now;
            Options = ReportOptions.Default();
            DataType = EDataType.Temperature;
        }
        public void SetParameters(List<Parameters> parameters)
        {
            Parameters = new List<Models.Parameters>();
            foreach (var item in parameters)
            {
                // A value of -1 keeps every item as is; otherwise only items whose
                // SensorNumberValue equals the selection pass unchanged. Example: with
                // CurveShowType 1, any other item is cloned with Sensor1AlarmAviable true and
                // Sensor2AlarmAviable false, and CalculateParameters runs on the clone.
                if (Consts.Public.CurveShowType == -1 || Consts.Public.CurveShowType == item.SensorNumberValue)
                {
                    Parameters.Add(item);
                }
                else
                {
                    Parameters pa = item.Clone() as Parameters;
                   
                    pa.Sensor1AlarmAviable = Consts.Public.CurveShowType != 2;
                    pa.Sensor2AlarmAviable = Consts.Public.CurveShowType != 1;
                    pa.CalculateParameters();
                    Parameters.Add(pa);
                }
            }
        }
    }

    public class ReportOptions
    {
        public bool HasOptions { set; get; }
        public string Waybill { set; get; }
        public string Consignor { set; get; }
        public string Consignee { set; get; }
        public bool OnlySummary { set; get; }
        public static ReportOptions Default()
        {
            return new ReportOptions();
        }
    }
}
