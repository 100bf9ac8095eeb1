// Stand-in for an outside Persian text shaper, which can't be had here: it only reverses the
// text, for a left-to-right display.
public static class Fa
{
    public static string faConvert(string text)
    {
        char[] letters = text.ToCharArray();
        System.Array.Reverse(letters);
        return new string(letters);
    }
}
