/*
 * Holds the fixed lookup tables for the USB data loggers the program recognises. DeviceList pairs
 * each product number with a display name and a short code string. SupportDevice holds pairs of a
 * product number and a second hex value. DeviceSeriesModelMap groups product numbers under
 * DeviceSeries keys so feature logic can test whether a model belongs to a series. All three
 * tables are built once, when the type is first used, and most of their numbers come from the
 * ProductNumber and DeviceSeries enums at the end, cast to ushort for the lists and to int for the
 * map.
 */
using LanroVel.Devices.Usb;
using System.Collections.Generic;

namespace LanroVel.Consts
{
    /// <summary>
    /// All members are static, so each table is one shared instance for the whole process, and a
    /// change made to a list by any caller is seen by every other caller.
    /// </summary>
    public class USB
    {
        /// <summary>
        /// Each product number occurs at most once here, but names and code strings repeat. For
        /// example, "RC-51" names both Rc51 and Rc51FM, "EL" is shared by five entries, "EM2" by
        /// LogEt8S and LogEt8T, and "EB1" by LogEt5T and LogEt5B. A search on either string can
        /// therefore match several entries, and only the product number tells them apart. readonly
        /// fixes only the field reference; the list itself can still be changed.
        /// </summary>
        public static readonly List<Device> DeviceList = new List<Device>()
        {
            new Device((ushort)ProductNumber.Rc51,"RC-51","EL"),
            new Device((ushort)ProductNumber.Rc51H,"RC-51H","EL"),
            new Device((ushort)ProductNumber.Rc55,"RC-55","EL"),
            new Device((ushort)ProductNumber.Rc5p,"RC-5+","EFI"),
            new Device((ushort)ProductNumber.TemLog20,"TemLog 20","TM1"),
            new Device((ushort)ProductNumber.TemLog20H,"TemLog 20H","HM1"),
            new Device((ushort)ProductNumber.Rc17,"RC-17","EFL"),
            new Device((ushort)ProductNumber.Rc17N,"RC-17N","EFM"),
            new Device((ushort)ProductNumber.Rc18,"RC-18","EF1"),
            new Device((ushort)ProductNumber.Rc19,"RC-19","EF2"),
            new Device((ushort)ProductNumber.Rc19N,"RC-19N","EFS"),
            new Device((ushort)ProductNumber.ST5,"TemLog ST5","TM"),
            new Device((ushort)ProductNumber.Msl51,"MSL-51","M03"),
            new Device((ushort)ProductNumber.Msl51H,"MSL-51H","M04"),
            new Device((ushort)ProductNumber.GSP8A,"GSP-8A","CMA"),

            new Device((ushort)ProductNumber.LogEt1,"LogEt 1","EML"),
            new Device((ushort)ProductNumber.LogEt1TH,"LogEt 1TH","EMN"),
            new Device((ushort)ProductNumber.LogEt1BIO,"LogEt 1Bio","EMM"),

            new Device((ushort)ProductNumber.LogEt6 ,"LogEt 6","EF3"),
            new Device((ushort)ProductNumber.LogEt6PTE ,"LogEt 6 PTE","EMX"),

            new Device((ushort)ProductNumber.LogEt8S ,"LogEt 8 Life Science","EM2"),
            new Device((ushort)ProductNumber.LogEt8T ,"LogEt 8","EM2"),
            new Device((ushort)ProductNumber.LogEt8F ,"LogEt 8 Food","EF4"),
            new Device((ushort)ProductNumber.LogEt8TH ,"LogEt 8 TH","EM5"),
            new Device((ushort)ProductNumber.LogEt8TE ,"LogEt 8 TE","EM6"),
            new Device((ushort)ProductNumber.LogEt8GLE ,"LogEt 8 GLE","EMW"),
            new Device((ushort)ProductNumber.LogEt8THE ,"LogEt 8 THE","EMQ"),
            new Device((ushort)ProductNumber.LOGET8BLE,"LogEt 8 BLE","EF8"),
            new Device((ushort)ProductNumber.LogEt8PTE ,"LogEt 8 PTE","EMO"),
            new Device((ushort)ProductNumber.LogEt8UTE ,"LogEt 8 UTE","EMR"),

            new Device((ushort)ProductNumber.TLog100,"Tlog 100","CM1"),
                        new Device((ushort)ProductNumber.TLog100H,"Tlog 100H","CM2"),
                        new Device((ushort)ProductNumber.TLog100E,"Tlog 100E","CM3"),
                        new Device((ushort)ProductNumber.TLog100EH,"Tlog 100EH","CM4"),
                        new Device((ushort)ProductNumber.Tlog100EC,"Tlog 100EC","CM5"),
                        new Device((ushort)ProductNumber.Tlog100EL,"Tlog 100EL","CMB"),
                        new Device((ushort)ProductNumber.Tlog100GLE,"Tlog 100 GLE","CMK"),

                        new Device((ushort)ProductNumber.TlogB100 ,"Tlog B100","CM6"),
                        new Device((ushort)ProductNumber.TlogB100H ,"Tlog B100H","CM7"),
                        new Device((ushort)ProductNumber.TlogB100E ,"Tlog B100E","CM8"),
                        new Device((ushort)ProductNumber.TlogB100EH ,"Tlog B100EH","CM9"),
                        new Device((ushort)ProductNumber.TlogB100EC ,"Tlog B100EC","CME"),
                        new Device((ushort)ProductNumber.TlogB100EL ,"Tlog B100EL","CMD"),

            new Device((ushort)ProductNumber.Rc4 ,"RC-4","EF5"),
            new Device((ushort)ProductNumber.Rc4HC ,"RC-4HC","EF7"),
            new Device((ushort)ProductNumber.Rc5 ,"RC-5","EFE"),
            new Device((ushort)ProductNumber.Tlog10, "Tlog 10", "CML"),
            new Device((ushort)ProductNumber.Tlog10H, "Tlog 10H", "CMM" ),
            new Device((ushort)ProductNumber.Tlog10E, "Tlog 10E", "CMN" ),
            new Device((ushort)ProductNumber.Tlog10EH, "Tlog 10EH", "CMO" ),

            new Device((ushort)ProductNumber.Elog1, "Elog 1", "EFN" ),
            new Device((ushort)ProductNumber.Elog1N, "Elog 1N", "EFP" ),
            new Device((ushort)ProductNumber.LogEt5T, "LogEt 5 T", "EB1" ),
            new Device((ushort)ProductNumber.LogEt5TH, "LogEt 5 TH", "EB2" ),
            new Device((ushort)ProductNumber.LogEt5TE, "LogEt 5 TE", "EB3" ),
            new Device((ushort)ProductNumber.LogEt5THE, "LogEt 5 THE", "EB4" ),
            new Device( (ushort)ProductNumber.LogEt5TLE, "LogEt 5 TLE", "EB5" ),
            new Device( (ushort)ProductNumber.TinyUSB10, "TinyUSB-10", "EFQ" ),

            new Device((ushort)ProductNumber.LogEt1Fresh, "LogEt 1 Fresh", "EML"),
            new Device((ushort)ProductNumber.LogEt1THFresh , "LogEt 1TH Fresh", "EMN"),
            new Device((ushort)ProductNumber.GSP8A228W , "GSP-8A-228W", "CMP"),
            new Device((ushort)ProductNumber.GSP6Pro , "GSP-6 Pro", "EFT"),
            new Device((ushort)ProductNumber.Rc4Pro , "RC-4Pro", "EFW"),
            new Device((ushort)ProductNumber.Rc4HPro , "RC-4HPro", "EFX"),
            new Device((ushort)ProductNumber.Rc17R , "RC-17R", "EFU"),
            new Device((ushort)ProductNumber.LogEt6PT ,"LogEt 6 PT", "EM7"),
            new Device((ushort)ProductNumber.LogEt1BTH , "LogEt 1B TH", "EB6"),
            new Device((ushort)ProductNumber.LogEt1BTHFresh , "Loget 1B TH Fresh", "EB7"),
            new Device((ushort)ProductNumber.Rc51FM,"RC-51","EL"),
            new Device((ushort)ProductNumber.Rc51HFM,"RC-51H","EL"),
            new Device((ushort)ProductNumber.LogEt5B,"LogEt 5B T","EB1"),
                        new Device((ushort)ProductNumber.LogEt5BH,"LogEt 5B TH","EB2"),
                        new Device((ushort)ProductNumber.LogEt5BE,"LogEt 5B TE","EB3"),
                        new Device((ushort)ProductNumber.LogEt5BEH,"LogEt 5B THE","EB4"),
            new Device((ushort)ProductNumber.GSP6ProWHO,"GSP-6 Pro WHO","EBF"),
            new Device((ushort)ProductNumber.GSP9A,"GSP-9A","EBD"),
        };


