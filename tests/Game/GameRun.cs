using System;
using UnityEngine;

namespace Tests.Game
{
    /// <summary>The game started through the host, with the internet it checks for answering locally.</summary>
    public sealed class GameRun : IDisposable
    {
        private readonly LocalWeb _web = new LocalWeb();

        public GameRun(string dataPath = null)
        {
            Run = new HostRun("game", dataPath);
            Run.Do("wait 1");
        }

        public HostRun Run { get; }

        public string Output => Run.Output;

        /// <summary>Plays from the startup screen until the map has loaded.</summary>
        public GameRun Play()
        {
            Run.Do("call StartupWindow.OnPlayClick", "wait 6");
            return this;
        }

        public Contexts Contexts => Contexts.sharedInstance;

        public void Dispose()
        {
            Run.Dispose();
            _web.Dispose();
        }
    }
}
