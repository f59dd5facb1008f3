// Working replacement of the SmartFoxServer 1.x client library: Room, a room of the zone.

namespace SmartFoxClientAPI.Data
{
    public class Room
    {
        private readonly int id;
        private readonly string name;
        private readonly bool isPrivate;

        internal Room(int id, string name, bool isPrivate)
        {
            this.id = id;
            this.name = name;
            this.isPrivate = isPrivate;
        }

        public int GetId() { return id; }

        public string GetName() { return name; }

        public bool IsPrivate() { return isPrivate; }
    }
}
