using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using LanroVel.Consts;
using LanroVel.Models;
using LanroVel.Report;
using Message = LanroVel.Utils.Message;

namespace LanroVel.Forms.Misc
{
    /// <summary>
    /// 选择导出格式和文件，导出报告
    /// </summary>
    public partial class ExportFormat : Form
    {
        private readonly List<Parameters> parameters;
        private readonly int parametersID;
        private Report.Report report;

        public ExportFormat(List<Parameters> parameters, int parametersID)
        {
            InitializeComponent();
            this.Icon = Segment.Icon;
            this.parameters = parameters;
            this.parametersID = parametersID;
            // TXT、ESF、ELT 只导出单台记录仪的数据
            rbtnTxt.Enabled = rbtnEsf.Enabled = rbtnElt.Enabled = parameters.Count == 1;
        }

        private EReportType selectedType()
        {
            if (rbtnExcel.Checked) return EReportType.Excel;
            if (rbtnTxt.Checked) return EReportType.TXT;
            if (rbtnEsf.Checked) return EReportType.ESF;
            if (rbtnElt.Checked) return EReportType.ELT;
            return EReportType.PDF;
        }

        /// <summary>
        /// 文件类型：单台 COM 记录仪的 Excel 为 xlsx，其余为 xls
        /// </summary>
        private string fileFilter(EReportType type)
        {
            switch (type)
            {
                case EReportType.Excel:
                    var usb = parameters[0] as USBParameters;
                    bool xlsx = parameters.Count == 1 && (usb == null || usb.IsConvertCOMToUSB());
                    return xlsx ? "Excel (*.xlsx)|*.xlsx" : "Excel (*.xls)|*.xls";
                case EReportType.TXT:
                    return "TXT (*.txt)|*.txt";
                case EReportType.ESF:
                    return "ESF (*.esf)|*.esf";
                case EReportType.ELT:
                    return "ELT (*.elt)|*.elt";
                default:
                    return "PDF (*.pdf)|*.pdf";
            }
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            EReportType type = selectedType();
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = fileFilter(type);
            saveFileDialog.FileName = parameters[0].SerialNum + "_" + DateTime.Now.ToString(Default.DBDataNameDateTimeFormat);
            saveFileDialog.RestoreDirectory = true;
            if (saveFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            Start(type, saveFileDialog.FileName);
        }

        /// <summary>
        /// 后台导出到文件
        /// </summary>
        public void Start(EReportType type, string fileName)
        {
            report = new Report.Report(type)
            {
                FileName = fileName,
                PicPath = Define.GraphFileName,
                DataType = Public.CurveShowType == 2 ? EDataType.Humidity : EDataType.Temperature
            };
            report.SetParameters(parameters);
            //从设备参数中更新传感器名称
            Public.Sensor1Name = parameters[0].Sensor1TempName;
            Public.Sensor2Name = parameters[0].Sensor2HumiName;
            Public.Sensor1Unit = parameters[0].Sensor1TempUnitDesc;
            Public.Sensor2Unit = parameters[0].Sensor2HumiUnitDesc;
            grpFormat.Enabled = false;
            btnExport.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            bgwExport.RunWorkerAsync(report);
        }

        private void bgwExport_DoWork(object sender, DoWorkEventArgs e)
        {
            var export = new Export(parameters.Any(p => p.IsReCalculated)) { Worker = bgwExport };
            e.Result = export.ExportToFile((Report.Report)e.Argument);
            e.Cancel = bgwExport.CancellationPending;
        }

        private void bgwExport_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            pgbExport.Value = e.ProgressPercentage;
        }

        private void bgwExport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Cursor = Cursors.Default;
            grpFormat.Enabled = true;
            btnExport.Enabled = true;
            pgbExport.Value = 0;
            if (e.Cancelled)
            {
                return;
            }
            if (e.Error == null && (bool)e.Result)
            {
                logger.Info(Actions.EXPORT_DATA, T._("导出数据") + " " + report.Type + " " + report.FileName, parametersID);
                Message.ShowInfo(T._("导出成功"));
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                logger.Debug(Actions.SYSTEM_EVENT, e.Error?.ToString() ?? report.FileName);
                Message.ShowError(T._("导出失败"));
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (bgwExport.IsBusy)
            {
                bgwExport.CancelAsync();
                return;
            }
            this.Close();
        }

        private void ExportFormat_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 导出中关闭：先取消
            if (bgwExport.IsBusy)
            {
                bgwExport.CancelAsync();
                e.Cancel = true;
            }
        }
    }
}
