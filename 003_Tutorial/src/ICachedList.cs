/// <summary>
/// Creates, updates, deletes and origin-checks items of type T built from infos U.
/// </summary>
public interface ICachedList<T, U>
{
    void DeleteItem(T item);

    void UpdateItem(T item, U info);

    T CreateItem(U info);

    bool IsCreatedFrom(T item, U info);
}