        /// <summary>
        /// Holds far fewer entries than DeviceList and mixes enum-derived product numbers with
        /// literal pairs. Being in one list does not imply being in the other: Rc17, for example,
        /// has a DeviceList entry but no entry here. Unlike DeviceList, the field is not readonly
        /// and can be reassigned.
        /// </summary>
        public static List<DeviceID> SupportDevice = new List<DeviceID>()
        {
            new DeviceID((ushort)ProductNumber.Rc51,0x04D8),
            new DeviceID((ushort)ProductNumber.Rc51H,0x04D8),
            new DeviceID((ushort)ProductNumber.Rc5p,0x04D8),
            new DeviceID((ushort)ProductNumber.Rc55,0x04D8),
            new DeviceID((ushort)ProductNumber.TemLog20,0x04D8),
            new DeviceID((ushort)ProductNumber.TemLog20H,0x04D8),
            new DeviceID((ushort)ProductNumber.Rc18,0x04D8),
            new DeviceID((ushort)ProductNumber.Rc19,0x04D8),
            new DeviceID((ushort)ProductNumber.ST5,0x04D8),
            new DeviceID((ushort)ProductNumber.Msl51,0x04D8),
            new DeviceID((ushort)ProductNumber.Msl51H,0x04D8),

            new DeviceID((ushort)ProductNumber.LogEt6,0x0416),
            new DeviceID((ushort)ProductNumber.LogEt8T,0x0416),
            new DeviceID((ushort)ProductNumber.LogEt8S,0x0416),
            new DeviceID((ushort)ProductNumber.LogEt8F,0x0416),
            new DeviceID((ushort)ProductNumber.LogEt1,0x0416),
            new DeviceID((ushort)ProductNumber.LogEt1TH,0x0416),
            new DeviceID((ushort)ProductNumber.LogEt1BIO,0x0416),

            new DeviceID(0xF564,0x04D8),
            new DeviceID(0x3A01,0x0416),

            new DeviceID(0x0402,0x464D),
            new DeviceID(0x5740,0x0483),

            new DeviceID(0x9001,0x246C),

            new DeviceID(0x0360,0x04D8),

        };


