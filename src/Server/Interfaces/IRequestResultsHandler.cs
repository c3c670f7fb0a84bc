/*
 * Callback pair for a server request: an error message, or the completed response.
 */
using System;

namespace Assets.Scripts.Server.Interfaces
{
    public interface IRequestResultsHandler
    {
        void OnError(String error);
        void OnSuccess(IUserWWW result);
    }
}
