// Working replacement of the SmartFoxServer 1.x client library: Room, a room of the zone with its users.
using System.Collections;

namespace SmartFoxClientAPI.Data
{
    public class Room
    {
        private readonly int id;
        private readonly string name;
        private readonly bool isPrivate;
        private readonly Hashtable users = Hashtable.Synchronized(new Hashtable());

        internal Room(int id, string name, bool isPrivate)
        {
            this.id = id;
            this.name = name;
            this.isPrivate = isPrivate;
        }

        public int GetId() { return id; }

        public string GetName() { return name; }

        public bool IsPrivate() { return isPrivate; }

        /// <summary>The users in the room: user id (int) -> User.</summary>
        public Hashtable GetUserList() { return users; }

        internal void AddUser(User user) { users[user.GetId()] = user; }

        internal void RemoveUser(int userId) { users.Remove(userId); }
    }
}
