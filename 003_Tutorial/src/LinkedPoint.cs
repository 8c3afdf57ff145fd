public class LinkedPoint {
    public Point value;
    public Point pivot;
}
