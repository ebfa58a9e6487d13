namespace Jaltevik.Components
{
    /// <summary>
    /// Set while a context action runs; the web browser then lets its messages through.
    /// </summary>
    public static class ClickContext
    {
        public static bool ContextExecuting;
    }
}
