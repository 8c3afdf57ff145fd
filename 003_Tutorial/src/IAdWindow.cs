public interface IAdWindow
{
    void UpdateAdButton(bool isReady);
}