        //设备的系列，用于区分支持的功能的逻辑
        public static Dictionary<int, List<int>> DeviceSeriesModelMap = new Dictionary<int, List<int>>()
        {
            {(int)DeviceSeries.Tlog100, new List<int>(){
                (int)ProductNumber.TLog100,
                (int)ProductNumber.TLog100H,
                (int)ProductNumber.TLog100E,
                (int)ProductNumber.Tlog100EC,
                (int)ProductNumber.TLog100EH,
                (int)ProductNumber.Tlog100EL,
                ( int)ProductNumber.Tlog100GLE,
                (int)ProductNumber.TlogB100,
                (int)ProductNumber.TlogB100H,
                (int)ProductNumber.TlogB100E,
                (int)ProductNumber.TlogB100EC,
                (int)ProductNumber.TlogB100EH,
                (int)ProductNumber.TlogB100EL,

                } }, //Tlog 100系列
            {(int)DeviceSeries.Tlog10, new List<int>(){
                (int)ProductNumber.Tlog10,
                (int)ProductNumber.Tlog10E,
                (int)ProductNumber.Tlog10EH,
                (int)ProductNumber.Tlog10H,
                } }, //Tlog 10系列
            {(int)DeviceSeries.RC17, new List<int>(){ (int)ProductNumber.Rc17,(int)ProductNumber.Rc17N,(int)ProductNumber.Rc17R} },//RC 17系列

            {(int)DeviceSeries.LogEt8, new List<int>(){
                (int)ProductNumber.LogEt8F , //LogEt 8 Food
                (int)ProductNumber.LogEt8S , //LogEt 8 Life Science
                (int)ProductNumber.LogEt8T , //LogEt 8"
                (int)ProductNumber.LogEt8TE , //LogEt 8 TE
                (int)ProductNumber.LogEt8TH , //LogEt 8 TH
                (int)ProductNumber.LogEt8THE , // LogEt 8 THE
                (int)ProductNumber.LogEt8PTE , // LogEt 8 PTE
                (int)ProductNumber.LOGET8BLE, //LogEt 8 BLE
                (int)ProductNumber.LogEt8GLE , //LogEt 8 GLE
                (int)ProductNumber.LogEt8UTE , //LogEt 8 UTE
                } },//LogEt 8系列
            {(int)DeviceSeries.LogEt8_1, new List<int>(){
                (int)ProductNumber.LogEt8T , //LogEt 8"
                (int)ProductNumber.LogEt8TE , //LogEt 8 TE
                (int)ProductNumber.LogEt8TH , //LogEt 8 TH
                (int)ProductNumber.LogEt8THE , // LogEt 8 THE
                (int)ProductNumber.LOGET8BLE, //LogEt 8 BLE
                (int)ProductNumber.LogEt8GLE , //LogEt 8 GLE
                (int)ProductNumber.LogEt8PTE , // LogEt 8 PTE
                (int)ProductNumber.LogEt8UTE , //LogEt 8 UTE
                } },//LogEt 8 温湿度系列
            {(int)DeviceSeries.LogEt8_2, new List<int>(){
                (int)ProductNumber.LogEt8T , //LogEt 8"
                (int)ProductNumber.LogEt8TE , //LogEt 8 TE
                (int)ProductNumber.LogEt8TH , //LogEt 8 TH
                (int)ProductNumber.LogEt8THE , // LogEt 8 THE
                } },//LogEt 8 T和温湿度系列
            {(int)DeviceSeries.LogEt8_3, new List<int>(){
                (int)ProductNumber.LogEt8PTE , // LogEt 8 PTE
                (int)ProductNumber.LogEt8UTE , //LogEt 8 UTE
                } },//LogEt 8 PTE和UTE系列
            {(int)DeviceSeries.RC4Pro, new List<int>(){
                (int)ProductNumber.Rc4Pro , //RC-4Pro
                (int)ProductNumber.Rc4HPro , //RC-4HPro
                } },//RC-4Pro和RC-4HPro系列
            {(int)DeviceSeries.LogEt1, new List<int>(){
                (int)ProductNumber.LogEt1 , //LogEt 1
                (int)ProductNumber.LogEt1TH , //LogEt 1 TH
                (int)ProductNumber.LogEt1Fresh , //LogEt 1 Fresh
                (int)ProductNumber.LogEt1THFresh , //LogEt 1 TH Fresh
                } },//LogEt 1系列
        };

