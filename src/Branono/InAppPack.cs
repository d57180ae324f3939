/*
 * Holds one in-app purchase pack read from a JSON object, either passed in directly or parsed from
 * a string. FromJson overwrites every property, converting numbers and flags that arrive as
 * strings.
 */
using Boomlagoon.JSON;
using System;
using System.Collections.Generic;

namespace Branono
{

    public class InAppPack
    {
        public int Index { get; protected set; }
        public string Name { get; protected set; }
        public string ProductId { get; protected set; }
        public Dictionary<string, int> Products { get; protected set; }
        public bool Consumable { get; protected set; }
        public bool Top { get; protected set; }
        public string Discount { get; protected set; }
        public string AbGroup { get; protected set; }
        public int InsightsId { get; protected set; }

        public InAppPack()
        {
        }

        public InAppPack(string jsonString)
        {
            FromJsonString(jsonString);
        }

        public InAppPack(JSONObject json)
        {
            FromJson(json);
        }

        public void FromJson(JSONObject json)
        {
            // Index and InsightsId arrive as strings; a non-numeric string makes Convert.ToInt32
            // throw a FormatException.
            Index = Convert.ToInt32(json["index"].Str);
            Name = json["name"].Str;
            ProductId = json["product_id"].Str;

            Products = new Dictionary<string, int>();
            foreach (KeyValuePair<string, JSONValue> pair in json["products"].Obj)
            {
                // Product quantities are JSON numbers that the cast truncates to int, e.g. 2.7
                // becomes 2.
                Products.Add(pair.Key, (Int32)pair.Value.Number);
            }

            // A flag is true only for the exact string "1"; any other string, such as "true" or
            // "0", reads as false.
            Consumable = json["consumable"].Str == "1";
            Top = json["top"].Str == "1";
            Discount = json["discount"].Str;
            AbGroup = json["ab"].Str;

            InsightsId = Convert.ToInt32(json["insights_id"].Str);
        }

        public void FromJsonString(string jsonString)
        {
            FromJson(JSONObject.Parse(jsonString));
        }
    }
}
