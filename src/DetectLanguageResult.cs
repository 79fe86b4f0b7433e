/*
 * Holds a language-detection result as a confidence flag and the detected culture, both set once
 * in the constructor and read-only afterwards.
 */
using System.Globalization;

namespace DeepL.Models.TextTranslation
{
    /// <summary>
    /// Represents the results from calling <see cref="ITextTranslationRequester.DetectLanguage(string)"/>.
    /// </summary>
    public sealed class DetectLanguageResult
    {
        public bool IsLanguageConfident { get; }
        public CultureInfo DetectedLanguage { get; }

        /// <summary>
        /// Arguments are stored as given without checks, so a null culture stays null.
        /// </summary>
        public DetectLanguageResult(bool isLanguageConfident, CultureInfo detectedLanguage)
        {
            IsLanguageConfident = isLanguageConfident;
            DetectedLanguage = detectedLanguage;
        }
    }
}
