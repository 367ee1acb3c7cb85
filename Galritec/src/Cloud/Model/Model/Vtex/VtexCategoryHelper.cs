/*
 * Walks a tree of VtexCategory objects through each node's Children, depth-first, visiting a node
 * before its descendants. VtexCategoryActionHierarchical passes each node to the callback together
 * with its parent. The three delegate fields test, collect or act on nodes without parent
 * information. A null Children collection ends that branch.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using Galritec.Framework.Model;
using System.Linq;

namespace Galritec.Cloud.Model.Model.Vtex
{
    #region Model
    public static class VtexCategoryHelper
    {
        public static void VtexCategoryActionHierarchical(IEnumerable<VtexCategory> categories, Action<VtexCategoryHierarchical> action)
        {
            foreach (var vtexCategory in categories)
            {
                // Top-level entries get a null Parent; the private overload then passes each node
                // as the parent of its children.
                action(new VtexCategoryHierarchical(null, vtexCategory));
                VtexCategoryActionHierarchical(vtexCategory, vtexCategory.Children, action);
            }
        }

        private static void VtexCategoryActionHierarchical(VtexCategory parent, IEnumerable<VtexCategory> children, Action<VtexCategoryHierarchical> action)
        {
            if (children == null) return;
            foreach (var vtexCategory in children)
            {
                action(new VtexCategoryHierarchical(parent, vtexCategory));
                VtexCategoryActionHierarchical(vtexCategory, vtexCategory.Children, action);
            }
        }

        public class VtexCategoryHierarchical
        {
            public VtexCategoryHierarchical(VtexCategory parent, VtexCategory item)
            {
                Parent = parent;
                Item = item;
            }
            public VtexCategory Parent { get; internal set; }
            public VtexCategory Item { get; internal set; }
        }
        

        /// <summary>
        /// Recursion goes through the static field, so it calls whatever delegate the field holds
        /// at call time. Any stops at the first match, so later siblings and subtrees are not
        /// visited.
        /// </summary>
        public static Func<IEnumerable<VtexCategory>, Func<VtexCategory, bool>, bool> VtexCategoryExists = (categories, predicate) =>
        {
            return categories == null ? false : categories.Any(c => predicate(c) || VtexCategoryExists(c.Children, predicate));
        };

        /// <summary>
        /// Returns a new list, empty on null input, in pre-order: for root A with children B then
        /// C, all matching, the result is A, B, B's descendants, then C.
        /// </summary>
        public static Func<IEnumerable<VtexCategory>, Func<VtexCategory, bool>, IEnumerable<VtexCategory>> VtexCategoryFinder = (categories, predicate) =>
        {
            var result = new List<VtexCategory>();
            if (categories == null) return result;
            foreach (var vtexCategory in categories)
            {
                if (predicate(vtexCategory)) result.Add(vtexCategory);
                result.AddRange(VtexCategoryFinder(vtexCategory.Children, predicate));
            }
            return result;
        };

        /// <summary>
        /// The callback runs on a node before its children.
        /// </summary>
        public static Action<IEnumerable<VtexCategory>, Action<VtexCategory>> VtexCategoryAction = (categories, action) =>
        {
            if (categories == null) return;
            foreach (var vtexCategory in categories)
            {
                action(vtexCategory);
                VtexCategoryAction(vtexCategory.Children, action);
            }
        };
    }

    #endregion
}
