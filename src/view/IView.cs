namespace NexusUeDesktop.view
{
    /// <summary>
    /// Marks a view; its implementers share no members.
    /// </summary>
    public interface IView
    {
    }
}
