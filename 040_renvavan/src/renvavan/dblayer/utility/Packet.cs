using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.IO;
using System.IO.Compression;

using renvavan.dblayer.config;
using MySql.Data.MySqlClient;

namespace renvavan.dblayer.utility
{
    /**
     * Package and un-package the data for remote transactions
     **/
    public static class PacketUtility
    {
        /**
         * Split the packet considering the maximum allow value by the SELECT statment
         * (read the variable max_allowed_packet)
         * dataToPacket: dataset to export
         * packetCompress: true if the data must be compresses
         * TotalLength: place holder withth complete body length
         * 
         * return: list of bodies
         **/ 
        public static List<byte[]> SplitPacket(object dataToPacket, bool packetCompres, ref long TotalLength)
        {
            return SplitPacket(dataToPacket, GetDBMax_Allowed_Packet(), packetCompres, ref TotalLength);
        }

        /**
         * Split the packet
         * dataToPacket: dataset to export
         * packeLenght: max value for the bodies
         * packetCompress: true if the data must be compresses
         * TotalLength: place holder withth complete body length
         * 
         * return: list of bodies
         **/ 
        public static List<byte[]> SplitPacket(object dataToPacket, long packetLenght, bool packetCompres, ref long TotalLength)
        {
            List<byte[]> returnData = new List<byte[]>();
            TotalLength = 0;

            try
            {
                // A null input or an unsupported type gives an empty list with TotalLength at 0;
                // callers use an empty list to mean "nothing to send". Exceptions reach the caller.
                if (dataToPacket != null)
                {
                    byte[] body = null;
                    // The type test is exact, so a subclass of DataSet or DataTable matches
                    // neither branch, leaves body null and yields an empty list.
                    if (dataToPacket.GetType().Equals(typeof(DataSet)))
                    {
                        MemoryStream ms = new MemoryStream();
                        ((DataSet)dataToPacket).WriteXml(ms, XmlWriteMode.WriteSchema);
                        body = ms.ToArray();
                    }
                    else if (dataToPacket.GetType().Equals(typeof(DataTable)))
                    {
                        DataSet temp = new DataSet("Data");
                        // A DataTable can belong to only one DataSet, so a copy is added and the
                        // caller's table keeps its current owner.
                        temp.Tables.Add(((DataTable)dataToPacket).Copy());
                        MemoryStream ms = new MemoryStream();
                        temp.WriteXml(ms, XmlWriteMode.WriteSchema);
                        body = ms.ToArray();
                        
                        temp.Dispose();
                        temp = null;
                    }

                    if (body != null)
                    {
                        if(packetCompres)
                            body = CompressionHelper.Compress(body);

                        // TotalLength is the length after compression when packetCompres is true,
                        // that is, the sum of the chunk lengths, not the size of the XML.
                        TotalLength = body.Length;
                        // A body exactly as long as the limit stays in one chunk; only a longer
                        // one is cut.
                        if(body.Length <= packetLenght)
                            returnData.Add(body);
                        else
                            returnData = Split(body, packetLenght);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return returnData;
        }
        
        /**
         * Assembly the information into the original type
         * data: list of bodies to join
         * packetCompress: true if the data are compressed
         * 
         * return: joined body
         **/ 
        public static byte[] AssemblyPacket(List<byte[]> data, bool packetCompres)
        {
            // A null list or any failure while joining or decompressing returns this three-byte
            // array instead of the data, so callers cannot tell it apart from a real three-byte
            // result by length alone.
            byte[] returnData = new byte[3];

            try
            {
                if (data != null)
                {
                    int TotalLenght = 0;
                    foreach (byte[] b in data)
                    {
                        TotalLenght += b.Length;
                    }

                    // The chunks are joined in list order, so they must arrive in the same order
                    // SplitPacket produced them; the gzip stream cannot be decoded from any other
                    // order.
                    byte[] temp = new byte[TotalLenght];
                    int idx = 0;
                    foreach (byte[] b in data)
                    {
                        Buffer.BlockCopy(b, 0, temp, idx, b.Length);
                        idx += b.Length;
                    }

                    // Decompression runs on the joined buffer, never on single chunks, because the
                    // chunk boundaries fall at arbitrary byte offsets inside one gzip stream.
                    if(packetCompres)
                        temp = CompressionHelper.Decompress(temp);

                    returnData = temp;
                }
            }
            catch (Exception)
            {
            }

            return returnData;
        }

        /**
         * Split the provide byte array into 
         * FileBytes: byte array data
         * range: max length for each element of the output
         * 
         * return: output array of values
         **/
        private static List<byte[]> Split(byte[] filebytes, long range)
        {
            int index = 0;
            int amountLeft;
            ArrayList results = new ArrayList();
            byte[] thebytes = null;
            // Slices are cut front to back, each at most range bytes, and only the last one can be
            // shorter. With 40000 bytes and a range of 16384 the result is 16384, 16384 and 7232
            // bytes.
            while ((amountLeft = filebytes.Length - index) > 0)
            {
                // Math.Min with a long promotes the result, and the array size takes it as a long;
                // range is at most the packet limit, so each slice fits in memory as one array.
                thebytes = new byte[Math.Min(amountLeft, range)];
                Array.Copy(filebytes, index, thebytes, 0, thebytes.Length);
                results.Add(thebytes);
                index += thebytes.Length;
            }

            List<byte[]> returnData = new List<byte[]>();

            for (int i = 0; i < results.Count; i++)
                returnData.Add(((byte[])results[i]));

            return returnData;
        }

        /**
         * Read the value of the variable max_allowed_packet into the database
         * 
         * return: value of max_allowed_packet
         **/
        private static long GetDBMax_Allowed_Packet()
        {
            // 1024 is kept as the limit when the query returns no table or no row, or when it
            // throws.
            long returnData = 1024;

            try
            {
                DataTable temp = new DataTable();
                temp = CreateDataTable.FillTable("show variables like 'max_allowed_packet'", "serviziomasterdb");
                if (temp != null)
                {
                    if (temp.Rows.Count > 0)
                    {
                        // The result row holds the variable name and its value. The first column
                        // whose text is not the name itself is taken as the value, so column order
                        // or names in the result do not matter.
                        foreach (DataColumn dc in temp.Columns)
                        {
                            if (!Convert.ToString("" + temp.Rows[0][dc]).ToUpper().Equals("max_allowed_packet".ToUpper()))
                            {
                                long.TryParse(Convert.ToString("" + temp.Rows[0][dc]), out returnData);
                                break;
                            }
                        }
                    }
                    temp.Dispose();
                    temp = null;
                }
            }
            catch(Exception)
            {
            }

            return returnData;
        }
        
        /**
         * Helper class to manage the compression of the packet
         * required by the transactions
         **/
        private static class CompressionHelper
        {
            /**
             * Execute a compression of the packet
             * input: data to compress
             * return: compressed data
             **/ 
            public static byte[] Compress(byte[] input)
            {
                byte[] returnData;
                using (MemoryStream outputStream = new MemoryStream())
                {
                    using (GZipStream gZipStream = new GZipStream(outputStream, CompressionMode.Compress))
                    {
                        gZipStream.Write(input, 0, input.Length);
                        // The gzip stream is closed before reading the buffer so that the final
                        // block and trailer are flushed; reading earlier would give a truncated
                        // stream that fails to decompress.
                        gZipStream.Close();
                        returnData = outputStream.ToArray();
                    }
                    outputStream.Close();
                }

                return returnData;
            }

            /**
             * Execute a decompressiom of the packet
             * input: data to decompress
             * return: decompressed data
             **/ 
            public static byte[] Decompress(byte[] input)
            {
                List<byte> returnData = new List<byte>();

                using (MemoryStream outpuStream = new MemoryStream(input))
                {
                    using (GZipStream gzipStream = new GZipStream(outpuStream, CompressionMode.Decompress))
                    {
                        // The stream is read one byte at a time until -1, so the output size does
                        // not need to be known in advance.
                        int b =  gzipStream.ReadByte();
                        while (b != -1)
                        {
                            returnData.Add((byte)b);
                            b = gzipStream.ReadByte();
                        }

                        gzipStream.Close();
                    }
                    outpuStream.Close();
                }

                return returnData.ToArray();
            }
        }
    }


    /**
     * Class that provide the export methods
     **/ 
    public class ExportMessage
    {
        public static string LastError = "";

        /**
         * Export packet of data setting also the information required to the transactions
         * dataToExport: packet to export can be a dataset or datatable
         * ClassType: string information for the dll version and class name
         * idConn: ID of the connection stored into the Configuration class
         * tableNameExport: name of the main table where we need to export the main data
         * tableDetailsNameExport: name of the second table where we need to export the packet
         * keyClient: client identification
         * keyMaster: server identification
         * 
         * return: true if the export process work correctly
         **/ 
        public static bool Export(object dataToExport, string ClassType, string idConn, string tableNameExport, string tableDetailsNameExport, string keyClient, string keyMaster)
        {
            bool returnData = true;
            try
            {
                long TotalLength = 0;
                // Chunks are fixed at 16 KB here rather than read from max_allowed_packet, so each
                // detail row stays well below the server limit. Compression is always on, which is
                // why DATACOMPRESS is written as 1.
                List<byte[]> Packets = PacketUtility.SplitPacket(dataToExport, 16 * 1024, true, ref TotalLength);

                // start the insert data process
                if (Packets.Count > 0)
                {
                    // The new index is MAX(MSG_INDEX) + 1, read before the transaction starts. It
                    // ties the header row to all of its detail rows.
                    long MSG_INDEX = GetNewMSG_INDEX(idConn, tableNameExport);

                    // START TRANSACTION, the inserts and COMMIT or ROLLBACK are sent by different
                    // calls that share idConn, so they only form one transaction if all of them
                    // reach the same open connection.
                    CreateDataTable.runSQLCommand("START TRANSACTION;", idConn);
                    MySqlCommand cmd = new MySqlCommand();
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = Configuration.getIDBConnection(idConn);
                    // Table names are joined into the SQL text because identifiers cannot be
                    // passed as parameters; only the values are bound.
                    cmd.CommandText = "INSERT INTO " + tableNameExport + " (DT_INS, MSG_INDEX, STATE, SENDER, RECIPIENT, QUEUE, LIVE_TIME, CLASS, OPERATION, BODY, LINK_INFO, DATACOMPRESS, PACKAGELENGTH) " +
                                                                "VALUES (?DT_INS, ?MSG_INDEX, ?STATE, ?SENDER, ?RECIPIENT, ?QUEUE, ?LIVE_TIME, ?CLASS, ?OPERATION, ?BODY, ?LINK_INFO, ?DATACOMPRESS, ?PACKAGELENGTH);";
                    cmd.Parameters.Add("?DT_INS", MySqlDbType.DateTime).Value = DateTime.Now;
                    cmd.Parameters.Add("?MSG_INDEX", MySqlDbType.Int64).Value = MSG_INDEX;
                    cmd.Parameters.Add("?STATE", MySqlDbType.Int32).Value = 0;
                    cmd.Parameters.Add("?SENDER", MySqlDbType.String).Value = keyClient;
                    cmd.Parameters.Add("?RECIPIENT", MySqlDbType.String).Value = keyMaster;
                    cmd.Parameters.Add("?QUEUE", MySqlDbType.String).Value = "";
                    cmd.Parameters.Add("?LIVE_TIME", MySqlDbType.Int32).Value = 0;
                    cmd.Parameters.Add("?CLASS", MySqlDbType.String).Value = ClassType;
                    cmd.Parameters.Add("?OPERATION", MySqlDbType.Int32).Value = 1;
                    // The header row keeps a three-byte placeholder in BODY; the real payload is
                    // stored only in the detail table, and PACKAGELENGTH gives the full joined
                    // length a reader should expect.
                    cmd.Parameters.Add("?BODY", MySqlDbType.Blob).Value = new byte[3];
                    cmd.Parameters.Add("?LINK_INFO", MySqlDbType.String).Value = "";
                    cmd.Parameters.Add("?DATACOMPRESS", MySqlDbType.Int16).Value = 0x1;
                    cmd.Parameters.Add("?PACKAGELENGTH", MySqlDbType.Int64).Value = TotalLength;
                    cmd.ExecuteNonQuery();

                    // Detail rows are inserted in chunk order with the same MSG_INDEX, so a reader
                    // must read them back in insertion order to rebuild the body.
                    foreach (byte[] packet in Packets)
                    {
                        // The same command object is reused, so the header parameters are cleared
                        // before the detail insert binds its own two.
                        cmd.Parameters.Clear();
                        cmd.CommandText = "INSERT INTO " + tableDetailsNameExport + " (MSG_INDEX, BODY) " + "VALUES (?MSG_INDEX, ?BODY);";
                        cmd.Parameters.Add("?MSG_INDEX", MySqlDbType.Int64).Value = MSG_INDEX;
                        cmd.Parameters.Add("?BODY", MySqlDbType.Blob).Value = packet;
                        cmd.ExecuteNonQuery();
                    }

                    CreateDataTable.runSQLCommand("COMMIT;", idConn);
                }
            }
            catch (Exception)
            {
                returnData = false;
                // Any exception, including one raised by a single detail insert, rolls back the
                // header and every chunk already written.
                CreateDataTable.runSQLCommand("ROLLBACK;", idConn);
            }

            return returnData;
        }

        /**
         * Export packet of data setting also the information required to the transactions
         * dataToExport: packet to export can be a dataset or datatable
         * ClassType: string information for the dll version and class name
         * conn: MySqlConnection
         * tableNameExport: name of the main table where we need to export the main data
         * tableDetailsNameExport: name of the second table where we need to export the packet
         * keyClient: client identification
         * keyMaster: server identification
         * 
         * return: true if the export process work correctly
         **/ 
        public static bool Export(object dataToExport, string ClassType, IDbConnection conn, string tableNameExport, string tableDetailsNameExport, string keyClient, string keyMaster)
        {
            bool returnData = true;
            try
            {
                long TotalLength = 0;
                // Same packing as the other overloads: 16 KB chunks with compression always on.
                List<byte[]> Packets = PacketUtility.SplitPacket(dataToExport, 16 * 1024, true, ref TotalLength);

                // start the insert data process
                if (Packets.Count > 0)
                {
                    long MSG_INDEX = GetNewMSG_INDEX(conn, tableNameExport);

                    MySqlCommand cmd = new MySqlCommand();
                    cmd.CommandType = CommandType.Text;
                    // The connection must be a MySqlConnection; any other IDbConnection makes the
                    // cast throw, and the method returns false.
                    cmd.Connection = (MySqlConnection)conn;
                    cmd.CommandText = "INSERT INTO " + tableNameExport + " (DT_INS, MSG_INDEX, STATE, SENDER, RECIPIENT, QUEUE, LIVE_TIME, CLASS, OPERATION, BODY, LINK_INFO, DATACOMPRESS, PACKAGELENGTH) " +
                                                                "VALUES (?DT_INS, ?MSG_INDEX, ?STATE, ?SENDER, ?RECIPIENT, ?QUEUE, ?LIVE_TIME, ?CLASS, ?OPERATION, ?BODY, ?LINK_INFO, ?DATACOMPRESS, ?PACKAGELENGTH);";
                    cmd.Parameters.Add("?DT_INS", MySqlDbType.DateTime).Value = DateTime.Now;
                    cmd.Parameters.Add("?MSG_INDEX", MySqlDbType.Int64).Value = MSG_INDEX;
                    cmd.Parameters.Add("?STATE", MySqlDbType.Int32).Value = 0;
                    cmd.Parameters.Add("?SENDER", MySqlDbType.String).Value = keyClient;
                    cmd.Parameters.Add("?RECIPIENT", MySqlDbType.String).Value = keyMaster;
                    cmd.Parameters.Add("?QUEUE", MySqlDbType.String).Value = "";
                    cmd.Parameters.Add("?LIVE_TIME", MySqlDbType.Int32).Value = 0;
                    cmd.Parameters.Add("?CLASS", MySqlDbType.String).Value = ClassType;
                    cmd.Parameters.Add("?OPERATION", MySqlDbType.Int32).Value = 1;
                    cmd.Parameters.Add("?BODY", MySqlDbType.Blob).Value = new byte[3];
                    cmd.Parameters.Add("?LINK_INFO", MySqlDbType.String).Value = "";
                    cmd.Parameters.Add("?DATACOMPRESS", MySqlDbType.Int16).Value = 0x1;
                    cmd.Parameters.Add("?PACKAGELENGTH", MySqlDbType.Int64).Value = TotalLength;
                    cmd.ExecuteNonQuery();

                    // No transaction is opened in this overload, so each insert follows whatever
                    // transaction state the caller has set on the connection.
                    foreach (byte[] packet in Packets)
                    {
                        cmd.Parameters.Clear();
                        cmd.CommandText = "INSERT INTO " + tableDetailsNameExport + " (MSG_INDEX, BODY) " + "VALUES (?MSG_INDEX, ?BODY);";
                        cmd.Parameters.Add("?MSG_INDEX", MySqlDbType.Int64).Value = MSG_INDEX;
                        cmd.Parameters.Add("?BODY", MySqlDbType.Blob).Value = packet;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception)
            {
                // Nothing is rolled back here and LastError is left unchanged; the caller owns the
                // connection and any cleanup.
                returnData = false;
            }

            return returnData;
        }
        /**
         * Export packet of data setting also the information required to the transactions
         * dataToExport: packet to export can be a dataset or datatable
         * ClassType: string information for the dll version and class name
         * conf: DBConfiguration required 
         * tableNameExport: name of the main table where we need to export the main data
         * tableDetailsNameExport: name of the second table where we need to export the packet
         * keyClient: client identification
         * keyMaster: server identification
         * 
         * return: true if the export process work correctly
         **/ 
        public static bool Export(object dataToExport, string ClassType, DBConfiguration conf, string tableNameExport, string tableDetailsNameExport, string keyClient, string keyMaster)
        {
            bool returnData = true;
            try
            {
                long TotalLength = 0;
                List<byte[]> Packets = PacketUtility.SplitPacket(dataToExport, 16 * 1024, true, ref TotalLength);

                // start the insert data process
                if (Packets.Count > 0)
                {
                    long MSG_INDEX = GetNewMSG_INDEX(conf, tableNameExport);

                    // The transaction statements go through conf while the inserts use the
                    // connection from Configuration.getConnection(conf); both have to resolve to
                    // the same session for the rollback to cover the inserts.
                    CreateDataTable.runSQLCommand("START TRANSACTION;", conf);
                    MySqlCommand cmd = new MySqlCommand();
                    cmd.CommandType = CommandType.Text;
                    cmd.Connection = (MySqlConnection)Configuration.getConnection(conf);
                    cmd.CommandText = "INSERT INTO " + tableNameExport + " (DT_INS, MSG_INDEX, STATE, SENDER, RECIPIENT, QUEUE, LIVE_TIME, CLASS, OPERATION, BODY, LINK_INFO, DATACOMPRESS, PACKAGELENGTH) " +
                                                                "VALUES (?DT_INS, ?MSG_INDEX, ?STATE, ?SENDER, ?RECIPIENT, ?QUEUE, ?LIVE_TIME, ?CLASS, ?OPERATION, ?BODY, ?LINK_INFO, ?DATACOMPRESS, ?PACKAGELENGTH);";
                    cmd.Parameters.Add("?DT_INS", MySqlDbType.DateTime).Value = DateTime.Now;
                    cmd.Parameters.Add("?MSG_INDEX", MySqlDbType.Int64).Value = MSG_INDEX;
                    cmd.Parameters.Add("?STATE", MySqlDbType.Int32).Value = 0;
                    cmd.Parameters.Add("?SENDER", MySqlDbType.String).Value = keyClient;
                    cmd.Parameters.Add("?RECIPIENT", MySqlDbType.String).Value = keyMaster;
                    cmd.Parameters.Add("?QUEUE", MySqlDbType.String).Value = "";
                    cmd.Parameters.Add("?LIVE_TIME", MySqlDbType.Int32).Value = 0;
                    cmd.Parameters.Add("?CLASS", MySqlDbType.String).Value = ClassType;
                    cmd.Parameters.Add("?OPERATION", MySqlDbType.Int32).Value = 1;
                    cmd.Parameters.Add("?BODY", MySqlDbType.Blob).Value = new byte[3];
                    cmd.Parameters.Add("?LINK_INFO", MySqlDbType.String).Value = "";
                    cmd.Parameters.Add("?DATACOMPRESS", MySqlDbType.Int16).Value = 0x1;
                    cmd.Parameters.Add("?PACKAGELENGTH", MySqlDbType.Int64).Value = TotalLength;
                    cmd.ExecuteNonQuery();

                    foreach (byte[] packet in Packets)
                    {
                        cmd.Parameters.Clear();
                        cmd.CommandText = "INSERT INTO " + tableDetailsNameExport + " (MSG_INDEX, BODY) " + "VALUES (?MSG_INDEX, ?BODY);";
                        cmd.Parameters.Add("?MSG_INDEX", MySqlDbType.Int64).Value = MSG_INDEX;
                        cmd.Parameters.Add("?BODY", MySqlDbType.Blob).Value = packet;
                        cmd.ExecuteNonQuery();
                    }

                    CreateDataTable.runSQLCommand("COMMIT;", conf);
                }
            }
            catch (Exception ex)
            {
                // Only the stack trace is kept, not the message. LastError is static and shared by
                // all callers, and this overload is the only one that sets it.
                LastError = ex.StackTrace;
                returnData = false;
                CreateDataTable.runSQLCommand("ROLLBACK;", conf);
            }

            return returnData;
        }

        /**
         * Evaluate the new value for the index of the main table and evaluate it in 
         * idConn: Configuration.ID for MySqlConnection opened
         * tableNameExport: name of the main table to evaluate the new index
         * 
         * return: integer for the index
         **/
        private static long GetNewMSG_INDEX(string idConn, string tableNameExport)
        {
            long returnData = 1;

            try
            {
                System.Data.DataTable lasIndexFreeSpace = new System.Data.DataTable();
                // On an empty table MAX returns NULL, Convert.ToInt64 throws on DBNull, and the
                // catch leaves the index at 1, so the first message gets index 1.
                lasIndexFreeSpace = CreateDataTable.FillTable("SELECT MAX(MSG_INDEX) + 1 As `mx` FROM " + tableNameExport, idConn);
                if (lasIndexFreeSpace != null)
                {
                    if (lasIndexFreeSpace.Rows.Count > 0)
                    {
                        returnData = Convert.ToInt64(lasIndexFreeSpace.Rows[0][0]);
                    }
                }
            }
            catch (Exception)
            {
            }

            return returnData;
        }

        /**
         * Evaluate the new value for the index of the main table and evaluate it in 
         * conn: MySqlConnection can be used with Configuration.getIDBConnection(string) 
         * tableNameExport: name of the main table to evaluate the new index
         * 
         * return: integer for the index
         **/
        private static long GetNewMSG_INDEX(IDbConnection conn, string tableNameExport)
        {
            long returnData = 1;

            try
            {
                System.Data.DataTable lasIndexFreeSpace = new System.Data.DataTable();
                // Same rule as the idConn overload: the next index is one above the current
                // maximum, and 1 when the table is empty or the query fails.
                lasIndexFreeSpace = CreateDataTable.FillTable("SELECT MAX(MSG_INDEX) + 1 As `mx` FROM " + tableNameExport, conn);
                if (lasIndexFreeSpace != null)
                {
                    if (lasIndexFreeSpace.Rows.Count > 0)
                    {
                        returnData = Convert.ToInt64(lasIndexFreeSpace.Rows[0][0]);
                    }
                }
            }
            catch (Exception)
            {
            }

            return returnData;
        }
        /**
         * Evaluate the new value for the index of the main table and evaluate it in 
         * conf: DBConfiguration 
         * tableNameExport: name of the main table to evaluate the new index
         * 
         * return: integer for the index
         **/
        private static long GetNewMSG_INDEX(DBConfiguration conf, string tableNameExport)
        {
            long returnData = 1;

            try
            {
                System.Data.DataTable lasIndexFreeSpace = new System.Data.DataTable();
                // Same rule as the other overloads: the next index is one above the current
                // maximum, and 1 when the table is empty or the query fails.
                lasIndexFreeSpace = CreateDataTable.FillTable("SELECT MAX(MSG_INDEX) + 1 As `mx` FROM " + tableNameExport, conf);
                if (lasIndexFreeSpace != null)
                {
                    if (lasIndexFreeSpace.Rows.Count > 0)
                    {
                        returnData = Convert.ToInt64(lasIndexFreeSpace.Rows[0][0]);
                    }
                }
            }
            catch (Exception)
            {
            }

            return returnData;
        }
    }
}
