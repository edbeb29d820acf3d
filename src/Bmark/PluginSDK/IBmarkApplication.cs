/*
 * Declares the host services a plugin can call: the version, activation and beta flags, a log
 * writer and local folder path, running work through Invoke, message boxes, a key-value state
 * store, logging, unloading, and activating or deactivating with a code.
 */
namespace Bmark.PluginSDK
{
    using System;
    using System.IO;
    using System.Threading;

    public interface IBmarkApplication
    {
        Version CurrentVersion { get; }

        bool IsActivated { get; }

        bool Beta { get; }

        StreamWriter Log { get; }

        string LocalPath { get; }

        void Invoke(ThreadStart threadStart);

        void Notify(string message);

        bool NotifyAsk(string message);

        void Unload();

        object GetState(string key, object defaultValue);

        void SetState(string key, object value);

        void WriteLog(string message);

        void Deactivate();

        void CheckActivation();

        string Activate(string code);
    }
}
