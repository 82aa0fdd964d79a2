using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32.SafeHandles;
using System.Threading;
using System.IO;
using System.IO.Pipes;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Windows.Forms;

namespace dorralor.teltador.backup.backup.winservice
{
    /// <summary>
    /// Manages communications with each pipe client.
    /// </summary>
    class Server
    {

        public delegate void MessageReceivedHandler(Client client, string message);
        public event MessageReceivedHandler MessageReceived
        {
            // The add and remove accessors lock on the Server instance, so subscriptions changed
            // from different threads are applied one at a time.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                messageReceived += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)] 
            remove
            {
                messageReceived -= value;
            }
        }

        private MessageReceivedHandler messageReceived;
        public const UInt32 DUPLEX = (0x00000003);
        public const UInt32 FILE_FLAG_OVERLAPPED = (0x40000000);
        public const int BUFFER_SIZE = 4096;

        /// <summary>
        /// P/Invoke declaration.
        /// Creates an instance of a named pipe and returns a handle for subsequent pipe operations.
        /// </summary>
        /// <param name="pipeName"></param>
        /// <param name="dwOpenMode"></param>
        /// <param name="dwPipeMode"></param>
        /// <param name="nMaxInstances"></param>
        /// <param name="nOutBufferSize"></param>
        /// <param name="nInBufferSize"></param>
        /// <param name="nDefaultTimeOut"></param>
        /// <param name="lpSecurityAttributes"></param>
        /// <returns>Handle to the server end of a named pipe instance if successful, otherwise returns an error.</returns>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern SafeFileHandle CreateNamedPipe(
            String pipeName,
            uint dwOpenMode,
            uint dwPipeMode,
            uint nMaxInstances,
            uint nOutBufferSize,
            uint nInBufferSize,
            uint nDefaultTimeOut,
            IntPtr lpSecurityAttributes);

        /// <summary>
        /// P/Invoke declaration.
        /// Enables a named pipe server process to wait for a client process to connect to an 
        /// instance of a named pipe.
        /// </summary>
        /// <param name="hNamedPipe"></param>
        /// <param name="lpOverlapped"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll", SetLastError = true)]
        public static extern int ConnectNamedPipe(
           SafeFileHandle hNamedPipe,
           IntPtr lpOverlapped);

        /// <summary>
        /// Clients must open a pipe with this name. Changing it after Start only affects pipe
        /// instances created later.
        /// </summary>
        private string pipeName = "TeltaDorBCK_WinService";
        public string PipeName
        {
            get { return pipeName; }
            set { pipeName = value; }
        }

        private bool running;
        /// <summary>
        /// Indicates whether the server is listening for clients.
        /// </summary>
        public bool Running
        {
            get { return running; }
        }
        /// <summary>
        /// List of clients
        /// </summary>
        private List<Client> clients;
        /// <summary>
        /// Thread for listening to clients.
        /// </summary>
        private Thread listenThread;
       

        /// <summary>
        /// Creates the server.
        /// </summary>
        /// <returns></returns>
        public Server()
        {
            clients = new List<Client>();

            remoteServer = new TeltaDorBCKRemoteSynchro(); 

        }

