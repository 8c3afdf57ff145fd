// Stand-in for Entitas: runs each phase over the added systems in order; a Systems may itself be added.
using System.Collections.Generic;

namespace Entitas
{
    /// <summary>
    /// Unlike Entitas's Systems, this stub has no methods to activate, deactivate or clear reactive
    /// systems.
    /// </summary>
    public class Systems : IInitializeSystem, IExecuteSystem, ICleanupSystem, ITearDownSystem
    {
        readonly List<IInitializeSystem> _initializeSystems = new List<IInitializeSystem>();
        readonly List<IExecuteSystem> _executeSystems = new List<IExecuteSystem>();
        readonly List<ICleanupSystem> _cleanupSystems = new List<ICleanupSystem>();
        readonly List<ITearDownSystem> _tearDownSystems = new List<ITearDownSystem>();

        public virtual Systems Add(ISystem system)
        {
            if (system is IInitializeSystem initializeSystem) _initializeSystems.Add(initializeSystem);
            if (system is IExecuteSystem executeSystem) _executeSystems.Add(executeSystem);
            if (system is ICleanupSystem cleanupSystem) _cleanupSystems.Add(cleanupSystem);
            if (system is ITearDownSystem tearDownSystem) _tearDownSystems.Add(tearDownSystem);
            return this;
        }

        public virtual void Initialize()
        {
            foreach (var system in _initializeSystems) system.Initialize();
        }

        public virtual void Execute()
        {
            foreach (var system in _executeSystems) system.Execute();
        }

        public virtual void Cleanup()
        {
            foreach (var system in _cleanupSystems) system.Cleanup();
        }

        public virtual void TearDown()
        {
            foreach (var system in _tearDownSystems) system.TearDown();
        }
    }
}
