public enum MapDragMode {
    Scroll, Draw
}
