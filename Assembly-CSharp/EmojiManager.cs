using System.Text;

/// <summary>
/// Chat emoji. The emoji font knows each emoji by a 4-character symbol sequence; in chat text an
/// emoji is sent as 5 characters, the sequence behind a backslash, so that plain text never turns
/// into an emoji. processText4To5 makes the sent form, processText turns chat text back into what
/// the label shows.
/// </summary>
public static class EmojiManager
{
    private const char EMOJI_MARK = '\\';
    private const int SEQUENCE_LEN = 4;

    public static string processText4To5(string sequence)
    {
        if (string.IsNullOrEmpty(sequence))
        {
            return string.Empty;
        }
        return EMOJI_MARK + sequence;
    }

    public static string processText(string text)
    {
        if (string.IsNullOrEmpty(text) || text.IndexOf(EMOJI_MARK) < 0)
        {
            return text;
        }
        StringBuilder sb = new StringBuilder(text.Length);
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] == EMOJI_MARK && i + SEQUENCE_LEN < text.Length)
            {
                sb.Append(text, i + 1, SEQUENCE_LEN);
                i += SEQUENCE_LEN;
            }
            else
            {
                sb.Append(text[i]);
            }
        }
        return sb.ToString();
    }
}
