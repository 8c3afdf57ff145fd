using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

public class UnityMainThreadDispatcher : MonoBehaviour
{
    private static readonly Queue<Action> _executionQueue = new();
    private static UnityMainThreadDispatcher _instance;

    public void Update()
    {
        // The lock is held while actions run, so other threads calling Enqueue wait for the drain.
        // The lock is reentrant on the same thread, so an action that enqueues more work has it
        // run in this same loop.
        lock (_executionQueue)
        {
            while (_executionQueue.Count > 0)
            {
                // If an action throws, the rest stay queued until the next Update.
                _executionQueue.Dequeue().Invoke();
            }
        }
    }

    /// <summary>
    /// Постановка задачи на выполнение. 
    /// Задача выполняется в потоке Unity
    /// </summary>
    public void Enqueue(IEnumerator action)
    {
        lock (_executionQueue)
        {
            _executionQueue.Enqueue (() => {
                // StartCoroutine must be called on the main thread, so only the start of the
                // coroutine is deferred here.
                StartCoroutine (action);
            });
        }
    }

    /// <summary>
    /// Постановка задачи на выполнение. 
    /// Задача выполняется в потоке Unity
    /// </summary>
    public void Enqueue(Action action)
    {
        lock (_executionQueue) {
            _executionQueue.Enqueue (action);
        }
    }

    public Task EnqueueAsync(Action action)
    {
        var tcs = new TaskCompletionSource<bool>();

        lock (_executionQueue)
        {
            // The task completes after the action returns on the main thread, not when it is
            // queued.
            // An action that throws fails the task with its exception instead.
            _executionQueue.Enqueue(() => {
                try
                {
                    action();
                    tcs.TrySetResult(true);
                }
                catch (Exception e)
                {
                    tcs.TrySetException(e);
                }
            });
        }

        return tcs.Task;
    }

    private IEnumerator ActionWrapper(Action a)
    {
        a();
        yield return null;
    }

    public static bool Exists()
    {
        return _instance != null;
    }

    public static UnityMainThreadDispatcher Instance()
    {
        if (!Exists())
        {
            throw new Exception("UnityMainThreadDispatcher could not find the UnityMainThreadDispatcher object. Please ensure you have added the MainThreadExecutor Prefab to your scene.");
        }
        return _instance;
    }

    private void Awake()
    {
        // The last instance to wake becomes the one returned by Instance, and it survives scene
        // loads.
        _instance = this;

        DontDestroyOnLoad(this.gameObject);
    }

    void OnDestroy()
    {
        _instance = null;
    }
}
