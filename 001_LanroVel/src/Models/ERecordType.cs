using LanroVel.Models;

namespace LanroVel.Models
{
    /// <summary>
    /// 记录状态
    /// </summary>
    public enum ERecordType
    {
        // 已开始
        Opening = 0,
        // 未开始
        Unopened = 1,  
        // 已停止
        Stopped = 2,
    }
}
