/*
 * Holds a shared static lock object and a static entry point for log messages.
 */
using System;

namespace ValdeNo
{
    public class WriteLog
    {
        public static object clockobj = new object();

        public static void WriteLogs(String Message)
        {
        }
    }

}
