namespace IxroRix.Credentials.gControls
{
    /// <summary>
    /// One item of a RichTextInformationCollection.
    /// </summary>
    public class RichTextInformation
    {
    }
}
