/*
 * Hosts the application object that ties the main window to the inherited CylerioApplication
 * services and loads plugins. The constructor fills in product and trial settings, then calls
 * Start. LoadPlugins reads a list of assembly paths and creates one plugin object per listed file.
 * Two custom events, DefaultResultsRequested and BatchCall, let other code subscribe and be
 * notified through RequestDefaultResults and InvokeBatchCall. TrialExpired and TrialLock gate
 * features on activation and remaining trial runs, and the explicit interface members forward to
 * the inherited implementations.
 */
namespace Bmark.AppDomain
{
    using System;
    using System.IO;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using Bmark.PluginSDK;
    using Bmark.PluginSDK.Batch;
    using Bmark.PluginSDK.DataModel;
    using Cylerio.Support;

    public class BmarkApplication : CylerioApplication, IBmarkApplication
    {
        private IBmarkWindow window;
        private EventHandler defaultResultsRequested;
        private Action<Call> batchCall;
        private IPublicData data;

        public BmarkApplication(IBmarkWindow window)
        {
            Data = null;
            this.window = window;
            TrialTotalRuns = 11;
            IsTrial = true;
            Beta = false;
            // GetCallingAssembly gives the assembly whose code called this constructor, so version
            // and path describe that assembly rather than necessarily this one.
            CurrentVersion = Assembly.GetCallingAssembly().GetName().Version;
            AssemblyPath = Assembly.GetCallingAssembly().Location;
            // The cast throws InvalidCastException unless the window passed in is a WPF Window.
            MainWindow = (System.Windows.Window)window;
            Namespace = "Bmark";
            ProductNamespace = "Bmark.Professional";
            Product = "Bmark Professional";
            // Start is called last so every property assigned above already holds its value when
            // it runs.
            Start();
        }

        public void LoadPlugins()
        {
            // The path is relative, so it resolves against the process's current directory, and
            // File.ReadAllLines throws if the file is missing.
            var lines = File.ReadAllLines("plugins/plugins.txt");

            foreach (var line in lines)
            {
                if (line.Length > 0)
                {
                    // The created type's name comes from the file name: a line "plugins/Foo.dll"
                    // loads that assembly and creates "Bmark.Plugins.Foo.Main".
                    BmarkPlugins.Plugins.Add((IBmarkPlugin)Assembly.LoadFrom(line).CreateInstance(Namespace + ".Plugins." + Path.GetFileNameWithoutExtension(line) + ".Main"));
                }
            }
        }

        /// <summary>
        /// The baseline is passed as the event's sender, with empty event arguments; with no
        /// subscribers nothing happens.
        /// </summary>
        public void RequestDefaultResults(Baseline baseline)
        {
            if (defaultResultsRequested != null)
            {
                defaultResultsRequested(baseline, EventArgs.Empty);
            }
        }

        public event EventHandler DefaultResultsRequested
        {
            // Synchronized accessors lock on this instance, so concurrent subscribe and
            // unsubscribe calls are serialized.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                defaultResultsRequested += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                defaultResultsRequested -= value;
            }
        }

        public IBmarkWindow Window
        {
            get
            {
                return window;
            }
        }

        public IPublicData Data
        {
            get
            {
                return data;
            }
            set
            {
                data = value;
            }
        }

        public bool TrialExpired
        {
            get
            {
                // A beta build never reports an expired trial, whatever the activation or run
                // count.
                if (Beta)
                {
                    return false;
                }

                // For example, an unactivated trial with zero or fewer runs remaining is expired,
                // while an activated copy never is.
                if (!IsActivated && IsTrial && TrialRunsRemaining <= 0)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Returns true when the caller must stop, after telling the user to activate; false lets
        /// the caller proceed.
        /// </summary>
        public bool TrialLock()
        {
            if (TrialExpired)
            {
                Notify("Activate to continue.");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Raises BatchCall with the given call, and does nothing when no handler is subscribed.
        /// </summary>
        public void InvokeBatchCall(Call call)
        {
            if (batchCall != null)
            {
                batchCall(call);
            }
        }

        public event Action<Call> BatchCall
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                batchCall += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                batchCall -= value;
            }
        }

        /// <summary>
        /// These explicit interface members expose the inherited members to code holding only an
        /// IBmarkApplication reference, each forwarding unchanged.
        /// </summary>
        void IBmarkApplication.Invoke(ThreadStart threadStart)
        {
            Invoke(threadStart);
        }

        void IBmarkApplication.Notify(string message)
        {
            Notify(message);
        }

        bool IBmarkApplication.NotifyAsk(string message)
        {
            return NotifyAsk(message);
        }

        void IBmarkApplication.Unload()
        {
            Unload();
        }

        object IBmarkApplication.GetState(string key, object defaultValue)
        {
            return GetState(key, defaultValue);
        }

        void IBmarkApplication.SetState(string key, object value)
        {
            SetState(key, value);
        }

        void IBmarkApplication.WriteLog(string message)
        {
            WriteLog(message);
        }

        void IBmarkApplication.Deactivate()
        {
            Deactivate();
        }

        void IBmarkApplication.CheckActivation()
        {
            CheckActivation();
        }

        string IBmarkApplication.Activate(string code)
        {
            return Activate(code);
        }

        Version IBmarkApplication.CurrentVersion
        {
            get
            {
                return CurrentVersion;
            }
        }

        bool IBmarkApplication.IsActivated
        {
            get
            {
                return IsActivated;
            }
        }

        bool IBmarkApplication.Beta
        {
            get
            {
                return Beta;
            }
        }

        StreamWriter IBmarkApplication.Log
        {
            get
            {
                return Log;
            }
        }

        string IBmarkApplication.LocalPath
        {
            get
            {
                return LocalPath;
            }
        }
    }
}
