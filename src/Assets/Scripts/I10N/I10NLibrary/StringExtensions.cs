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

        /// <summary>
        /// "text {0}".i18n(args): the text in the loaded language, with the args put in.
        /// </summary>
        public static string i18n(this string text, params object[] args)
        {
            return string.Format(ClientApplication.GetText(text), args);
        }
    }
}
