namespace lornerex.App
{
    /// <summary>
    /// Permission a licence server call grants; None until the server answers.
    /// </summary>
    public enum bbPermision
    {
        None
    }
}
