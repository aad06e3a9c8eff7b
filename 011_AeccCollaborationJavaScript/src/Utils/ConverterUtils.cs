using System;
using System.Text;
using AeccCollaborationUtils;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace AeccCollaborationJavaScript.Utils
{
    public static class ConverterUtils
    {
        /// <summary>An item's id for the page: its path relative to the drive (backslashes), base64 of UTF-8.</summary>
        public static string ConvertPathToId(string relativePath) => Convert.ToBase64String(Encoding.UTF8.GetBytes(relativePath));

        public static string ConvertIdToPath(string id) => Encoding.UTF8.GetString(Convert.FromBase64String(id));

        /// <summary>The answer to the page: the result code and the result (JSON or a message) as a string.</summary>
        public static string ToJSONResult(ReturnCode code, string result) => new { code = (int)code, result }.ToJSON();
    }

    public static class JsonExtensions
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new DefaultContractResolver { NamingStrategy = new CamelCaseNamingStrategy() },
        };

        public static string ToJSON(this object value) => JsonConvert.SerializeObject(value, settings);
    }
}
