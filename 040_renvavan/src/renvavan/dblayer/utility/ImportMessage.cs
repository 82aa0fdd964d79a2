/*
 * Reads pending import messages from a header table and its detail table into MessageData objects.
 * Each GetImportMessage overload selects header rows whose state is null or 0, ordered by insert
 * time and then message index, and copies their columns into a MessageData. When the detail table
 * holds rows with the same MSG_INDEX, their BODY byte arrays are joined in ID_DETAIL order through
 * PacketUtility.AssemblyPacket, and the result replaces the header body. MessageData carries the
 * message fields, per-operation counters and an error log, and turns a body held as a DataSet or
 * as XML bytes back into a DataSet or DataTable.
 */
namespace renvavan.dblayer.utility
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Odbc;
    using System.Globalization;
    using System.IO;
    using renvavan.dblayer.config;
    using renvavan.dblayer.provider;
    using renvavan.dblayer.utility.grid;
    using renvavan.dbmanager;

    public class ImportMessage
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal; O'Neil
        /// reaches the query as 'O''Neil'. Null passes through and string.Concat treats it as empty
        /// text.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns every unprocessed message addressed to recipient, oldest first. Any exception,
        /// whether from the query, a conversion or packet assembly, is swallowed, so callers get
        /// the messages built before the failure or an empty list, never an exception.
        /// </summary>
        public static List<MessageData> GetImportMessage(DBConfiguration dbConn, string tableNameImport,
            string tableDetailsNameImport, string recipient)
        {
            var result = new List<MessageData>();
            try
            {
                var dts = new DataTable();
                var dtt = new DataTable();
                // IFNULL makes rows with a null state count as 0, so both new and explicitly
                // zeroed rows are picked up; ordering by DT_INS and then MSG_INDEX keeps rows with
                // equal insert times in index order.
                dts = CreateDataTable.FillTable(
                    string.Concat(
                        "SELECT * FROM ",
                        tableNameImport,
                        " WHERE IFNULL(state, 0) = 0 AND Recipient = '",
                        EscapeSqlValue(recipient),
                        "'  ORDER BY DT_INS, MSG_INDEX;"),
                    dbConn);
                // A null table, unlike an empty one, skips the loop entirely and the method
                // returns an empty list.
                if (dts != null)
                {
                    var i = 0;
                    while (i < dts.Rows.Count)
                    {
                        // Prefixing text columns with an empty string turns DBNull into empty
                        // text, because DBNull's string form is empty. The date and integer
                        // columns have no such guard, so a null DT_INS, MSG_INDEX, LIVE_TIME or
                        // OPERATION throws and ends the whole read. STATE alone is checked for
                        // DBNull and becomes 0.
                        var msgData = new MessageData
                        {
                            MessageDate = Convert.ToDateTime(dts.Rows[i]["DT_INS"]),
                            MessageIndex = Convert.ToInt32(dts.Rows[i]["MSG_INDEX"]),
                            MessageState = Convert.IsDBNull(dts.Rows[i]["STATE"]) ? 0 : Convert.ToInt32(dts.Rows[i]["STATE"]),
                            MessageSender = Convert.ToString("" + dts.Rows[i]["SENDER"]),
                            MessageRecipient = Convert.ToString("" + dts.Rows[i]["RECIPIENT"]),
                            MessageQueque = Convert.ToString("" + dts.Rows[i]["QUEUE"]),
                            MessageLiveTime = Convert.ToInt32(dts.Rows[i]["LIVE_TIME"]),
                            MessageClass = Convert.ToString("" + dts.Rows[i]["CLASS"]),
                            MessageOperation = Convert.ToInt32(dts.Rows[i]["OPERATION"]),
                            MessageBody = dts.Rows[i]["BODY"],
                            MessageLinkInfo = Convert.ToString("" + dts.Rows[i]["LINK_INFO"])
                        };
                        // Compression is set only for a DATACOMPRESS text of 1 or of true in any
                        // letter case; anything else, including DBNull whose text is empty, leaves
                        // the default false.
                        if (dts.Rows[i]["DATACOMPRESS"].ToString().Equals("1"))
                        {
                            msgData.MessageCompressed = true;
                        }
                        else if (dts.Rows[i]["DATACOMPRESS"].ToString()
                            .Equals("true", StringComparison.InvariantCultureIgnoreCase))
                        {
                            msgData.MessageCompressed = true;
                        }

                        // One query per header row fetches that message's parts, ordered by
                        // ID_DETAIL so AssemblyPacket receives them in sequence.
                        dtt = CreateDataTable.FillTable(
                            string.Concat(
                                "SELECT BODY FROM ",
                                tableDetailsNameImport,
                                " WHERE MSG_INDEX = ",
                                msgData.MessageIndex,
                                " ORDER BY ID_DETAIL;"),
                            dbConn);
                        // With no detail rows the header's own BODY value stays as the message
                        // body; otherwise the assembled packet replaces it. Each detail BODY cell
                        // must be a byte array or the cast throws and ends the read.
                        if (dtt != null && dtt.Rows.Count > 0)
                        {
                            var bodys = new List<byte[]>();
                            foreach (DataRow dr in dtt.Rows)
                            {
                                bodys.Add((byte[])dr["BODY"]);
                            }

                            msgData.MessageBody = PacketUtility.AssemblyPacket(bodys, msgData.MessageCompressed);
                        }

                        msgData.Elaborate();
                        result.Add(msgData);
                        i++;
                    }

                    dts.Dispose();
                    dts = null;
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// Same mapping as the recipient overload, but it selects unprocessed header rows with the
        /// given MSG_INDEX regardless of recipient. msg_index is parsed as an invariant-culture
        /// integer before it enters the SQL, so " 42 " becomes 42. Non-numeric or overflowing text
        /// throws FormatException or OverflowException, which the catch turns into an empty list.
        /// </summary>
        public static List<MessageData> GetImportMessage(DBConfiguration dbConn, string tableNameImport,
            string tableDetailsNameImport, string recipient, string msg_index)
        {
            var result = new List<MessageData>();
            try
            {
                var dts = new DataTable();
                var dtt = new DataTable();
                dts = CreateDataTable.FillTable(
                    string.Concat(
                        "SELECT * FROM ",
                        tableNameImport,
                        " WHERE IFNULL(state, 0) = 0 AND msg_index = ",
                        int.Parse(msg_index, NumberStyles.Integer, CultureInfo.InvariantCulture),
                        " ORDER BY DT_INS, MSG_INDEX;"),
                    dbConn);
                if (dts != null)
                {
                    var i = 0;
                    while (i < dts.Rows.Count)
                    {
                        var msgData = new MessageData
                        {
                            MessageDate = Convert.ToDateTime(dts.Rows[i]["DT_INS"]),
                            MessageIndex = Convert.ToInt32(dts.Rows[i]["MSG_INDEX"]),
                            MessageState = Convert.IsDBNull(dts.Rows[i]["STATE"]) ? 0 : Convert.ToInt32(dts.Rows[i]["STATE"]),
                            MessageSender = Convert.ToString("" + dts.Rows[i]["SENDER"]),
                            MessageRecipient = Convert.ToString("" + dts.Rows[i]["RECIPIENT"]),
                            MessageQueque = Convert.ToString("" + dts.Rows[i]["QUEUE"]),
                            MessageLiveTime = Convert.ToInt32(dts.Rows[i]["LIVE_TIME"]),
                            MessageClass = Convert.ToString("" + dts.Rows[i]["CLASS"]),
                            MessageOperation = Convert.ToInt32(dts.Rows[i]["OPERATION"]),
                            MessageBody = dts.Rows[i]["BODY"],
                            MessageLinkInfo = Convert.ToString("" + dts.Rows[i]["LINK_INFO"])
                        };
                        if (dts.Rows[i]["DATACOMPRESS"].ToString().Equals("1"))
                        {
                            msgData.MessageCompressed = true;
                        }
                        else if (dts.Rows[i]["DATACOMPRESS"].ToString()
                            .Equals("true", StringComparison.InvariantCultureIgnoreCase))
                        {
                            msgData.MessageCompressed = true;
                        }

                        dtt = CreateDataTable.FillTable(
                            string.Concat(
                                "SELECT BODY FROM ",
                                tableDetailsNameImport,
                                " WHERE MSG_INDEX = ",
                                msgData.MessageIndex,
                                " ORDER BY ID_DETAIL;"),
                            dbConn);
                        // As in the recipient overload, detail parts replace the header body only
                        // when at least one exists.
                        if (dtt != null && dtt.Rows.Count > 0)
                        {
                            var list = new List<byte[]>();
                            foreach (DataRow dr in dtt.Rows)
                            {
                                list.Add((byte[])dr["BODY"]);
                            }

                            msgData.MessageBody = PacketUtility.AssemblyPacket(list, msgData.MessageCompressed);
                        }

                        msgData.Elaborate();
                        result.Add(msgData);
                        i++;
                    }

                    dts.Dispose();
                    dts = null;
                }
            }
            catch (Exception)
            {
            }

            return result;
        }

        /// <summary>
        /// Holds one imported message: the header fields, a body that is either the raw BODY value
        /// or the AssemblyPacket result, a compression flag, an error log and counters that callers
        /// raise through IncreaseCounter. GetDataTable and GetDataSet accept only a body that is a
        /// DataSet or a byte array.
        /// </summary>
        public class MessageData
        {
            /// <summary>
            /// Stays at DateTime.MinValue until MessageDate is set; MessageIsValid adds the live
            /// time to this value.
            /// </summary>
            private DateTime _msgDate = DateTime.MinValue;

            private int _msgIndex;

            private int _msg_state;

            private string _msg_sender = "";

            private string _msg_recipient = "";

            private string _msg_queque = "";

            /// <summary>
            /// Live time in seconds, added with AddSeconds in MessageIsValid; 0 means the message
            /// never expires.
            /// </summary>
            private int _msg_liveTime;

            private string _msg_class = "";

            private int _msg_operation;

            /// <summary>
            /// Typed as object, so the same field holds a raw column value, a byte array or a
            /// DataSet.
            /// </summary>
            private object _msg_body;

            private string _msg_linkInfo = "";

            private string _msg_Log = "";

            private string _errorLog = "";

            private bool _msg_Compressed;

            /// <summary>
            /// Counters keyed INSERT, UPDATE, DELETE and ERROR, raised by IncreaseCounter and
            /// printed by GetCounterState.
            /// </summary>
            private Dictionary<string, int> _upgCount;

            /// <summary>
            /// All four counter keys are seeded with 0 here, because IncreaseCounter reads each key
            /// before writing it and would throw KeyNotFoundException on a missing one.
            /// </summary>
            public MessageData()
            {
                this._upgCount = new Dictionary<string, int>();
                this._upgCount.Add("INSERT", 0);
                this._upgCount.Add("UPDATE", 0);
                this._upgCount.Add("DELETE", 0);
                this._upgCount.Add("ERROR", 0);
            }

            /// <summary>
            /// Each value selects one counter key: ins is INSERT, upd is UPDATE, del is DELETE and
            /// err is ERROR.
            /// </summary>
            public enum TypeOfOperation
            {
                ins,

                upd,

                del,

                err
            }

            public DateTime MessageDate
            {
                get
                {
                    return this._msgDate;
                }

                set
                {
                    this._msgDate = value;
                }
            }

            public int MessageIndex
            {
                get
                {
                    return this._msgIndex;
                }

                set
                {
                    this._msgIndex = value;
                }
            }

            public int MessageState
            {
                get
                {
                    return this._msg_state;
                }

                set
                {
                    this._msg_state = value;
                }
            }

            public string MessageSender
            {
                get
                {
                    return this._msg_sender;
                }

                set
                {
                    this._msg_sender = value;
                }
            }

            public string MessageRecipient
            {
                get
                {
                    return this._msg_recipient;
                }

                set
                {
                    this._msg_recipient = value;
                }
            }

            public string MessageQueque
            {
                get
                {
                    return this._msg_queque;
                }

                set
                {
                    this._msg_queque = value;
                }
            }

            public int MessageLiveTime
            {
                get
                {
                    return this._msg_liveTime;
                }

                set
                {
                    this._msg_liveTime = value;
                }
            }

            public string MessageClass
            {
                get
                {
                    return this._msg_class;
                }

                set
                {
                    this._msg_class = value;
                }
            }

            public int MessageOperation
            {
                get
                {
                    return this._msg_operation;
                }

                set
                {
                    this._msg_operation = value;
                }
            }

            public object MessageBody
            {
                get
                {
                    return this._msg_body;
                }

                set
                {
                    this._msg_body = value;
                }
            }

            public string MessageLinkInfo
            {
                get
                {
                    return this._msg_linkInfo;
                }

                set
                {
                    this._msg_linkInfo = value;
                }
            }

            public string MessageLog
            {
                get
                {
                    return this._msg_Log;
                }

                set
                {
                    this._msg_Log = value;
                }
            }

            public string ErrorLog
            {
                get
                {
                    return this._errorLog;
                }

                set
                {
                    this._errorLog = value;
                }
            }

            public bool MessageCompressed
            {
                get
                {
                    return this._msg_Compressed;
                }

                set
                {
                    this._msg_Compressed = value;
                }
            }

            /// <summary>
            /// Writes to ErrorLog, not MessageLog, placing a line break before each text; after
            /// AppendLog("a") and AppendLog("b") the log reads a break, a, a break, b.
            /// </summary>
            public void AppendLog(string text)
            {
                this._errorLog = this._errorLog + Environment.NewLine + text;
            }

            /// <summary>
            /// Returns a copy of the body's first table. A DataSet body is copied directly; a byte
            /// array body is read as DataSet XML first. Any other body type returns null, and so
            /// does any exception, such as a null body, unreadable XML or a DataSet with no tables.
            /// Because a copy is returned, the caller's changes leave the stored body untouched.
            /// </summary>
            public DataTable GetDataTable()
            {
                try
                {
                    // The exact type comparison means a subclass of DataSet fails both tests and
                    // returns null.
                    if (this._msg_body.GetType().Equals(typeof(DataSet)))
                    {
                        return ((DataSet)this._msg_body).Tables[0].Copy();
                    }

                    if (!this._msg_body.GetType().Equals(typeof(byte[])))
                    {
                        return null;
                    }

                    var stream = new MemoryStream((byte[])this._msg_body);
                    var dataSet = new DataSet();
                    dataSet.ReadXml(stream);
                    return dataSet.Tables[0].Copy();
                }
                catch (Exception)
                {
                    return null;
                }
            }

            /// <summary>
            /// Uses the same dispatch as GetDataTable but copies the whole DataSet with all its
            /// tables. It returns null in the same cases, except that a body with no tables still
            /// yields an empty copy.
            /// </summary>
            public DataSet GetDataSet()
            {
                try
                {
                    if (this._msg_body.GetType().Equals(typeof(DataSet)))
                    {
                        return ((DataSet)this._msg_body).Copy();
                    }

                    if (!this._msg_body.GetType().Equals(typeof(byte[])))
                    {
                        return null;
                    }

                    var stream = new MemoryStream((byte[])this._msg_body);
                    var dataSet = new DataSet();
                    dataSet.ReadXml(stream);
                    return dataSet.Copy();
                }
                catch (Exception)
                {
                    return null;
                }
            }

            public void Elaborate()
            {
            }

            /// <summary>
            /// Live time 0 means the message never expires. Otherwise the message is valid until
            /// DT_INS plus LIVE_TIME seconds, compared with local DateTime.Now: inserted at
            /// 10:00:00 with a live time of 300, it is valid through 10:05:00 and invalid after.
            /// </summary>
            public bool MessageIsValid()
            {
                if (this._msg_liveTime == 0)
                {
                    return true;
                }

                var tempDate = this._msgDate.AddSeconds(this._msg_liveTime);
                return tempDate >= DateTime.Now;
            }

            /// <summary>
            /// Any negative state counts as an error; 0 and positive states do not.
            /// </summary>
            public bool ErrorPresent()
            {
                return this._msg_state < 0;
            }

            /// <summary>
            /// True only for a state of exactly 5.
            /// </summary>
            public bool RecordUserLocked()
            {
                return this._msg_state.Equals(5);
            }

            /// <summary>
            /// Adds one to the counter for type; a value outside the four named cases matches no
            /// case and changes nothing.
            /// </summary>
            public void IncreaseCounter(TypeOfOperation type)
            {
                Dictionary<string, int> dic;
                switch (type)
                {
                    case TypeOfOperation.ins:
                        dic = this._upgCount;
                        dic["INSERT"] = dic["INSERT"] + 1;
                        break;

                    case TypeOfOperation.upd:
                        dic = this._upgCount;
                        dic["UPDATE"] = dic["UPDATE"] + 1;
                        break;

                    case TypeOfOperation.del:
                        dic = this._upgCount;
                        dic["DELETE"] = dic["DELETE"] + 1;
                        break;

                    case TypeOfOperation.err:
                        dic = this._upgCount;
                        dic["ERROR"] = dic["ERROR"] + 1;
                        break;
                }
            }

            /// <summary>
            /// Builds one line per counter, such as INSERT = 2, UPDATE = 0 and DELETE = 1, each
            /// ended by CR LF. A final *** ERROR = n line, with no line break, is added only when
            /// the error count is above 0. If a step throws, the catch returns the text built
            /// before it.
            /// </summary>
            public string GetCounterState()
            {
                var result = "";
                try
                {
                    result = result + "INSERT = " + this._upgCount["INSERT"] + "\r\n";
                    result = result + "UPDATE = " + this._upgCount["UPDATE"] + "\r\n";
                    result = result + "DELETE = " + this._upgCount["DELETE"] + "\r\n";
                    if (this._upgCount["ERROR"] > 0)
                    {
                        result = result + "*** ERROR = " + this._upgCount["ERROR"];
                    }
                }
                catch (Exception)
                {
                }

                return result;
            }
        }
    }
}
