/*
 * Describes one transfer: store id, device type name, identifiers, URLs of the exported files,
 * type, status, local path and creation time, all as public fields with no behaviour.
 */
namespace LanroVel.Models.Transfer
{
    public class TransferItem
    {
        public int StoreId;

        /// <summary>
        /// 传感器的设备类型，从温度计中读出，比如L，L的脉冲记录仪的名字为L Pulse
        /// </summary>
        public string DeviceTypeName;

        public string Guid;

        public string DataName;

        public string EsfUrl;

        public string PdfUrl;

        public string ExcelUrl;

        public TransferType Type;

        public TransferStatus Status;

        public string LocalPath;

        public System.DateTime CreateTime;
    }
}
