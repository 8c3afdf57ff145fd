using System.Collections.Generic;
using UnityEngine;

public class CachedAggregatedList<T, U> : CachedList<T, U> {
    private ICachedList<T, U> _list;

    public List<T> Items {
        get { return this._list.Items; }
    }

    public CachedAggregatedList(ICachedList<T, U> list) {
        this._list = list;
    }

    public override void Deinit() {
        foreach (T item in this._list.Items) {
            base.DeleteItem(item);
        }
    }

    public override void UpdateData(List<U> data) {
        this._list.UpdateData(data);
    }

    protected override void DeleteItem(T item) {
        this._list.DeleteItem(item);
    }

    protected override void UpdateItem(T item, U info) {
        this._list.UpdateItem(item, info);
    }

    protected override T CreateItem(U info) {
        return default(T);
    }

    protected override bool IsCreatedFrom(T item, U info) {
        return false;
    }
}
