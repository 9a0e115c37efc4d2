using System;

using ATL;

namespace pelriVio.CommDll {
public partial class Logger {

    /// Writes one line to the global log.
    public static unsafe void WriteGlobal(string source, string message) { Module1.CLoggerWrite(Module1.LoggerInSlot(Module1.GetLoggerSlot(0)), source, message); }

};
} // namespace pelriVio.CommDll
