namespace Microsoft.Windows.Controls
{
    /// <summary>
    /// Specifies the different image fill options
    /// </summary>
    public enum ImageFillOptions
    {
        /// <summary>
        /// First member is zero, so an unset value means MyImage.
        /// </summary>
        MyImage,
        ClipArt,
        Edit
    }
}
