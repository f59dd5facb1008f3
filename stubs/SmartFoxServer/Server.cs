// Stand-in for the game's SmartFoxServer 1.x server (not its real extensions): users and rooms in memory,
// login/logout, room list, join room (others told who entered and left), SendObject relayed to the room,
// and a plain sign-in (LIQ/nwLg registration, empty/empty -> nwUs, logOK + gvId, logKO).
// Every other extension request is recorded and printed; Send(line) pushes a "str" answer to every
// logged-in client, or with "@<id> " before it to that user only, so a person (or a test) plays the extensions' answers.
// Wire format: the one of stubs/SmartFoxClientAPI/Wire.cs (one JSON object per line).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using SmartFoxClientAPI;

namespace SmartFoxServer
{
    /// <summary>An extension request the server received (values as text).</summary>
    public sealed class ExtensionRequest
    {
        public string Ext { get; internal set; }
        public string Cmd { get; internal set; }
        /// <summary>The values of an ArrayList in order; for a Hashtable "key=value" entries sorted by key.</summary>
        public IReadOnlyList<string> Params { get; internal set; }
        /// <summary>The named values of a Hashtable (empty for an ArrayList).</summary>
        public IReadOnlyDictionary<string, string> Named { get; internal set; }
        public int UserId { get; internal set; }

        public override string ToString()
        {
            return Ext + " " + Cmd + " [" + string.Join(", ", Params) + "]";
        }
    }

    public sealed class Server
    {
        public const int DefaultPort = 9349;

        private sealed class Session
        {
            public TcpClient Tcp;
            public StreamWriter Writer;
            public int Id = -1;
            public string Name;
            public bool LoggedIn;
            public GameRoom Room;
        }

        private sealed class GameRoom
        {
            public int Id;
            public string Name;
            public readonly List<Session> Members = new List<Session>();
        }

        private sealed class Account
        {
            public string Password, Av, AvG, LevelCode;
        }

        private readonly object sync = new object();
        private readonly List<Session> sessions = new List<Session>();
        private readonly List<GameRoom> rooms = new List<GameRoom>();
        private readonly Dictionary<string, Account> accounts = new Dictionary<string, Account>();
        private readonly List<ExtensionRequest> requests = new List<ExtensionRequest>();
        private TcpListener listener;
        private int nextUserId = 1;

        public Server()
        {
            // Earth is the only room, and it is fixed here; the real server takes its rooms from
            // the zones in its configuration and can also create rooms at run time.
            rooms.Add(new GameRoom { Id = 1, Name = "Earth" });
        }

        /// <summary>The port listened on (after Start).</summary>
        public int Port { get; private set; }

        /// <summary>Listens on 127.0.0.1 (port 0: a free port) and returns the bound port.</summary>
        public int Start(int port = 0)
        {
            // Only connections from this machine are accepted, whereas the real server binds the
            // address set in its configuration file.
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Thread accept = new Thread(AcceptLoop) { IsBackground = true, Name = "SmartFoxServer accept" };
            accept.Start();
            return Port;
        }

        /// <summary>Stops listening and closes every connection.</summary>
        public void Stop()
        {
            TcpListener l = listener;
            listener = null;
            if (l != null) l.Stop();
            List<Session> all;
            lock (sync)
            {
                all = sessions.ToList();
            }
            foreach (Session s in all)
            {
                try { s.Tcp.Close(); } catch (Exception) { }
            }
        }

        /// <summary>What a console line does: sends the line, exactly as given, to every logged-in client
        /// as a "str" extension answer (e.g. "Sh%-1%01%7%bob"); a line "@&lt;id&gt; &lt;answer&gt;" goes to that user only,
        /// as an extension answers the user who asked (e.g. "@2 RmPl%1%...").</summary>
        public void Send(string line)
        {
            if (line == null) return;
            line = line.TrimEnd('\r', '\n');
            int to = 0, space = line.IndexOf(' ');
            if (line.StartsWith("@") && space > 1 && int.TryParse(line.Substring(1, space - 1), out to))
            {
                line = line.Substring(space + 1).TrimStart();
            }
            if (line.Length == 0) return;
            lock (sync)
            {
                foreach (Session s in sessions)
                {
                    if (s.LoggedIn && (to == 0 || s.Id == to)) Write(s, StrAnswer(line));
                }
            }
        }

        /// <summary>A snapshot of the extension requests received so far, in order.</summary>
        public IReadOnlyList<ExtensionRequest> Requests
        {
            get { lock (requests) { return requests.ToList(); } }
        }

