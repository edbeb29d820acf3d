// Stand-in for CylerioApplication from the maker's support library Cylerio.Support, which can't be had.
// It keeps the trial count, log and state for real; it has no licence server, so it always refuses activation.
namespace Cylerio.Support
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using System.Windows;

    public class CylerioApplication
    {
        private Dictionary<string, object> state = new Dictionary<string, object>();

        public int TrialTotalRuns { get; set; }

        public bool IsTrial { get; set; }

        public bool Beta { get; set; }

        public Version CurrentVersion { get; set; }

        public string AssemblyPath { get; set; }

        public string Namespace { get; set; }

        public string ProductNamespace { get; set; }

        public string Product { get; set; }

        public Window MainWindow { get; set; }

        public bool IsActivated { get; private set; }

        public int TrialRunsRemaining { get; private set; }

        public string LocalPath { get; private set; }

        public StreamWriter Log { get; private set; }

        protected void Start()
        {
            LocalPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Namespace);
            Directory.CreateDirectory(LocalPath);
            Log = new StreamWriter(Path.Combine(LocalPath, "log.txt"), true);
            var runsFile = Path.Combine(LocalPath, "runs.txt");
            var runs = File.Exists(runsFile) ? int.Parse(File.ReadAllText(runsFile)) : 0;
            TrialRunsRemaining = TrialTotalRuns - runs;
            File.WriteAllText(runsFile, (runs + 1).ToString());
            CheckActivation();
        }

        public void Notify(string message)
        {
            MessageBox.Show(message, Product);
        }

        public bool NotifyAsk(string message)
        {
            return MessageBox.Show(message, Product, MessageBoxButton.YesNo) == MessageBoxResult.Yes;
        }

        public void Invoke(ThreadStart threadStart)
        {
            MainWindow.Dispatcher.Invoke(threadStart);
        }

        public object GetState(string key, object defaultValue)
        {
            object value;
            return state.TryGetValue(key, out value) ? value : defaultValue;
        }

        public void SetState(string key, object value)
        {
            state[key] = value;
        }

        public void WriteLog(string message)
        {
            Log.WriteLine(DateTime.Now + " " + message);
            Log.Flush();
        }

        public void Unload()
        {
            Log.Close();
            Application.Current.Shutdown();
        }

        public void CheckActivation()
        {
            IsActivated = false;
        }

        public void Deactivate()
        {
            IsActivated = false;
        }

        public string Activate(string code)
        {
            return "Activation refused: this build has no licence server.";
        }
    }
}
