/*
 * Declares a log delegate carrying source, text and Log.LogMsgType, and an ISynch event raising
 * it.
 */
using renvavan.teltador.@global.log;
using renvavan.dblayer;

namespace dorralor.fpdealer.b2b.master.impl
{
    public delegate void NewLogMessage(string source, string message, Log.LogMsgType type);
    public interface ISynch
    {
        event NewLogMessage newMessage;
    }
}
