public enum MapDragMode {
    Scroll, Draw,
    Erase,
    // The same modes under the names the draw windows use.
    NONE = Scroll, DRAW = Draw, ERASE = Erase
}
