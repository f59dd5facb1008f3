// Working replacement of the SmartFoxServer 1.x client library: SmartFoxClient, a small TCP client
// for the server stand-in (stubs/SmartFoxServer), with only the members the game calls.
// Answers and server pushes are read on a reader thread and handed to the static SFSEvent delegates,
// directly on that thread or, with runInQueueMode, when the game calls ProcessEventQueue().
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using SmartFoxClientAPI.Data;

namespace SmartFoxClientAPI
{
    public class SmartFoxClient
    {
        /// <summary>When true, events wait in a queue until ProcessEventQueue() (the game's thread).</summary>
        public bool runInQueueMode;
        /// <summary>The user's id and name: set by a successful login (and by the game itself from its gvId answer).</summary>
        public int myUserId = -1;
        public string myUserName = string.Empty;

        private readonly bool debug;
        private readonly object queueLock = new object();
        private readonly Queue<Action> eventQueue = new Queue<Action>();
        private readonly object connectionLock = new object();
        private Connection current;
        private volatile Room activeRoom;

        private sealed class Connection
        {
            public readonly TcpClient tcp = new TcpClient();
            public readonly object writeLock = new object();
            public StreamWriter writer;
            public volatile bool connected;
        }

        public SmartFoxClient(bool debug)
        {
            this.debug = debug;
        }

        public string GetVersion()
        {
            return "1.x (SmartFoxClientAPI replacement)";
        }

        public bool IsConnected()
        {
            Connection connection = current;
            return connection != null && connection.connected;
        }

        /// <summary>The room joined last, null until a room is joined (and again after a logout or a new connection).</summary>
        public Room GetActiveRoom()
        {
            return activeRoom;
        }

        /// <summary>Opens a TCP connection (closing an open one first); the result comes as SFSEvent.onConnection.</summary>
        public void Connect(string ip, int port)
        {
            Connection connection = new Connection();
            lock (connectionLock)
            {
                Close(current);
                current = connection;
            }
            activeRoom = null;
            Thread reader = new Thread(() => Run(connection, ip, port));
            reader.IsBackground = true;
            reader.Name = "SmartFoxClient reader";
            reader.Start();
        }

        public void Login(string zone, string name, string pass)
        {
            Send(new JsonObject { ["t"] = "login", ["zone"] = zone, ["name"] = name, ["pass"] = pass });
        }

        public void Logout()
        {
            Send(new JsonObject { ["t"] = "logout" });
        }

        public void GetRoomList()
        {
            Send(new JsonObject { ["t"] = "roomList" });
        }

        public void JoinRoom(string name)
        {
            Send(new JsonObject { ["t"] = "join", ["room"] = name });
        }

        /// <summary>An extension request: params an ArrayList (values in order) or a Hashtable (named values);
        /// type "str" sends every value as text, "json" keeps numbers and bools.</summary>
        public void SendXtMessage(string extName, string cmd, ICollection paramObj, string type)
        {
            Send(new JsonObject
            {
                ["t"] = "xt",
                ["ext"] = extName,
                ["cmd"] = cmd,
                ["type"] = type,
                ["params"] = Wire.ParamsToJson(paramObj, type == "str"),
            });
        }

        /// <summary>Sends an object to the other users of the active room (SFSEvent.onObjectReceived there).</summary>
        public void SendObject(SFSObject obj)
        {
            Send(new JsonObject { ["t"] = "obj", ["obj"] = Wire.ObjToJson(obj ?? new SFSObject()) });
        }

        /// <summary>Dispatches the events queued so far (runInQueueMode).</summary>
        public void ProcessEventQueue()
        {
            Action[] events;
            lock (queueLock)
            {
                events = eventQueue.ToArray();
                eventQueue.Clear();
            }
            foreach (Action e in events)
            {
                Invoke(e);
            }
        }

