/*
 * A request on behalf of the logged-in user: the body also carries "user_id", the id of
 * ServerTools.Instance.User. Without a user the id is left out and the server refuses the request.
 */
namespace Assets.Scripts.Server.Requests
{
    public abstract class AuthorizedRequest : Request
    {
        protected AuthorizedRequest(string command)
            : base(command)
        {
        }

        protected override JSONObject FormRequestBody(JSONObject data)
        {
            var body = base.FormRequestBody(data);
            var user = ServerTools.Instance.User;
            if (user != null)
            {
                body.AddField("user_id", user.Id);
            }
            return body;
        }
    }
}
