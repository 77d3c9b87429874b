/*
 * Maps field values to display prompts from the system data dictionary and groups a list into a
 * two-level OblelinTreeModel tree. Parent names use the dictionary entry the caller passes. Child
 * names go through GetDictPrompt, which first maps the field name to an entry via FieldDictEntry.
 * A value with no dictionary item keeps its raw text as its name.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using HSUF.Framework;
using OBLELIN.Domain.Models;

namespace OBLELIN.Domain.Common
{
    /// <summary>
    /// 数据字典工具
    /// </summary>
    public static class OblelinUtility
    {
        /// <summary>
        /// 字段名 → 数据字典条目
        /// </summary>
        private static readonly Dictionary<string, string> FieldDictEntry = new Dictionary<string, string>
        {
            { "FareSubType", "31200" },  // 1-融资 2-融券
        };

        /// <summary>
        /// 取字段值在其数据字典中的提示；字典中没有时返回值本身
        /// </summary>
        public static string GetDictPrompt(string field, string subEntry)
        {
            string dictEntry;
            // Only fields listed in FieldDictEntry get a lookup: ("FareSubType", "1") asks entry
            // "31200" for sub-entry "1", while any other field returns subEntry as it is.
            if (!FieldDictEntry.TryGetValue(field, out dictEntry))
                return subEntry;
            return GetPrompt(dictEntry, subEntry);
        }

        /// <summary>
        /// 按父字段、子字段分组为树：父节点按首次出现的顺序，每个父节点下为其不重复的子字段值
        /// </summary>
        public static ObservableCollection<OblelinTreeModel> ListGroupbyOblelinTree<T>(this IEnumerable<T> list, string parentField, string childField, string parentDictEntry, string childDictField)
        {
            var tree = new ObservableCollection<OblelinTreeModel>();
            // Both names must be public properties of T. An unknown name gives null here, and the
            // GetValue calls below then throw.
            var parentProperty = typeof(T).GetProperty(parentField);
            var childProperty = typeof(T).GetProperty(childField);
            foreach (var item in list)
            {
                var parentValue = System.Convert.ToString(parentProperty.GetValue(item));
                var childValue = System.Convert.ToString(childProperty.GetValue(item));
                // The linear search keeps first-seen order: items (SH,A), (SZ,B), (SH,C) give SH
                // with A and C, then SZ with B.
                var parent = tree.FirstOrDefault(x => x.Value == parentValue);
                if (parent == null)
                {
                    parent = new OblelinTreeModel
                    {
                        Field = parentField,
                        Value = parentValue,
                        Name = GetPrompt(parentDictEntry, parentValue),
                        Children = new ObservableCollection<OblelinTreeModel>()
                    };
                    tree.Add(parent);
                }
                // A repeated child value under one parent is added once; the same value under two
                // parents appears under each.
                if (parent.Children.All(x => x.Value != childValue))
                {
                    parent.Children.Add(new OblelinTreeModel
                    {
                        Field = childField,
                        Value = childValue,
                        Name = GetDictPrompt(childDictField, childValue),
                        Parent = parent,
                        Children = new ObservableCollection<OblelinTreeModel>()
                    });
                }
            }
            return tree;
        }

        private static string GetPrompt(string dictEntry, string subEntry)
        {
            var item = HsufContext.UfcDic.GetSysDictionaryByDictEntry(dictEntry, subEntry);
            return item == null ? subEntry : item.DictPrompt;
        }
    }
}