        /// <summary>Waits until a request ext/cmd has been received (also one received earlier); null after the time-out.</summary>
        public ExtensionRequest WaitForRequest(string ext, string cmd, int timeoutMs = 5000)
        {
            return WaitForRequest(r => r.Ext == ext && r.Cmd == cmd, timeoutMs);
        }

        /// <summary>Waits until a received request matches; null after the time-out.</summary>
        public ExtensionRequest WaitForRequest(Func<ExtensionRequest, bool> match, int timeoutMs = 5000)
        {
            DateTime deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            lock (requests)
            {
                while (true)
                {
                    ExtensionRequest found = requests.FirstOrDefault(match);
                    if (found != null) return found;
                    int left = (int)(deadline - DateTime.UtcNow).TotalMilliseconds;
                    if (left <= 0) return null;
                    Monitor.Wait(requests, left);
                }
            }
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient tcp;
                try
                {
                    TcpListener l = listener;
                    if (l == null) return;
                    tcp = l.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                tcp.NoDelay = true;
                Session session = new Session { Tcp = tcp };
                session.Writer = new StreamWriter(tcp.GetStream(), new UTF8Encoding(false)) { NewLine = "\n" };
                lock (sync)
                {
                    sessions.Add(session);
                }
                Thread reader = new Thread(() => ReadLoop(session)) { IsBackground = true, Name = "SmartFoxServer session" };
                reader.Start();
            }
        }

        private void ReadLoop(Session session)
        {
            try
            {
                StreamReader reader = new StreamReader(session.Tcp.GetStream(), new UTF8Encoding(false));
                JsonObject message;
                while ((message = Wire.Read(reader)) != null)
                {
                    lock (sync)
                    {
                        Handle(session, message);
                    }
                }
            }
            catch (Exception)
            {
            }
            lock (sync)
            {
                if (session.LoggedIn) Console.WriteLine("[disconnect] " + session.Name + " (id " + session.Id + ")");
                Leave(session);
                session.LoggedIn = false;
                sessions.Remove(session);
            }
            try { session.Tcp.Close(); } catch (Exception) { }
        }

        private void Handle(Session session, JsonObject m)
        {
            switch (Wire.Str(m, "t"))
            {
                case "login":
                    Login(session, Wire.Str(m, "name") ?? string.Empty, Wire.Str(m, "pass") ?? string.Empty);
                    break;
                case "logout":
                    if (session.LoggedIn) Console.WriteLine("[logout] " + session.Name + " (id " + session.Id + ")");
                    Leave(session);
                    session.LoggedIn = false;
                    session.Id = -1;
                    Write(session, new JsonObject { ["t"] = "logout" });
                    break;
                case "roomList":
                    Write(session, new JsonObject { ["t"] = "roomList", ["rooms"] = new JsonArray(rooms.Select(r => (JsonNode)RoomJson(r)).ToArray()) });
                    break;
                case "join":
                    Join(session, Wire.Str(m, "room"));
                    break;
                case "xt":
                    Extension(session, m);
                    break;
                case "obj":
                    if (session.Room == null) break;
                    foreach (Session other in session.Room.Members.Where(s => s != session))
                    {
                        Write(other, new JsonObject
                        {
                            ["t"] = "obj",
                            ["obj"] = m["obj"] == null ? new JsonObject() : m["obj"].DeepClone(),
                            ["sender"] = Wire.UserToJson(session.Id, session.Name),
                        });
                    }
                    break;
            }
        }

        private void Login(Session session, string name, string pass)
        {
            if (session.LoggedIn)
            {
                Leave(session);
                session.LoggedIn = false;
            }
            Account account;
            if (name == "empty" && pass == "empty")
            {
                LogIn(session, name);
                WriteStr(session, "nwUs");
            }
            else if (accounts.TryGetValue(name, out account) && account.Password == pass)
            {
                LogIn(session, name);
                WriteStr(session, "logOK");
                WriteStr(session, "gvId", session.Id.ToString(), name, account.Av, account.LevelCode);
            }
            else
            {
                const string error = "Wrong user name or password";
                Console.WriteLine("[login refused] " + name);
                Write(session, new JsonObject { ["t"] = "login", ["ok"] = false, ["name"] = name, ["error"] = error });
                WriteStr(session, "logKO", error);
            }
        }

        private void LogIn(Session session, string name)
        {
            session.Id = nextUserId++;
            session.Name = name;
            session.LoggedIn = true;
            Console.WriteLine("[login] " + name + " (id " + session.Id + ")");
            Write(session, new JsonObject { ["t"] = "login", ["ok"] = true, ["name"] = name, ["id"] = session.Id, ["error"] = string.Empty });
        }

