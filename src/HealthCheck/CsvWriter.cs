using System;
using System.Text;
using System.IO;
using System.Diagnostics;

namespace HealthCheck
{
    /// <summary>
    /// http://stackoverflow.com/a/4885591 및 http://stackoverflow.com/a/4886463
    /// 를 참조하여 작성됨.
    /// 
    /// 간단하게 CSV 파일 생성하는 코드.
    /// Microsoft.Jet.OLEDB.4.0를 사용하려고 했는데 그놈 때문에 32bit process가 못돌아서 포기.
    /// ODBC Driver는 windows 7 64bit에서만 지원하고 XP 32bit에는 없어서 포기.
    /// csv 클래스가 또 존재하는데 이건 필드 값 내부에 ','가 있으면 파싱을 못함.
    /// 이런 문제가 없으려면 quoted value를 지원해야하는데 이 기능이 없어서 새로 만들게 됨.
    /// </summary>
    public class CsvWriter : StreamWriter
    {
        /// <summary>
        /// Both constructors write text as UTF-16 (Encoding.Unicode).
        /// </summary>
        public CsvWriter(Stream stream)
            : base(stream, Encoding.Unicode)
        {

        }

        /// <summary>
        /// Passing false for append truncates any existing file at this path.
        /// </summary>
        public CsvWriter(String fileName)
            : base(fileName, false, Encoding.Unicode)
        {

        }

        /// <summary>
        /// CSV file의 한 라인을 기록하기 위한 함수
        /// </summary>
        public int WriteRow(CsvRow row)
        {
            StringBuilder builder = new StringBuilder();
            Boolean firstColumn = true;
            // A null value throws at IndexOfAny, outside the try, so it propagates instead of
            // returning -1; an empty row writes an empty line.
            foreach (string value in row)
            {
                // Add separator if this isn't the first value
                if (!firstColumn)
                    builder.Append('\t');
                // Implement special handling for values that contain a quote or a line break
                // Enclose in quotes and double up any double quotes
                if (value.IndexOfAny(new char[] { '"', '\r', '\n' }) != -1)
                    builder.AppendFormat("\"{0}\"", value.Replace("\"", "\"\""));
                else
                    builder.Append(value);
                firstColumn = false;
            }
            // The finished line, where a"b becomes "a""b", is kept on the row even when the write
            // below fails.
            row.m_strLineText = builder.ToString();
            // Returns 0 on success and -1 when writing fails, logging only the message to Trace.
            try
            {
                WriteLine(row.m_strLineText);
                return 0;
            }
            catch (Exception exception)
            {
                Trace.WriteLine("[EventViewer][CSVWriter] " + exception.Message);
                return -1;
            }
        }

        /// <summary>
        /// CsvRow class는 행을 기록하기 위해 string의 list로 구성됨.
        /// </summary>
        public class CsvRow : System.Collections.Generic.List<string>
        {
            public string m_strLineText { get; set; }
        }
    }
}
