/*
 * Keeps a list of items in step with a list of source records. UpdateData updates each item that
 * matches a record, creates items for new records (skipping null results), and deletes items whose
 * record is gone. Subclasses supply the matching test and the three actions.
 */
using System.Collections.Generic;

public abstract class CachedList<T, U> {
  protected List<T> items = new List<T>();

  public virtual void UpdateData(List<U> data) {
    foreach (var info in data) {
      // Find returns the first match, so when several items match one record, only that first item
      // is updated.
      var item = items.Find(i => IsCreatedFrom(i, info));
      if (item != null) {
        UpdateItem(item, info);
      } else {
        var created = CreateItem(info);
        if (created != null) {
          items.Add(created);
        }
      }
    }

    foreach (var item in items.FindAll(i => !data.Exists(info => IsCreatedFrom(i, info))).ConvertAll(i => i)) {
      DeleteItem(item);
      items.Remove(item);
    }
  }

  public virtual void Deinit() {
  }

  protected abstract void DeleteItem(T item);
  protected abstract void UpdateItem(T item, U info);
  protected abstract T CreateItem(U info);
  protected abstract bool IsCreatedFrom(T item, U info);
}
