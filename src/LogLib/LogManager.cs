using System.Diagnostics;

namespace LogLib
{
    public enum LOG_LEVEL
    {
        LOG_ERROR
    }

    public enum SUB_LOG_TYPE
    {
        NONE
    }

    public static class LogManager
    {
        /// <summary>
        /// 레벨, 호출한 객체의 타입 이름, 내용을 한 줄로 Trace에 기록함.
        /// </summary>
        public static void OutputDebugString(int level, object owner, string text, SUB_LOG_TYPE type)
        {
            Trace.WriteLine(string.Format("[{0}][{1}] {2}", (LOG_LEVEL)level, owner == null ? "" : owner.GetType().Name, text));
        }
    }
}
