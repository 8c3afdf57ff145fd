/// <summary>
/// Object pool: Get hands out an item, Put returns one.
/// </summary>
public interface IPool<T>
{
    T Get();
    void Put(T item);
}
