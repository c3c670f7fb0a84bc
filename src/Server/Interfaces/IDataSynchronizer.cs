/*
 * Exchanges one storage's data with the server and the local cache. It can request a reset, fetch
 * all data with or without authentication, or check whether the server holds a synchronization.
 * Get results arrive as JSON through DataGetRequestCompleted, and ReWriteCacheFileFromJSON
 * rewrites the cache file from a JSON object.
 */
using System;
using Assets.Scripts.Shared;

namespace Assets.Scripts.Server.Interfaces
{
    public interface IDataSynchronizer 
    {
        /// <summary>
        /// Вызывается босом ProgressStoragesManager при попытке обратиться к элементу сохранения, синхронизация которого еще не была произведена
        /// </summary>
        event Action DataLoadedFromClient;
        event EventHandler<EventArgsGeneric<JSONObject>> DataGetRequestCompleted;

        void MakeResetRequestToServer();
        void MakeGetAllRequestToServerNonAuth();
        void MakeGetAllRequestToServerAuth();
        /// <summary>
        /// Запрос на проверку наличия синхронизации на сервере
        /// </summary>
        void MakeCheckRequestToServer();
        void LoadFromClient();
        void ReWriteCacheFileFromJSON(JSONObject obj);
    }
}
