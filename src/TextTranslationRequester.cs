/*
 * Sends language-detection and translation requests as JSON-RPC 2.0 POSTs to one endpoint. Each
 * public method passes anonymous-object parameters to Call, which posts them and returns the
 * response's result member. The method then maps that JSON into a result object, turning language
 * codes into cultures.
 */
using System;
using System.Globalization;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace DeepL.Models.TextTranslation
{
    /// <summary>
    /// Calls the DeepL JSON-RPC API at the given endpoint.
    /// </summary>
    public sealed class TextTranslationRequester(Uri endpoint) : ITextTranslationRequester
    {
        /// <summary>
        /// Shared by all instances, so every request reuses one client.
        /// </summary>
        private static readonly HttpClient Client = new();

        public async Task<DetectLanguageResult> DetectLanguage(string text)
        {
            JsonNode result = await Call("LMT_split_into_sentences", new { texts = new[] { text } });
            return new DetectLanguageResult((bool)result["lang_is_confident"], ToCulture(result["lang"]));
        }

        public async Task<TextTranslationResult> Translate(string sourceTex, CultureInfo targetLanguage)
        {
            JsonNode result = await Call("LMT_handle_jobs", new
            {
                jobs = new[] { new { kind = "default", raw_en_sentence = sourceTex } },
                lang = new { target_lang = targetLanguage.TwoLetterISOLanguageName.ToUpperInvariant() }
            });
            return new TextTranslationResult(ToCulture(result["source_lang"]), targetLanguage, sourceTex,
                                             (string)result["translations"][0]["beams"][0]["postprocessed_sentence"]);
        }

        private async Task<JsonNode> Call(string method, object parameters)
        {
            // The @ lets the keyword params be a member name, and it serializes as params; every
            // request carries id 1.
            string body = JsonSerializer.Serialize(new { jsonrpc = "2.0", method, @params = parameters, id = 1 });
            using var content = new StringContent(body, Encoding.UTF8, "application/json");
            using HttpResponseMessage response = await Client.PostAsync(endpoint, content);
            // Throws HttpRequestException on any non-success status, before the body is read.
            response.EnsureSuccessStatusCode();
            return JsonNode.Parse(await response.Content.ReadAsStringAsync())["result"];
        }

        private static CultureInfo ToCulture(JsonNode lang)
        {
            // A missing, null or empty language code gives a null culture instead of an exception.
            return string.IsNullOrEmpty((string)lang) ? null : new CultureInfo((string)lang);
        }
    }
}
