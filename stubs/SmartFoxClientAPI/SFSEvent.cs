// Working replacement of the SmartFoxServer 1.x client library: SFSEvent, the static delegates
// through which SmartFoxClient hands answers and server pushes to the game.
using System;
using System.Collections;
using SmartFoxClientAPI.Data;

namespace SmartFoxClientAPI
{
    public static class SFSEvent
    {
        public static Action<bool, string> onConnection;
        public static Action onConnectionLost;
        public static Action<bool, string, string> onLogin;
        public static Action onLogout;
        public static Action<Hashtable> onRoomListUpdate;
        public static Action<Room> onJoinRoom;
        public static Action<int, User> onUserEnterRoom;
        public static Action<int, int, string> onUserLeaveRoom;
        public static Action<object, string> onExtensionResponse;
        public static Action<SFSObject, User> onObjectReceived;
        public static Action<string> onDebugMessage;
    }
}
