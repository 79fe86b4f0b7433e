using System;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;

namespace DeepL.Models.TextTranslation
{
    /// <summary>
    /// Provides the core logic for making a request the the DeepL API (for translating text)
    /// </summary>
    /// <remarks>
    /// - This API interface should remain generic and not depend on any specific implementations. This means we do not want to include any encryption or API-versioning within the
    /// interface. Ideally, we would be able to change where we make calls to (or how we handle dependeices) without changing dependent code (such as where the <see cref="ITextTranslationRequester"/>
    /// is used).
    /// </remarks>
    public interface ITextTranslationRequester
    {
        /// <summary>
        /// Makes a quick and lightweight request to detected the language of the given <paramref name="text"/>.
        /// </summary>
        /// <param name="text">Text to determine the language of.</param>
        /// <returns>Object containing results of the language detection.</returns>
        Task<DetectLanguageResult> DetectLanguage(string text);

        /// <summary>
        /// Translates <paramref name="sourceTex"/> into the <paramref name="targetLanguage"/>. The source language is determined based on the content of <paramref name="sourceTex"/>.
        /// </summary>
        /// <param name="sourceTex">The text to be translated.</param>
        Task<TextTranslationResult> Translate(string sourceTex, CultureInfo targetLanguage);
    }
}
