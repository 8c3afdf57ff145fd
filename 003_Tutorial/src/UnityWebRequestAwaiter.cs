using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using UnityEngine.Networking;

/// <summary>Lets async code await a web request (<c>await www.SendWebRequest()</c>): it resumes once the request is done.</summary>
public static class UnityWebRequestAwaiter
{
    public static TaskAwaiter<UnityWebRequest> GetAwaiter(this UnityWebRequestAsyncOperation operation)
    {
        var done = new TaskCompletionSource<UnityWebRequest>();
        operation.completed += _ => done.TrySetResult(operation.webRequest);
        return done.Task.GetAwaiter();
    }
}
