/*
 * Builds a JSON payload whose first entry is a "ts" timestamp and flattens it into a string
 * dictionary for use as request variables.
 */
using System.Collections.Generic;
using Boomlagoon.JSON;

namespace Branono
{
    public class AppCenterVariables : JSONObject
    {
        public AppCenterVariables(string resourceId = "")
        {
            ResourceId = resourceId;

            // The stamp is taken at construction, so "ts" records when the object was created, not
            // when it was sent.
            Add("ts", DateUtils.TimeStamp().ToString());
        }

        public string ResourceId { get; set; }

        public Dictionary<string, string> ToDictionary()
        {
            var dictionary = new Dictionary<string, string>();

            foreach (KeyValuePair<string, JSONValue> pair in this)
            {
                dictionary.Add(pair.Key, pair.Value.Str);
            }

            return dictionary;
        }
    }
}
