using System;

using ATL;

namespace pelriVio.CommDll {
public partial class Logger {

    /// Writes one line to the global log.
    public static unsafe void WriteGlobal(string source, string message) { Module1.CLoggerWrite(Module1.mj(Module1.gy(0)), source, message); }

};
} // namespace pelriVio.CommDll
