// Stand-in for the outside host framework (HSUF.Framework): the objects the host hands to a plug-in.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using HSUF.Framework.Models.LocalStorage;
using HSUF.TCP.Core.Sdk;

namespace HSUF.Framework
{
    public static class HsufContext
    {
        public static HSUF.Wpf.Core.Sdk.ApiHandler ApiHandler { get; set; }

        public static TcpApiHandler TcpApiHandler { get; set; }

        public static UfcDictionary UfcDic { get; set; }
    }
}

namespace HSUF.Wpf.Core.Sdk
{
    /// <summary>
    /// The host's other API channel; the plug-in keeps it but uses no member of it.
    /// </summary>
    public class ApiHandler
    {
    }
}

namespace HSUF.Framework.Models.LocalStorage
{
    public class UfcDictionaryItem
    {
        public string DictEntry { get; set; }

        public string SubEntry { get; set; }

        public string DictPrompt { get; set; }
    }

    /// <summary>
    /// The host's data dictionary, read from a CSV file with the columns DictEntry,SubEntry,DictPrompt.
    /// </summary>
    public class UfcDictionary
    {
        private readonly List<UfcDictionaryItem> _items;

        public UfcDictionary(string path)
        {
            _items = File.ReadAllLines(path, Encoding.UTF8).Skip(1)
                .Where(line => line.Trim().Length > 0)
                .Select(line => line.Split(new[] { ',' }, 3))
                .Select(f => new UfcDictionaryItem { DictEntry = f[0].Trim(), SubEntry = f[1].Trim(), DictPrompt = f[2].Trim() })
                .ToList();
        }

        public IList<UfcDictionaryItem> GetSysDictionaryByDictEntry(string dictEntry)
        {
            return _items.Where(i => i.DictEntry == dictEntry).ToList();
        }

        /// <returns>the item, or null when the entry has no such sub-entry</returns>
        public UfcDictionaryItem GetSysDictionaryByDictEntry(string dictEntry, string subEntry)
        {
            return _items.FirstOrDefault(i => i.DictEntry == dictEntry && i.SubEntry == subEntry);
        }
    }
}

namespace HSUF.Framework.Models
{
    public class NameValue
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }

    public static class UcfContext
    {
        /// <summary>
        /// Writes the message to the trace log.
        /// </summary>
        public static void LogError(string message, object data = null)
        {
            Trace.TraceError(data == null ? message : message + " " + data);
        }
    }
}
