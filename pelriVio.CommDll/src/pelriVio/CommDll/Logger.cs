/*
 * Managed face of a native logger. Each method looks up the slot for nLoggerInd_, resolves the
 * logger held in it and calls the matching native routine; nonzero native results become true.
 */
using System;
using System.Runtime.InteropServices;

using ATL;

namespace pelriVio.CommDll {
public partial class Logger {

    /// Starts the logging process. 
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool Start() { var __ret = (Module1.CLoggerStart(Module1.LoggerInSlot(Module1.GetLoggerSlot(nLoggerInd_))) != 0); GC.KeepAlive(this); return __ret; }


    /// Stops the logging process.
    public unsafe void Stop() { Module1.CLoggerStop(Module1.LoggerInSlot(Module1.GetLoggerSlot(nLoggerInd_))); }


    /// <summary>
    /// True when the native call returns nonzero; KeepAlive keeps this object reachable until the
    /// call is done.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsStarted() { var __ret = (Module1.CLoggerIsStarted(Module1.LoggerInSlot(Module1.GetLoggerSlot(nLoggerInd_))) != 0); GC.KeepAlive(this); return __ret; }


    /// Purges old log files.
    public unsafe void PurgeLogFiles(int nDays) { Module1.CLoggerPurgeLogFiles(Module1.LoggerInSlot(Module1.GetLoggerSlot(nLoggerInd_)), nDays); }


private int nLoggerInd_ = 0;

};
} // namespace pelriVio.CommDll
