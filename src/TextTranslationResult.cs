using System.Globalization;

namespace DeepL.Models.TextTranslation
{
    /// <summary>
    /// Represents the results from calling one of the translation request overloads in <see cref="ITextTranslationRequester"/>.
    /// </summary>
    public sealed class TextTranslationResult
    {
        public CultureInfo SourceLanguage { get; }
        public CultureInfo TargetLanguage { get; }
        public string SourceText { get; }
        public string TargetText { get; }

        /// <summary>
        /// Set once here and read-only afterwards; SourceLanguage is the detected one, since
        /// Translate takes no source language.
        /// </summary>
        public TextTranslationResult(CultureInfo sourceLanguage, CultureInfo targetLanguage,
                                     string sourceText, string targetText)
        {
            SourceLanguage = sourceLanguage;
            TargetLanguage = targetLanguage;
            SourceText = sourceText;
            TargetText = targetText;
        }
    }
}
