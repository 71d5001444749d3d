namespace Dalmevel.DocumentConverter
{
    /// <summary>
    /// The kind of file that FileTypeValidator.GetDocType finds.
    /// </summary>
    public enum DocType { Zetafax, Image, Text, Email, Unidentified }
}
