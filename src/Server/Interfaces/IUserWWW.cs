/*
 * Being an IEnumerator lets a request be yielded inside a Unity coroutine until it completes;
 * IDisposable releases it afterwards.
 */
using UnityEngine;
using System;
using System.Collections;
namespace Assets.Scripts.Server.Interfaces
{
    /// <summary>
    /// Интерфейс для WWW получения синхронизируемых объектов
    /// </summary>
    public interface IUserWWW : IDisposable, IEnumerator
    {
        string Error { get; }
        string Text { get; }
        Texture Texture { get; }
        bool IsDone { get; }
    }
}
