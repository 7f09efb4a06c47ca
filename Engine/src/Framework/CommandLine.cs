/*
 * Parses the process command line once, on first use, into a list of positional arguments and a
 * case-insensitive map from keys to values. Every public member calls Build first, and Build
 * returns at once after the map exists. ConvertValue then turns the stored strings into the
 * requested type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Engine.Framework
{
    public static class CommandLine
    {
        private static List<string> freeArgs_;
        private static Dictionary<string, string> dictionary_;

        public static int Count
        {
            get
            {
                Build();
                return freeArgs_.Count;
            }
        }

        /// <summary>
        /// Indexes the positional arguments in order, excluding the program path; an out-of-range
        /// index throws.
        /// </summary>
        public static T GetValue<T>(int index)
        {
            Build();
            return ConvertValue<T>(freeArgs_[index]);
        }

        /// <summary>
        /// Throws KeyNotFoundException when the key is absent; a key given without a value holds
        /// null.
        /// </summary>
        public static T GetValue<T>(string item)
        {
            Build();
            return ConvertValue<T>(dictionary_[item]);
        }

        public static bool Contains(string item)
        {
            Build();
            return dictionary_.ContainsKey(item);
        }

        /// <summary>
        /// Tries StringParser with the invariant culture, then the type's TypeDescriptor converter
        /// if that yields null; for null text, as from a valueless key, the fallback is skipped.
        /// </summary>
        private static T ConvertValue<T>(string text)
        {
            object value = StringParser.Parse(text, typeof(T), CultureInfo.InvariantCulture);
            if (value == null && text != null)
            {
                value = TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(text);
            }
            return (T)value;
        }

        /// <summary>
        /// Stores a key that never received a value as null, unless the key is already present.
        /// </summary>
        private static void AddPendingKey(string pendingKey)
        {
            if (pendingKey != null && !dictionary_.ContainsKey(pendingKey))
            {
                dictionary_.Add(pendingKey, null);
            }
        }

        private static void Build()
        {
            if (dictionary_ != null)
            {
                return;
            }

            freeArgs_ = new List<string>();
            dictionary_ = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            var separator = new Regex("^-{1,2}|^/|=|:", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // Strips at most one leading and one trailing quote, so 'a b' becomes a b.
            var quotes = new Regex("^['\"]?(.*?)['\"]?$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

            string pendingKey = null;
            string[] args = Environment.GetCommandLineArgs();
            // Starts at 1 because element 0 is the program itself.
            for (int i = 1; i < args.Length; i++)
            {
                string[] parts = args[i].StartsWith("-", StringComparison.Ordinal) || args[i].StartsWith("/", StringComparison.Ordinal)
                    ? separator.Split(args[i], 3)
                    : new[] { args[i] };
                switch (parts.Length)
                {
                    case 1:
                        string unquoted = quotes.Replace(parts[0], "$1");
                        // A bare argument right after a valueless key becomes its value, so
                        // "-level 3" sets level to "3"; if the key already exists, the argument is
                        // dropped rather than kept as positional.
                        if (pendingKey != null)
                        {
                            if (!dictionary_.ContainsKey(pendingKey))
                            {
                                dictionary_.Add(pendingKey, unquoted);
                            }
                            pendingKey = null;
                        }
                        else
                        {
                            freeArgs_.Add(unquoted);
                        }
                        break;

                    case 2:
                        // A previous key still waiting for a value is stored with null before this
                        // key starts waiting.
                        AddPendingKey(pendingKey);
                        pendingKey = parts[1];
                        break;

                    case 3:
                        AddPendingKey(pendingKey);
                        string key = parts[1];
                        // Earlier occurrences win, and keys ignore case, so "-Size=1 -size=2"
                        // keeps "1".
                        if (!dictionary_.ContainsKey(key))
                        {
                            dictionary_.Add(key, quotes.Replace(parts[2], "$1"));
                        }
                        pendingKey = null;
                        break;
                }
            }

            // A valueless key at the very end is stored with null.
            AddPendingKey(pendingKey);
        }
    }
}
