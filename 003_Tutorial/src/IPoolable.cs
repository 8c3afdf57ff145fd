/// <summary>
/// Pooled view shown with info T, hidden, deinitialized, and reporting its height.
/// </summary>
public interface IPoolable<T>
{
    void Show(T info);
    void Hide();
    void Deinit();
    float GetHeight();
}
