/*
 * Source returning an enumerable sequence of T items.
 */
using System.Collections.Generic;

public interface IDataProvider<T>
{
    IEnumerable<T> GetList();
}
