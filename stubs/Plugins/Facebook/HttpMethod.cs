/*
 * Stand-in for the Facebook SDK's HttpMethod of Graph API calls.
 */
namespace Facebook
{
    public enum HttpMethod
    {
        GET,
        POST,
        DELETE
    }
}
