// Working replacement of the SmartFoxServer 1.x client library: User, a user known to the client.
namespace SmartFoxClientAPI.Data
{
    public class User
    {
        private readonly int id;
        private readonly string name;

        internal User(int id, string name)
        {
            this.id = id;
            this.name = name;
        }

        public int GetId() { return id; }

        public string GetName() { return name; }
    }
}
