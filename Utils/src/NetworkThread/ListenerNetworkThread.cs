/*
 * Receives serialized objects over TCP. Start checks the IP and port, binds a listening socket
 * with a backlog of 1, and runs Listen on a new thread. Listen loops, accepting pending
 * connections and deserializing one object at a time from the current client with BinaryFormatter,
 * then raising ReceivedMessage on that thread. Stop clears the listen flag, aborts the thread and
 * closes both sockets. Failures in Start and Stop are logged and rethrown as
 * NetworkThreadException.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Utils.NetworkThread
{
    /// <summary>
    /// Écoute un port et reçoit des objets envoyés par un client
    /// </summary>
    public class ListenerNetworkThread 
    {
        private IPAddress vServerIP;
        /// <summary>
        /// -1 marks the port as unset; Start rejects any negative port.
        /// </summary>
        private int vServerPort = -1;
        private Thread vThread;
        /// <summary>
        /// The socket Start creates here is not connected, so Listen skips its receive branch until
        /// Accept replaces it.
        /// </summary>
        private Socket vClient;
        private Socket vServer;
        private object vMessage = new object();
        private bool vContinueListen=true;

	    #region Constructors
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
	    public ListenerNetworkThread()
	    {}

        /// <summary>
        /// Constructeur avec paramètres
        /// </summary>
        /// <param name="_IP">L'addresse IP du serveur</param>
        /// <param name="_Port">Le port du serveur</param>
        public ListenerNetworkThread(IPAddress _IP, int _Port)
        {
            vServerIP = _IP;
            vServerPort = _Port;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Stoppe le thread
        /// </summary>
        public void Stop()
        {
            try
            {
                vContinueListen = false;
                if (vThread != null)
                {
                    // The abort surfaces in Listen as ThreadAbortException, which is re-raised
                    // after its catch block, so the loop ends.
                    vThread.Abort();
                }
                if (vClient != null)
                {
                    // Shutdown is called only on a connected socket; Close runs either way.
                    if (vClient.Connected)
                    {
                        vClient.Shutdown(SocketShutdown.Both);
                    }
                    vClient.Close();
                }
                if (vServer != null)
                {
                    vServer.Close();
                }
            }
            catch (Exception ex)
            {
                Logs.Log.Instance.Write(ex.Message, this, Logs.LogType.Error);
                throw new Exceptions.NetworkThreadException(ex.Message);
            }
        }

        /// <summary>
        /// Démarre le thread
        /// </summary>
        public void Start()
        {
            try
            {
                if (vServerIP == null || vServerPort < 0)
                {
                    // This is caught by the handler below and rewrapped as NetworkThreadException.
                    throw new Exceptions.DataUnassignedException("The server IP and/or the server port are not assigned!");
                }
                vClient = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                vServer = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                vServer.Bind(new IPEndPoint(ServerIP, ServerPort));
                // Backlog of 1 pending connection.
                vServer.Listen(1);
                vThread = new Thread(new ThreadStart(Listen));
                vThread.Start();
            }
            catch (Exception ex)
            {
                Logs.Log.Instance.Write(ex.Message, this, Logs.LogType.Error);
                throw new Exceptions.NetworkThreadException(ex.Message);
            }
        }

        /// <summary>
        /// Cette fonction s'occupe de recevoir des données du client le tout
        /// dans un thread spécialement créé
        /// </summary>
        private void Listen()
        {
            vContinueListen = true;
            while (true)
            {
                try
                {
                    // The timeout is 1000 microseconds, 1 ms; on a listening socket, readable
                    // means a connection is waiting to be accepted.
                    if (vServer.Poll(1000, SelectMode.SelectRead))
                    {
                        // A new connection replaces vClient, so only the most recently accepted
                        // client is read from.
                        vClient = vServer.Accept();
                    }
                    else if (vClient != null && vClient.Connected)
                    {
                        NetworkStream anAccessStream = new NetworkStream(vClient);
                        if (anAccessStream.DataAvailable)
                        {
                            IFormatter aBinaryFormatter = new BinaryFormatter();
                            // Reads exactly one serialized object; the call blocks until that
                            // whole object has arrived.
                            this.Message = aBinaryFormatter.Deserialize(anAccessStream);
                            NetworkThreadEventArgs e = new NetworkThreadEventArgs();
                            e.Message = this.Message;
                            this.OnReceivedMessage(e);
                        }
                    }
                    else if (vContinueListen == false)
                    {
                        // This branch runs only when no connection is pending and no client is
                        // connected; while a client stays connected, Stop relies on the abort to
                        // end the loop.
                        if (vClient != null)
                        {
                            vClient.Close();
                        }
                        if (vServer != null)
                        {
                            vServer.Close();
                        }
                        break;
                    }
                }
                catch (System.Threading.ThreadAbortException){}
                catch (Exception ex)
                {
                    // Other errors are logged and the loop keeps running.
                    Logs.Log.Instance.Write(ex.Message, this, Logs.LogType.Error);
                }
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// L'addresse du serveur.
        /// </summary>
        public IPAddress ServerIP
        {
            set
            {
                this.vServerIP = value;
            }
            get
            {
                return this.vServerIP;
            }
        }

        /// <summary>
        /// Le port du serveur
        /// </summary>
        public int ServerPort
        {
            set
            {
                this.vServerPort = value;
            }
            get
            {
                return this.vServerPort;
            }
        }

        /// <summary>
        /// Le message reçu
        /// </summary>
        private object Message
        {
            set
            {
                this.vMessage = value;
            }
            get
            {
                return this.vMessage;
            }
        }
        #endregion

        #region Event
        public event MessageReceivedEventHandler ReceivedMessage;

        /// <summary>
        /// Évenement déclenché à la réception d'un message.
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnReceivedMessage(NetworkThreadEventArgs args)
        {
            // Copying the delegate first keeps a concurrent unsubscribe from nulling it between
            // the check and the call.
            MessageReceivedEventHandler handler = ReceivedMessage;
            if (handler != null) handler(this, args);
        }
        #endregion
    }
}
