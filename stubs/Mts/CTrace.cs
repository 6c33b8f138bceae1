// Stand-in for the maker's Calsaria.Mts library: tracing, error reporting and the application
// information that the program uses. Written from the program's calls.
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Calsaria.Mts
{
    /// <summary>
    /// Writes one trace line a call to standard error: time, level, calling method and text.
    /// </summary>
    public static class CTrace
    {
        /// <summary>
        /// Traces the start of the calling method with its arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TraceStartMethod(params object[] objArguments)
        {
            Write("START", string.Join(", ", objArguments ?? new object[0]));
        }

        /// <summary>
        /// Traces the end of the calling method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TraceEndMethod()
        {
            Write("END", "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TraceInformation(string strText)
        {
            Write("INFO", strText);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TraceWarning(string strText)
        {
            Write("WARNING", strText);
        }

        /// <summary>
        /// Traces an exception with its type, message and stack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TraceException(object sender, ErrorEventArguments e)
        {
            Exception ex = e.Exception;
            Write("EXCEPTION", (e.Method != null ? e.Method.Name + ": " : "") +
                (ex == null ? "" : ex.GetType().FullName + ": " + ex.Message + Environment.NewLine + ex.StackTrace));
        }

        private static void Write(string strLevel, string strText)
        {
            // Frame 0 is Write, frame 1 the public trace method, frame 2 its caller.
            MethodBase objCaller = new StackFrame(2).GetMethod();
            string strCaller = objCaller == null ? "?" : objCaller.DeclaringType?.Name + "." + objCaller.Name;
            Console.Error.WriteLine(DateTime.Now.ToString("HH:mm:ss.fff") + " " + strLevel + " " + strCaller + " " + strText);
        }
    }

    /// <summary>
    /// The method in which an exception was caught, and the exception.
    /// </summary>
    public class ErrorEventArguments : EventArgs
    {
        public ErrorEventArguments(MethodBase objMethod, Exception objException)
        {
            Method = objMethod;
            Exception = objException;
        }

        public MethodBase Method { get; private set; }

        public Exception Exception { get; private set; }
    }

    public static class CException
    {
        /// <summary>
        /// Shows the method and the exception's message to the user.
        /// </summary>
        public static void ShowException(ErrorEventArguments e)
        {
            MessageBox.Show((e.Method != null ? e.Method.Name + ":" + Environment.NewLine : "") + e.Exception?.Message,
                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>
    /// Name, version and company of the running program.
    /// </summary>
    public class CApplicationInformation
    {
        public CApplicationInformation()
        {
            Name = Application.ProductName;
            Version = Application.ProductVersion;
            Company = Application.CompanyName;
        }

        public string Name { get; private set; }

        public string Version { get; private set; }

        public string Company { get; private set; }
    }
}
