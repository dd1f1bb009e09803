namespace I10NLibrary.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// "text".@_(): the text in the loaded language.
        /// </summary>
        public static string _(this string text)
        {
            return ClientApplication.GetText(text);
        }
    }
}
