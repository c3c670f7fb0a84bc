/*
 * Stand-in for the Facebook SDK's sign-in and Graph API (FB.Init, FB.Login, FB.Logout, FB.API). No
 * Facebook is reached: logging in signs in a local test user, whose id and name come from the
 * PlayerPrefs settings "fb_test_user_id" and "fb_test_user_name" (defaults below). The Graph API
 * answers "/me" with the user's id and name and "/<id>/picture" with a blank texture. Like the SDK,
 * it answers on a later frame.
 */
using System.Collections.Generic;
using System.Text.Json;
using Facebook;
using UnityEngine;

public delegate void InitDelegate();

public delegate void FacebookDelegate(FBResult result);

public static partial class FB
{
    public const string TestUserIdKey = "fb_test_user_id";
    public const string TestUserNameKey = "fb_test_user_name";

    private const string DefaultTestUserId = "100000000000001";
    private const string DefaultTestUserName = "Test User";

    private static string _userName = string.Empty;

    public static bool IsInitialized { get; private set; }

    public static bool IsLoggedIn { get; private set; }

    /// <summary>The signed-in user's Facebook id; empty when nobody is signed in.</summary>
    public static string UserId { get; private set; } = string.Empty;

    public static void Init(InitDelegate onInitComplete)
    {
        FacebookCallback.Later(() =>
        {
            IsInitialized = true;
            if (onInitComplete != null)
            {
                onInitComplete();
            }
        });
    }

    /// <summary>Signs in the test user, as if the player accepted the login dialog.</summary>
    public static void Login(string scope, FacebookDelegate callback)
    {
        FacebookCallback.Later(() =>
        {
            UserId = PlayerPrefs.HasKey(TestUserIdKey) ? PlayerPrefs.GetString(TestUserIdKey) : DefaultTestUserId;
            _userName = PlayerPrefs.HasKey(TestUserNameKey) ? PlayerPrefs.GetString(TestUserNameKey) : DefaultTestUserName;
            IsLoggedIn = true;
            Debug.Log(string.Format("[Facebook] logged in as {0} ({1}), scope {2}", _userName, UserId, scope));
            if (callback != null)
            {
                callback(new FBResult(ToJson(new Dictionary<string, object> { { "is_logged_in", true }, { "user_id", UserId } }), null, null));
            }
        });
    }

    public static void Logout()
    {
        Debug.Log("[Facebook] logged out " + UserId);
        IsLoggedIn = false;
        UserId = string.Empty;
        _userName = string.Empty;
    }

    /// <summary>Answers "/me" (the user's id and name, signed in only) and "/<id>/picture" (a blank texture).</summary>
    public static void API(string query, HttpMethod method, FacebookDelegate callback)
    {
        FacebookCallback.Later(() =>
        {
            var result = Answer(query);
            if (callback != null)
            {
                callback(result);
            }
        });
    }

    private static FBResult Answer(string query)
    {
        var path = query.Split('?')[0].Trim('/').Split('/');
        if (path.Length == 1 && path[0] == "me")
        {
            return IsLoggedIn
                ? new FBResult(ToJson(new Dictionary<string, object> { { "id", UserId }, { "name", _userName } }), null, null)
                : new FBResult(string.Empty, "An active access token must be used to query information about the current user.", null);
        }
        if (path.Length == 2 && path[1] == "picture")
        {
            return new FBResult(string.Empty, null, new Texture2D { name = "facebook_picture_" + path[0] });
        }
        return new FBResult(string.Empty, "The Facebook stand-in does not answer " + query, null);
    }

    private static string ToJson(Dictionary<string, object> fields)
    {
        return JsonSerializer.Serialize(fields);
    }
}
