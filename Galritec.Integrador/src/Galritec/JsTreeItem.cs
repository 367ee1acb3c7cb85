/*
 * Serializes one tree node to JSON under fixed lowercase keys; parent holds another node's id and
 * state holds its display flags.
 */
using Newtonsoft.Json;

namespace Galritec
{
	public class JsTreeItem
	{
		[JsonProperty("id")]
		public string id { get; set; }

		[JsonProperty("parent")]
		public string parent { get; set; }

		[JsonProperty("text")]
		public string text { get; set; }

		[JsonProperty("icon")]
		public string icon { get; set; }

		[JsonProperty("state")]
		public JsTreeState state { get; set; }
	}
}
