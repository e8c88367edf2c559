/*
 * Stand-in for the WCH driver CH341PT.DLL (built as libCH341PT.so) that
 * src/Devices/COM/CH340.cs and CH341PT.cs call through DllImport("CH341PT.DLL").
 * 替身：WCH 的 CH341PT.DLL。只对模拟记录仪的串口回答"是 CH341"，别的串口一律"不是"。
 * The stand-in SerialPort (stubs/com/SerialPort.cs) tells it the emulated port name through
 * CH341PtStubSetPort each time it lists the ports ("" = no logger plugged in).
 * BOOL is a 4-byte int and strings are char* (Mono marshals String as UTF-8 here).
 */
#include <string.h>
#include <strings.h>

typedef void (*CH341PT_NOTIFY_ROUTINE)(int iDevIndexAndEvent);

static char emulatedPort[64] = "";

/* 设置模拟记录仪所在的串口名，如 "COM3"；空串或 NULL 表示没有设备 */
void CH341PtStubSetPort(const char *portName)
{
    if (portName == NULL)
    {
        emulatedPort[0] = '\0';
        return;
    }
    strncpy(emulatedPort, portName, sizeof(emulatedPort) - 1);
    emulatedPort[sizeof(emulatedPort) - 1] = '\0';
}

/* 判断串口名是否对应一个 CH341 设备；名字形如 "\\.\COM3" 或 "COM3" */
int CH341PtNameIsCH341(const char *iPortName)
{
    if (iPortName == NULL || emulatedPort[0] == '\0')
    {
        return 0;
    }
    if (strncmp(iPortName, "\\\\.\\", 4) == 0)
    {
        iPortName += 4;
    }
    return strcasecmp(iPortName, emulatedPort) == 0 ? 1 : 0;
}

/* 插拔通知：模拟设备不会插拔，登记即成功 */
int CH341PtSetDevNotify(const char *iDeviceID, CH341PT_NOTIFY_ROUTINE dt)
{
    (void)iDeviceID;
    (void)dt;
    return 1;
}
