namespace NexusUeDesktop
{
    /// <summary>
    /// Marks a view model; its implementers share no members.
    /// </summary>
    public interface IViewModel
    {
    }
}