        /// <summary>
        /// Members take implicit values 0 to 8 in declaration order, and DeviceSeriesModelMap is
        /// keyed by those ints. Inserting or reordering a member therefore renumbers the later
        /// series and changes which key each int selects. Every member has exactly one key in the
        /// map. A repeated key would make the dictionary initializer throw during type
        /// initialization, so the first use of USB would fail.
        /// </summary>
        public enum DeviceSeries
        {
            /// <summary>
            /// The LogEt 8 series nest inside each other. LogEt8_1 drops Food and Life Science,
            /// LogEt8_2 keeps only T, TE, TH and THE, and LogEt8_3 keeps PTE and UTE. One product,
            /// such as LogEt8T, is thus listed under LogEt8, LogEt8_1 and LogEt8_2 at once, so a
            /// feature check has to test the specific series rather than look up one series per
            /// product.
            /// </summary>
            LogEt8,
            LogEt8_1,
            LogEt8_2,
            LogEt8_3,
            /// <summary>
            /// Its list holds Rc17, Rc17N and Rc17R; Rc18 and Rc19 are not members.
            /// </summary>
            RC17,
            /// <summary>
            /// Its list holds only the four Tlog 10 variants, not Elog 1 or the LogEt 5 models.
            /// </summary>
            Tlog10,
            /// <summary>
            /// Its list covers both the Tlog 100 and the Tlog B100 variants, thirteen product
            /// numbers in all.
            /// </summary>
            Tlog100,
            RC4Pro,
            /// <summary>
            /// Its list holds the plain and Fresh LogEt 1 and 1TH models; LogEt1BIO and the 1B TH
            /// models are not members.
            /// </summary>
            LogEt1
        }