        private void Run(Connection connection, string ip, int port)
        {
            try
            {
                connection.tcp.NoDelay = true;
                connection.tcp.Connect(ip, port);
                connection.writer = new StreamWriter(connection.tcp.GetStream(), new UTF8Encoding(false));
                connection.writer.NewLine = "\n";
            }
            catch (Exception e)
            {
                bool wasCurrent;
                lock (connectionLock)
                {
                    wasCurrent = current == connection;
                    if (wasCurrent) current = null;
                }
                Close(connection);
                if (wasCurrent)
                {
                    string error = "Connection to " + ip + ":" + port + " failed: " + e.Message;
                    DebugLine(error);
                    Dispatch(() => { var h = SFSEvent.onConnection; if (h != null) h(false, error); });
                }
                return;
            }

            lock (connectionLock)
            {
                if (current != connection)
                {
                    Close(connection);
                    return;
                }
                connection.connected = true;
            }
            DebugLine("Connected to " + ip + ":" + port);
            Dispatch(() => { var h = SFSEvent.onConnection; if (h != null) h(true, null); });

            try
            {
                StreamReader reader = new StreamReader(connection.tcp.GetStream(), new UTF8Encoding(false));
                JsonObject message;
                while ((message = Wire.Read(reader)) != null)
                {
                    if (current != connection) break;
                    Handle(message);
                }
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            catch (SocketException)
            {
            }

            bool lost;
            lock (connectionLock)
            {
                lost = current == connection;
                if (lost) current = null;
            }
            Close(connection);
            if (lost)
            {
                activeRoom = null;
                DebugLine("Connection lost");
                Dispatch(() => { var h = SFSEvent.onConnectionLost; if (h != null) h(); });
            }
        }

        private void Handle(JsonObject m)
        {
            DebugLine("[received] " + Wire.Encode(m));
            switch (Wire.Str(m, "t"))
            {
                case "login":
                {
                    bool ok = Wire.Bool(m, "ok");
                    string name = Wire.Str(m, "name");
                    string error = Wire.Str(m, "error");
                    if (ok)
                    {
                        myUserId = Wire.Int(m, "id", -1);
                        myUserName = name;
                    }
                    Dispatch(() => { var h = SFSEvent.onLogin; if (h != null) h(ok, name, error); });
                    break;
                }
                case "logout":
                    activeRoom = null;
                    myUserId = -1;
                    myUserName = string.Empty;
                    Dispatch(() => { var h = SFSEvent.onLogout; if (h != null) h(); });
                    break;
                case "roomList":
                {
                    Hashtable rooms = new Hashtable();
                    JsonArray list = m["rooms"] as JsonArray;
                    if (list != null)
                    {
                        foreach (JsonNode node in list)
                        {
                            Room room = Wire.JsonToRoom(node as JsonObject);
                            if (room != null) rooms[room.GetId()] = room;
                        }
                    }
                    Dispatch(() => { var h = SFSEvent.onRoomListUpdate; if (h != null) h(rooms); });
                    break;
                }
                case "join":
                {
                    Room room = Wire.JsonToRoom(m["room"] as JsonObject);
                    activeRoom = room;
                    Dispatch(() => { var h = SFSEvent.onJoinRoom; if (h != null) h(room); });
                    break;
                }
                case "userEnter":
                {
                    int roomId = Wire.Int(m, "roomId", -1);
                    User user = Wire.JsonToUser(m["user"] as JsonObject);
                    Dispatch(() => { var h = SFSEvent.onUserEnterRoom; if (h != null) h(roomId, user); });
                    break;
                }
                case "userLeave":
                {
                    int roomId = Wire.Int(m, "roomId", -1);
                    int userId = Wire.Int(m, "userId", -1);
                    string userName = Wire.Str(m, "userName");
                    Dispatch(() => { var h = SFSEvent.onUserLeaveRoom; if (h != null) h(roomId, userId, userName); });
                    break;
                }
                case "xt":
                {
                    string type = Wire.Str(m, "type");
                    if (type == "str")
                    {
                        string data = Wire.Str(m, "data") ?? string.Empty;
                        Dispatch(() => { var h = SFSEvent.onExtensionResponse; if (h != null) h(data, "str"); });
                    }
                    else
                    {
                        SFSObject obj = Wire.JsonToObj(m["obj"] as JsonObject);
                        Dispatch(() => { var h = SFSEvent.onExtensionResponse; if (h != null) h(obj, "xml"); });
                    }
                    break;
                }
                case "obj":
                {
                    SFSObject obj = Wire.JsonToObj(m["obj"] as JsonObject);
                    User sender = Wire.JsonToUser(m["sender"] as JsonObject);
                    Dispatch(() => { var h = SFSEvent.onObjectReceived; if (h != null) h(obj, sender); });
                    break;
                }
                case "error":
                    DebugLine("Server error: " + Wire.Str(m, "error"));
                    break;
            }
        }

        private void Send(JsonObject message)
        {
            Connection connection = current;
            if (connection == null || !connection.connected)
            {
                DebugLine("Not connected: request not sent: " + Wire.Encode(message));
                return;
            }
            // Each request goes out as one line of JSON ended by a newline, whereas the
            // SmartFoxServer 1.x client sends XML system messages and raw string messages each
            // ended by a zero byte, so only a server that reads these JSON lines understands this
            // client.
            string line = Wire.Encode(message);
            DebugLine("[sent] " + line);
            try
            {
                lock (connection.writeLock)
                {
                    connection.writer.WriteLine(line);
                    connection.writer.Flush();
                }
            }
            catch (Exception e)
            {
                DebugLine("Send failed: " + e.Message);
            }
        }

        private void Dispatch(Action e)
        {
            if (runInQueueMode)
            {
                lock (queueLock)
                {
                    eventQueue.Enqueue(e);
                }
                return;
            }
            Invoke(e);
        }

        /// <summary>Runs one event; a handler's exception is printed (as Unity logs it) and the next events still run.</summary>
        private static void Invoke(Action e)
        {
            try
            {
                e();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("[SmartFoxClient] event handler failed: " + ex);
            }
        }

        private void DebugLine(string text)
        {
            if (!debug) return;
            string line = "[SmartFoxClient] " + text;
            Dispatch(() => { var h = SFSEvent.onDebugMessage; if (h != null) h(line); });
        }

        private static void Close(Connection connection)
        {
            if (connection == null) return;
            connection.connected = false;
            try { connection.tcp.Close(); } catch (Exception) { }
        }
    }
}
