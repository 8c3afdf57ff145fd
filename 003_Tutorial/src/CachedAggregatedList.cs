/*
 * Passes creation, updating, deletion and the created-from check for items through to the
 * ICachedList given to the constructor, and exposes the base class's items as Items. Deinit
 * deletes each current item through that list and then clears the collection, and UpdateData adds
 * nothing over the base.
 */
using System.Collections.Generic;
using UnityEngine;

public class CachedAggregatedList<T, U> : CachedList<T, U> {
    private ICachedList<T, U> _list;

    public List<T> Items {
        get { return this.items; }
    }

    public CachedAggregatedList(ICachedList<T, U> list) {
        this._list = list;
    }

    public override void Deinit() {
        foreach (T item in this.items) {
            DeleteItem(item);
        }
        this.items.Clear();
    }

    public override void UpdateData(List<U> data) {
        base.UpdateData(data);
    }

    protected override void DeleteItem(T item) {
        this._list.DeleteItem(item);
    }

    protected override void UpdateItem(T item, U info) {
        this._list.UpdateItem(item, info);
    }

    protected override T CreateItem(U info) {
        return this._list.CreateItem(info);
    }

    protected override bool IsCreatedFrom(T item, U info) {
        return this._list.IsCreatedFrom(item, info);
    }
}
