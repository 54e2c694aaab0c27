namespace Com.DrasaRen.MSOneSet.GUI
{
    /// <summary>
    /// 设备控制对象需要实现的接口
    /// </summary>
    public interface ICommController
    {
        /// <summary>
        /// 结束会话
        /// </summary>
        void Stop();
        /// <summary>
        /// 是否正在运行
        /// </summary>
        /// <returns></returns>
        bool IsRunning();
    }
}
