using UnityEngine;

namespace I10NLibrary.Extensions
{
    public class ExtendedMonoBehaviour : MonoBehaviour
    {
        /// <summary>
        /// The text in the loaded language, or the text itself where the language file has none.
        /// </summary>
        public static string _(string text)
        {
            return ClientApplication.GetText(text);
        }
    }
}
