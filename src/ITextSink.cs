/// <summary>
/// Accepts text, either appended as-is or as a whole line.
/// </summary>
public interface ITextSink
{
    void AppendText( string text );
    void AppendLine( string line );
}
