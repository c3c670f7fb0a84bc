/*
 * The user the server knows the player as: the (Facebook) id and the name.
 */
namespace Assets.Scripts.Server
{
    public class ServerUser
    {
        public ServerUser(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; private set; }
        public string Name { get; private set; }
    }
}
