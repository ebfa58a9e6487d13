namespace Jaltevik.Views
{
    /// <summary>
    /// A view that a TabContainerView shows; it is told of new location data.
    /// </summary>
    public interface ViewPanel
    {
        void OnLocationDataReceived(Locator.Locator sender);
        void OnShow();
        void OnHide();
    }
}