        private void Join(Session session, string roomName)
        {
            GameRoom room = rooms.FirstOrDefault(r => r.Name == roomName);
            if (!session.LoggedIn || room == null)
            {
                Write(session, new JsonObject { ["t"] = "error", ["error"] = session.LoggedIn ? "No room named " + roomName : "Not logged in" });
                return;
            }
            if (session.Room != room)
            {
                Leave(session);
                room.Members.Add(session);
                session.Room = room;
                foreach (Session other in room.Members.Where(s => s != session))
                {
                    Write(other, new JsonObject { ["t"] = "userEnter", ["roomId"] = room.Id, ["user"] = Wire.UserToJson(session.Id, session.Name) });
                }
            }
            Write(session, new JsonObject { ["t"] = "join", ["room"] = RoomJson(room) });
        }

        private void Leave(Session session)
        {
            GameRoom room = session.Room;
            if (room == null) return;
            room.Members.Remove(session);
            session.Room = null;
            foreach (Session other in room.Members)
            {
                Write(other, new JsonObject { ["t"] = "userLeave", ["roomId"] = room.Id, ["userId"] = session.Id, ["userName"] = session.Name });
            }
        }

        private void Extension(Session session, JsonObject m)
        {
            List<string> values = new List<string>();
            Dictionary<string, string> named = new Dictionary<string, string>();
            JsonNode parameters = m["params"];
            if (parameters is JsonObject)
            {
                foreach (KeyValuePair<string, JsonNode> entry in (JsonObject)parameters)
                {
                    named[entry.Key] = NodeText(entry.Value);
                }
                values.AddRange(named.Keys.OrderBy(k => k, StringComparer.Ordinal).Select(k => k + "=" + named[k]));
            }
            else if (parameters is JsonArray)
            {
                values.AddRange(((JsonArray)parameters).Select(NodeText));
            }

            ExtensionRequest request = new ExtensionRequest
            {
                Ext = Wire.Str(m, "ext"),
                Cmd = Wire.Str(m, "cmd"),
                Params = values,
                Named = named,
                UserId = session.Id,
            };

            if (request.Ext == "LIQ" && request.Cmd == "nwLg")
            {
                Register(session, named);
            }
            else
            {
                Console.WriteLine("[xt] " + (session.Name ?? "?") + " (id " + session.Id + "): " + request);
            }

            lock (requests)
            {
                requests.Add(request);
                Monitor.PulseAll(requests);
            }
        }

        private void Register(Session session, Dictionary<string, string> named)
        {
            string name = Get(named, "username");
            if (name.Length == 0 || name == "empty" || accounts.ContainsKey(name))
            {
                Console.WriteLine("[register refused] " + name);
                WriteStr(session, "WrgUsr");
                return;
            }
            accounts[name] = new Account { Password = Get(named, "password"), Av = Get(named, "av"), AvG = Get(named, "avG"), LevelCode = Get(named, "leCo") };
            Console.WriteLine("[register] " + name);
            WriteStr(session, "GdUsr");
        }

        private static string Get(Dictionary<string, string> named, string key)
        {
            string value;
            return named.TryGetValue(key, out value) && value != null ? value : string.Empty;
        }

        private static string NodeText(JsonNode node)
        {
            if (node == null) return string.Empty;
            JsonValue value = node as JsonValue;
            if (value != null && value.GetValueKind() == System.Text.Json.JsonValueKind.String) return value.GetValue<string>();
            return node.ToJsonString();
        }

        private static JsonObject RoomJson(GameRoom room)
        {
            // Every room is reported as not private, while the real server reports a room that has
            // a password as private.
            return new JsonObject
            {
                ["id"] = room.Id,
                ["name"] = room.Name,
                ["priv"] = false,
            };
        }

        private static JsonObject StrAnswer(string data)
        {
            return new JsonObject { ["t"] = "xt", ["type"] = "str", ["data"] = data };
        }

        /// <summary>A "str" answer cmd%roomId%values... (roomId -1 when the user is in no room).</summary>
        private static void WriteStr(Session session, string cmd, params string[] values)
        {
            // The answer text has no leading "%xt%" and no closing "%", unlike a raw string
            // message of SmartFoxServer 1.x; here the "str" type is carried by a field of the JSON
            // message instead.
            StringBuilder data = new StringBuilder(cmd).Append('%').Append(session.Room == null ? -1 : session.Room.Id);
            foreach (string v in values) data.Append('%').Append(v);
            Write(session, StrAnswer(data.ToString()));
        }

        private static void Write(Session session, JsonObject message)
        {
            try
            {
                session.Writer.WriteLine(Wire.Encode(message));
                session.Writer.Flush();
            }
            catch (Exception)
            {
                // the session's reader notices the closed connection and cleans up
            }
        }
    }
}
