/*
 * Lets a synchronizer raise timestamped log messages through Notify and hand out its
 * BCKSynchroLog.
 */
using System;
using renvavan.teltador.@global.log;
using renvavan.dblayer;

namespace dorralor.teltador.backup.service
{
    public interface ISynchro
    {
        event LogCallback Notify;
        BCKSynchroLog getSynchroLog();
       
    }
    
    public delegate void LogCallback(DateTime datetime, string message, Log.LogMsgType type);
   
}
