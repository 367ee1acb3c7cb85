/*
 * Three display flags of a tree node, serialized under the opened, disabled and selected JSON
 * keys.
 */
using Newtonsoft.Json;

namespace Galritec
{
    public class JsTreeState
    {
        [JsonProperty("opened")]
        public bool opened { get; set; }

        [JsonProperty("disabled")]
        public bool disabled { get; set; }

        [JsonProperty("selected")]
        public bool selected { get; set; }
    }
}
