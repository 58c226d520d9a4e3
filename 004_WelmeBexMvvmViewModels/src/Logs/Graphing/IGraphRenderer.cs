/*
 * A graph renderer's frame completion and zoom/pan toggling.
 */
namespace WelmeBex.Mvvm.ViewModels.Logs.Graphing;

public interface IGraphRenderer
{
    void NotifyFrameComplete();
    void EnableZoomingAndPanning();
    void DisableZoomingAndPanning();
}
