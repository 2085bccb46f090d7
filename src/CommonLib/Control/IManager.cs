namespace CommonLib.Control
{
    /// <summary>
    /// 호스트(콘솔)의 요청 채널. MainWindow.SetRequest가 받음.
    /// </summary>
    public class IManager
    {
        public delegate int DeleRequest(ref RequestObj req);
    }
}