        /// <summary>
        /// Values are explicit and all distinct, so a number cast back to ProductNumber gives
        /// exactly one name. Every value lies between 1 and 53258, so the (ushort) casts in
        /// DeviceList and SupportDevice keep it unchanged. The numbers are compared as plain
        /// numbers in the tables above, so changing a value changes which table entries match it.
        /// </summary>
        public enum ProductNumber
        {
            /// <summary>
            /// Rc11S and Rc21 have no DeviceList entry, so a DeviceList search for either finds
            /// nothing.
            /// </summary>
            Rc11S = 267,
            Rc21 = 21,
            Rc51 = 51,
            Rc51H = 307,
            Rc55 = 55,
            Rc5p = 12293,
            TemLog20 = 4116,
            TemLog20H = 4372,
            Rc17 = 17,
            Rc17N = 4113,
            Rc18 = 18,
            Rc19 = 19,
            ST5 = 4101,
            LogEt6 = 12294,
            LogEt8F = 12296,
            LogEt8S = 17160,
            Msl51 = 8243,
            Msl51H = 8499,
            LogEt8T = 16392,
            LogEt8TE = 16648,
            LogEt8TH = 16904,
            LogEt1 = 1,
            LogEt1TH = 257,
            LogEt1BIO = 513,
            LogEt8PTE = 17416,
            LogEt8THE = 17672,
            LogEt8GLE = 18184,

            //Tlog 100系列
            TLog100 = 45216,
            TLog100H = 45472,
            TLog100E = 45984,
            TLog100EH = 46240,
            GSP8A = 53256,
            LOGET8BLE = 13064,
            Tlog100EC = 46496,
            TlogB100 = 49313,
            TlogB100H = 49569,
            TlogB100E = 50081,
            TlogB100EH = 50337,
            Tlog100EL = 46752,
            LogEt8UTE = 17928,
            TlogB100EC = 50593,
            TlogB100EL = 50849,
            Tlog100GLE = 47008,

            Rc4 = 64,
            Rc4HC = 65,
            Rc4Pro = 68,
            Rc4HPro = 69,
            Rc5 = 80,
            LogEt6PTE = 13318,

            //温度记 和 温湿度记录仪
            Elog1 = 45088,
            Elog1N = 45089,
            Tlog10 = 45072,
            Tlog10H = 45073,
            Tlog10E = 45074,
            Tlog10EH = 45075,
            LogEt5T = 45090,
            LogEt5TH = 45091,
            LogEt5TE = 45092,
            LogEt5THE = 45093,
            LogEt5TLE = 45094,

            TinyUSB10 = 8193,
            Rc19N = 20,
            /// <summary>
            /// LogEt1Fresh reuses the "EML" code of LogEt1, and LogEt1THFresh reuses the "EMN" code
            /// of LogEt1TH, under different display names.
            /// </summary>
            LogEt1Fresh = 2,
            LogEt1THFresh = 258,
            GSP8A228W = 53257,
            GSP6Pro = 53254,
            Rc17R = 22,
            LogEt6PT = 12806,
            LogEt1BTH = 259,
            LogEt1BTHFresh = 260,
            /// <summary>
            /// Rc51FM and Rc51HFM share both the display names "RC-51" and "RC-51H" and the code
            /// "EL" with Rc51 and Rc51H in DeviceList, so only these numbers separate them.
            /// </summary>
            Rc51FM = 52,
            Rc51HFM = 308,
            /// <summary>
            /// The four LogEt 5B models reuse the codes EB1 to EB4 of LogEt5T to LogEt5THE, but
            /// under their own display names.
            /// </summary>
            LogEt5B = 45106, //LogEt 5B
            LogEt5BH = 45107,
            LogEt5BE = 45108,
            LogEt5BEH = 45109,
            GSP6ProWHO = 53258,
            GSP9A = 24616,
        }
    }
}
