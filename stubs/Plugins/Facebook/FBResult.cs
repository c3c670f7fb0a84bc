/*
 * Stand-in for the Facebook SDK's FBResult: the answer of a login or Graph API call, its text (JSON),
 * its error (null on success) and, for a picture, its texture.
 */
using UnityEngine;

public class FBResult
{
    public FBResult(string text, string error, Texture2D texture)
    {
        Text = text;
        Error = error;
        Texture = texture;
    }

    public string Text { get; private set; }

    public string Error { get; private set; }

    public Texture2D Texture { get; private set; }
}
