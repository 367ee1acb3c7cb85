/*
 * A category node read and written through Newtonsoft.Json, whose JsonProperty attributes fix each
 * JSON key, including the capitalized Title and MetaTagDescription. Children nests further nodes,
 * forming a tree.
 */
namespace Galritec.Cloud.Model.Model.Vtex
{
    using System;
    using Newtonsoft.Json;

    using Galritec.Model;

    public class VtexCategory : GalritecApiResult
    {

        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("hasChildren")]
        public bool HasChildren { get; set; }

        [JsonProperty("url")]
        public Uri Url { get; set; }

        [JsonProperty("children")]
        public VtexCategory[] Children { get; set; }

        [JsonProperty("Title")]
        public string Title { get; set; }

        [JsonProperty("MetaTagDescription")]
        public string MetaTagDescription { get; set; }

        public override string ToString()
        {
            return string.Format("Id: {0}, Name: {1}, Title: {2}", this.Id, this.Name, this.Title);
        }

        /// <summary>
        /// Starts at 17 and, for each step, multiplies by 23 and adds Id, Name, HasChildren, each
        /// child's hash in array order, then Title; Url and MetaTagDescription are left out. For Id
        /// 1, Name and Title null, HasChildren false and no Children, the steps give 392, 9016,
        /// 207368 and 4769464.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                var hash = 17;
                hash = hash * 23 + this.Id.GetHashCode();
                hash = hash * 23 + (this.Name != null ? this.Name.GetHashCode() : 0);
                hash = hash * 23 + this.HasChildren.GetHashCode();

                if (this.Children != null)
                {
                    foreach (var x in this.Children)
                    {
                        hash = hash * 23 + x.GetHashCode();
                    }
                }

                hash = hash * 23 + (this.Title != null ? this.Title.GetHashCode() : 0);
                return hash;
            }
        }
    }
}
