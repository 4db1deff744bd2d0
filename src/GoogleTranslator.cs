using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Configuration;
using System.Web.Script.Serialization;

/// <summary>
/// Translates text through Google's AJAX Language API, at the address of the googletranslateurl setting.
/// </summary>
public static class GoogleTranslator
{
    /// <summary>
    /// The responseData of an answer.
    /// </summary>
    public class TranslationData
    {
        public string TranslatedText { get; set; }
    }

    /// <summary>
    /// An answer of the service: its responseStatus, responseDetails and responseData.
    /// </summary>
    public class TranslationResponse
    {
        /// <summary>
        /// Callers treat 200 as success; any other value means Data may be null.
        /// </summary>
        public int Status { get; set; }
        public string Details { get; set; }
        public TranslationData Data { get; set; }
    }

    /// <summary>
    /// Google's language codes with their English names.
    /// </summary>
    public static readonly Hashtable GoogleSupportedLanguages = new Hashtable() {
        { "af", "Afrikaans" }, { "sq", "Albanian" }, { "ar", "Arabic" }, { "be", "Belarusian" }, { "bg", "Bulgarian" },
        { "ca", "Catalan" }, { "zh-CN", "Chinese (Simplified)" }, { "zh-TW", "Chinese (Traditional)" }, { "hr", "Croatian" },
        { "cs", "Czech" }, { "da", "Danish" }, { "nl", "Dutch" }, { "en", "English" }, { "et", "Estonian" }, { "tl", "Filipino" },
        { "fi", "Finnish" }, { "fr", "French" }, { "gl", "Galician" }, { "de", "German" }, { "el", "Greek" }, { "iw", "Hebrew" },
        { "hi", "Hindi" }, { "hu", "Hungarian" }, { "is", "Icelandic" }, { "id", "Indonesian" }, { "ga", "Irish" }, { "it", "Italian" },
        { "ja", "Japanese" }, { "ko", "Korean" }, { "lv", "Latvian" }, { "lt", "Lithuanian" }, { "mk", "Macedonian" }, { "ms", "Malay" },
        { "mt", "Maltese" }, { "no", "Norwegian" }, { "fa", "Persian" }, { "pl", "Polish" }, { "pt", "Portuguese" }, { "ro", "Romanian" },
        { "ru", "Russian" }, { "sr", "Serbian" }, { "sk", "Slovak" }, { "sl", "Slovenian" }, { "es", "Spanish" }, { "sw", "Swahili" },
        { "sv", "Swedish" }, { "th", "Thai" }, { "tr", "Turkish" }, { "uk", "Ukrainian" }, { "vi", "Vietnamese" }, { "cy", "Welsh" },
        { "yi", "Yiddish" } };

    /// <summary>
    /// Translates a text. A service that can't be reached or answers in another form gives status 503 with the reason as details.
    /// </summary>
    /// <param name="text">The text to translate</param>
    /// <param name="from">Google's code of the text's language</param>
    /// <param name="to">Google's code of the language to translate to</param>
    public static TranslationResponse Translate(string text, string from, string to)
    {
        // The text and the language pair are URL-encoded. For example, from "en" to "fr" is sent
        // as the encoded form of "en|fr".
        string url = WebConfigurationManager.AppSettings["googletranslateurl"] + "?v=1.0&q=" + HttpUtility.UrlEncode(text) + "&langpair=" + HttpUtility.UrlEncode(from + "|" + to);
        TranslationResponse response = new TranslationResponse();

        try
        {
            using (WebClient client = new WebClient())
            {
                // Response text is decoded as UTF-8 so that non-Latin translations arrive intact.
                client.Encoding = Encoding.UTF8;
                // DeserializeObject returns a Dictionary<string, object> for a JSON object. A
                // reply that lacks one of the expected keys throws here and ends in the catch.
                Dictionary<string, object> answer = (Dictionary<string, object>)new JavaScriptSerializer().DeserializeObject(client.DownloadString(url));
                Dictionary<string, object> data = answer["responseData"] as Dictionary<string, object>;

                response.Status = Convert.ToInt32(answer["responseStatus"]);
                response.Details = answer["responseDetails"] as string;
                // responseData can be null on failed requests; Data is then left null.
                if (data != null)
                {
                    response.Data = new TranslationData() { TranslatedText = data["translatedText"] as string };
                }
            }
        }
        catch (Exception ex)
        {
            // This 503 is set by this method, not by the service. Details carries the exception
            // message, and Data stays null.
            response.Status = 503;
            response.Details = ex.Message;
        }
        return response;
    }
}