        /// <summary>
        /// Starts a thread and begins listening for clients.
        /// </summary>
        public void Start()
        {
            listenThread = new Thread(ListenForClients);
            // The pipe threads block waiting for clients; as background threads they do not keep the
            // process alive once the service has stopped.
            listenThread.IsBackground = true;
            // The flag is set before the thread starts so the listening loop does not see false
            // and exit at once.
            running = true;
            listenThread.Start();
            // The result is not checked, so pipe listening goes on even when remoting could not be
            // started.
            this.startRemoting();
        }
        /// <summary>
        /// Creates a new pipe and waits for a client to connect before creating 
        /// and open a reader thread
        /// </summary>
        private void ListenForClients()
        {
 
            while (running)
            {
                // The loop waits one second before each new pipe instance. After a client
                // connects, the next one can connect about a second later at the earliest.
                Thread.Sleep(1000);
                // Create an instance of the named pipe (\\.\pipe\TeltaDorBCK_WinService on Windows)
                // through the framework's pipe classes, which Mono has too.
                NamedPipeServerStream clientPipe;
                try
                {
                    // MaxAllowedServerInstances lets each connected client keep its own instance
                    // while a new one waits for the next client.
                    clientPipe = new NamedPipeServerStream(
                       pipeName,
                       PipeDirection.InOut,
                       NamedPipeServerStream.MaxAllowedServerInstances,
                       PipeTransmissionMode.Byte,
                       PipeOptions.Asynchronous,
                       BUFFER_SIZE,
                       BUFFER_SIZE);
                    // Wait for the client to connect.
                    clientPipe.WaitForConnection();
                }
                catch (IOException)
                {
                    // An IOException here ends the listening thread for good. Clients already
                    // connected keep their reader threads.
                    return;
                }
                Client c = new Client();
                c.stream = clientPipe;
                // The list is shared with the reader threads, which remove clients, and with
                // SendMessage, which iterates it. Every access takes this lock.
                lock (clients)
                    clients.Add(c);
                // Start a thread to read from the client.
                Thread t = new Thread(new ParameterizedThreadStart(Read));
                // There is one reader thread per client, so handlers can run on several threads at
                // once.
                t.IsBackground = true;
                t.Start(c);
            }//end of while          
        }

        /// <summary>
        /// Opens a stream to read from the client, calling the delegate (if it is not null) 
        /// when data is read. Continues until the client disconnects.
        /// </summary>
        /// <param name="clientObj"></param>
        private void Read(object clientObj)
        {
            Client c = (Client)clientObj;
            
            // The pipe is in byte mode with no framing. A message may arrive split across reads or
            // joined with the next one, and each chunk of up to 4096 bytes is passed on as one
            // message.
            byte[] buffer = new byte[BUFFER_SIZE];
            // ASCIIEncoding decodes any byte above 0x7F as '?'.
            ASCIIEncoding encoder = new ASCIIEncoding();
            
            while (true)
            {
                int bytesRead = 0;
                // Blocking call.
                try
                {
                    bytesRead = c.stream.Read(buffer, 0, BUFFER_SIZE);
                }
                catch {
                    // if an error occurs while reading the client must be removed.
                    break;
                }
                
                if (bytesRead == 0)
                    // The client has disconnected.
                    break;
                if (messageReceived != null)
                    // Pass the message to the subscribed delegate.
                    messageReceived(c, encoder.GetString(buffer, 0, bytesRead));
            }//end of while
            
            // Clean up. 
            c.stream.Close();
            // Remove the client.
            lock (clients)
                clients.Remove(c);
        }

        /// <summary>
        /// Called by the server to send a message to all 
        /// connected clients.
        /// </summary>
        /// <param name="message"></param>
        public void SendMessage(string message)
        {
            // The lock is held while writing, so a slow client also delays reader threads that are
            // removing clients and other sends. If a write throws, the remaining clients and the
            // remoting event below are skipped.
            lock (clients)
            {
                ASCIIEncoding encoder = new ASCIIEncoding();
                // Characters outside ASCII are sent as '?'.
                byte[] messageBuffer = encoder.GetBytes(message);

                foreach (Client c in clients)
                {
                    c.stream.Write(messageBuffer, 0, messageBuffer.Length);
                    c.stream.Flush();
                }
            }
            // The remoting event is raised even when no pipe client is connected.
            dorralor.teltador.backup.backup.winservice.TeltaDorBCKRemoteSynchro.FireNewBroadcastedMessageEvent(System.DateTime.Now, message, renvavan.teltador.@global.log.Log.LogMsgType.INFO);
        }

        /// <summary>
        /// Stops listening for clients.
        /// </summary>
        internal void Stop()
        {
            // This only clears the flag. A listening thread blocked in WaitForConnection leaves
            // its loop only after the next connection or an IOException. The remoting channel and
            // open pipes stay as they are.
            this.running = false;
        }

        /// <summary>
        /// Class for holding pipe client information.
        /// </summary>
        public class Client
        {
            public SafeFileHandle handle;
            public NamedPipeServerStream stream;
        }

        private TeltaDorBCKRemoteSynchro remoteServer = null;

