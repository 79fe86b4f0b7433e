/*
 * Runs the requester against a local server launched from a script, checking detection,
 * translation and that a rejected target language surfaces as an HTTP exception.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

namespace DeepL.Models.TextTranslation
{
    public sealed class TextTranslationRequesterTests
    {
        /// <summary>
        /// The first line the script prints is read as the port.
        /// </summary>
        private static readonly Process Server = Process.Start(new ProcessStartInfo("../../../../stubs/deepl.py", "0") { RedirectStandardOutput = true });
        /// <summary>
        /// Must follow Server, since static fields initialize in textual order and this reads its
        /// output.
        /// </summary>
        private static readonly TextTranslationRequester Requester = new(new Uri($"http://localhost:{Server.StandardOutput.ReadLine()}/"));

        static TextTranslationRequesterTests()
        {
            // Kills the server when the test process exits, so it does not outlive the run.
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Server.Kill();
        }

        [Fact]
        public async Task DetectLanguage()
        {
            DetectLanguageResult result = await Requester.DetectLanguage("Das Haus ist klein.");
            Assert.Equal("de", result.DetectedLanguage.Name);
            Assert.True(result.IsLanguageConfident);
            // Empty text must come back as not confident with no language, through the
            // null-culture path.
            result = await Requester.DetectLanguage("");
            Assert.False(result.IsLanguageConfident);
            Assert.Null(result.DetectedLanguage);
        }

        [Fact]
        public async Task Translate()
        {
            TextTranslationResult result = await Requester.Translate("The house is small.", new CultureInfo("es"));
            Assert.Equal("en", result.SourceLanguage.Name);
            Assert.Equal("La casa es pequeña.", result.TargetText);
            await Assert.ThrowsAsync<HttpRequestException>(() => Requester.Translate("The house is small.", new CultureInfo("ja")));
        }
    }
}
