/// <summary>One shared instance of T, made on first use.</summary>
public static class Singleton<T> where T : new()
{
    private static T _instance;

    public static T GetInstance()
    {
        if (_instance == null) _instance = new T();
        return _instance;
    }
}