        public bool startRemoting()
        {
            try
            {
                // porta di default
                int port = 26000;
                // indirizzo su cui ascoltare (bindto=...), se indicato; altrimenti tutti
                string bindTo = "";
                // apertura del file remote.ini per la lettura della porta
                if (!System.IO.File.Exists(Application.StartupPath + @"\remote.ini"))
                    return false;
                // Later lines override earlier ones, so with two port lines the last one wins.
                System.IO.StreamReader sr = new System.IO.StreamReader(Application.StartupPath + @"\remote.ini");
                if (sr != null)
                {
                    string str = "";
                    while ((str = sr.ReadLine()) != null)
                    {
                        // se la Linea inizia con port
                        if (str.StartsWith("port", StringComparison.InvariantCultureIgnoreCase))
                        {
                            // la splitto in due in corrispondenza di "="
                            string[] ret = str.Split(new string[] { "=" }, StringSplitOptions.None);
                            if (ret != null)
                            {
                                if (ret.Length>1)
                                {
                                    // TryParse allows surrounding spaces, so "port = 26001" gives
                                    // 26001. An unparsable value sets port to 0 instead of keeping
                                    // 26000.
                                    int.TryParse(ret[1], out port);
                                }
                            }
                        }
                        if (str.StartsWith("bindto", StringComparison.InvariantCultureIgnoreCase))
                        {
                            string[] ret = str.Split(new string[] { "=" }, StringSplitOptions.None);
                            if (ret.Length > 1)
                            {
                                // Only the text between the first and second "=" is used, so
                                // "bindto=a=b" gives "a".
                                bindTo = ret[1].Trim();
                            }
                        }
                    }
                    try
                    {
                        sr.Close();
                        sr.Dispose();
                    }
                    catch (System.Exception e)
                    {
                    }
                }
                // recupeiiamo il canale di default su cuii fare il remoting se era gia presente ed era aperto lo chiudiamo e lo cosi poter
                // dichiarare un nuovo canale per fare remoting su di esso
                IChannel channel = ChannelServices.GetChannel("FPGESTBCKWINSERVICE");
                // A second channel with the same name cannot be registered, so calling this method
                // again first removes the channel registered before.
                if (channel != null)
                {
                    try
                    {
                        ChannelServices.UnregisterChannel(channel);
                    }
                    catch (System.Exception e)
                    {
                    }
                }
                // dichiaro la variabile
                System.Runtime.Remoting.Channels.Tcp.TcpChannel tcpChannel = null;
                // creo un channel per la ricezione del messaggio di fine operazione in modo asincrono 
                // lasciando così libero il lato client di proseguire senza attesa della ricezione di un messaggio di fine operazione
                BinaryServerFormatterSinkProvider serverProv = new BinaryServerFormatterSinkProvider();
                // Full lets clients pass object references and callbacks in calls. The default Low
                // level rejects them.
                serverProv.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
                BinaryClientFormatterSinkProvider clientProv = new BinaryClientFormatterSinkProvider();
                try
                {
                    // configure a dictionary to hold the remoting properties.
                    System.Collections.IDictionary Props = new System.Collections.Hashtable();
                    // populate the listening port property
                    Props["port"] = port;
                    // populate the channel name property
                    Props["name"] = "FPGESTBCKWINSERVICE";
                    // With no bindto line, the channel listens on all addresses.
                    if (bindTo != "")
                        Props["bindTo"] = bindTo;
                    // assing them to the TCP channel
                    tcpChannel = new TcpChannel(Props, clientProv, serverProv);
                }
                catch (System.Exception e)
                {
                }
                // registro il nuovo channel per ricevere la comunicazione di avvenuata copia file
                ChannelServices.RegisterChannel(tcpChannel, false);
                // aggancio come callback la classe TeltaDorBckRemoteSynchro
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(TeltaDorBCKRemoteSynchro), "FPGESTBCKWINSERVICE", System.Runtime.Remoting.WellKnownObjectMode.Singleton);
                


                return true;
            }
            catch (System.Exception ee)
            {
                // Any failure, including a missing remote.ini, leaves the service without remoting
                // and only reports false.
                return false;

            }

            
        }//end of startRemoting
    }
}
