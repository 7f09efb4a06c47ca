namespace Engine.Framework
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Engine.FileSystem;
    using Engine.Generics;

    /// <summary>
    /// Represents a collection of strings keyed by a string ID.
    /// </summary>
    public class StringTable : ReadOnlyDictionary<string, string>
    {
        private static readonly string extension_ = ".csv";
        private static readonly string fileName_ = "strings.csv";

        /// <summary>
        /// Initializes a new, empty string table.
        /// </summary>
        public StringTable() : base (new Dictionary<string, string>()) { }

        /// <summary>
        /// Initializes a new string table using the contents of the specified
        /// <see cref="Dictionary{string, string}"/>.
        /// </summary>
        /// <param name="dictionary">The dictionary used to initialize the table.</param>
        public StringTable(Dictionary<string, string> dictionary) : base(dictionary) { }

        /// <summary>
        /// Gets the default extension for a string table (<c>.csv</c>).
        /// </summary>
        public static string DefaultExtension { get { return extension_; } }

        /// <summary>
        /// Gets the default file name of a string table (<c>strings.csv</c>).
        /// </summary>
        public static string DefaultFileName { get { return fileName_; } }

        /// <summary>
        /// Loads a string table from the specified path. The file is expected to
        /// be in a CSV format, with string IDs in the first column and translated
        /// strings in the second column. Headers are ignored.
        /// </summary>
        /// <param name="path">The path of the string table to load.</param>
        /// <returns>The newly constructed string table.</returns>
        public static StringTable Load(string path)
        {
            var dict = new Dictionary<string, string>();
            using (var fs = BufferedFileStream.OpenRead(path))
            using (var reader = new CsvReader(fs, Encoding.UTF8, true))
            {
                var row = reader.ReadRow();
                while (row != null)
                {
                    // Rows need an ID plus at least one more column; empty IDs and header rows
                    // whose first cell is ID, Id or id are skipped, and that header match is case
                    // sensitive only over those three spellings.
                    if (row.Length >= 2 &&
                        row[0] != null && row[0].Length > 0 &&
                        row[0] != "ID" && row[0] != "Id" && row[0] != "id")
                    {
                        var id = row[0];
                        // The last column wins; if it is empty and there are at least three
                        // columns, the one before it is used, so a row "A,Hello," yields "Hello",
                        // while "A," keeps the empty value.
                        var value = row[row.Length - 1];
                        if (value == null || value.Length == 0)
                        {
                            if (row.Length >= 3)
                            {
                                value = row[row.Length - 2];
                            }
                        }

                        // Add throws on a repeated ID, so a file with duplicate IDs fails to load
                        // as a whole.
                        dict.Add(id, value);
                    }

                    row = reader.ReadRow();
                }
            }

            return new StringTable(dict);
        }

        /// <summary>
        /// Loads a string table from the specified path or returns an empty string
        /// table.
        /// </summary>
        /// <param name="path">The path of the string table to load.</param>
        /// <returns>The newly constructed string table.</returns>
        public static StringTable LoadOrDefault(string path)
        {
            try
            {
                return Load(path);
            }
            catch (SystemException)
            {
                return new StringTable();
            }
        }

        /// <summary>
        /// Gets the specified string requested by its ID.
        /// </summary>
        /// <param name="key">The string ID.</param>
        /// <returns>The matching string on success, or the string <c>(id=%ID%)</c>
        /// on failure.</returns>
        public string GetValue(string key)
        {
            string value;
            if (!this.TryGetValue(key, out value))
            {
                // Missing IDs return a visible marker rather than throwing, so a key "Title" shows
                // as "(id=Title)" on screen.
                return "(id=" + key + ")";
            }

            return value;
        }

        /// <summary>
        /// Gets the specified string requested by its ID and formats it using the
        /// specified format arguments.
        /// </summary>
        /// <param name="key">The string ID.</param>
        /// <param name="arg0">The format argument.</param>
        /// <returns>The matching formatted string on success, or the string
        /// <c>(id=%ID%)</c> on failure.</returns>
        public string Format(string key, object arg0)
        {
            string value;
            if (!this.TryGetValue(key, out value))
            {
                return "(id=" + key + ")";
            }

            // A stored value with malformed braces makes string.Format throw; only missing keys
            // are handled softly.
            return string.Format(value, arg0);
        }

        /// <summary>
        /// Gets the specified string requested by its ID and formats it using the
        /// specified format arguments.
        /// </summary>
        /// <param name="key">The string ID.</param>
        /// <param name="arg0">The first format argument.</param>
        /// <param name="arg1">The second format argument.</param>
        /// <returns>The matching formatted string on success, or the string
        /// <c>(id=%ID%)</c> on failure.</returns>
        public string Format(string key, object arg0, object arg1)
        {
            string value;
            if (!this.TryGetValue(key, out value))
            {
                return "(id=" + key + ")";
            }

            return string.Format(value, arg0, arg1);
        }

        /// <summary>
        /// Gets the specified string requested by its ID and formats it using the
        /// specified format arguments.
        /// </summary>
        /// <param name="key">The string ID.</param>
        /// <param name="arg0">The first format argument.</param>
        /// <param name="arg1">The second format argument.</param>
        /// <param name="arg2">The third format argument.</param>
        /// <returns>The matching formatted string on success, or the string
        /// <c>(id=%ID%)</c> on failure.</returns>
        public string Format(string key, object arg0, object arg1, object arg2)
        {
            string value;
            if (!this.TryGetValue(key, out value))
            {
                return "(id=" + key + ")";
            }

            return string.Format(value, arg0, arg1, arg2);
        }

        /// <summary>
        /// Gets the specified string requested by its ID and formats it using the
        /// specified format arguments.
        /// </summary>
        /// <param name="key">The string ID.</param>
        /// <param name="args">The format arguments.</param>
        /// <returns>The matching formatted string on success, or the string
        /// <c>(id=%ID%)</c> on failure.</returns>
        public string Format(string key, params object[] args)
        {
            string value;
            if (!this.TryGetValue(key, out value))
            {
                return "(id=" + key + ")";
            }

            return string.Format(value, args);
        }

        /// <summary>
        /// Gets the specified string requested by its ID and formats it using the
        /// specified format provider and format arguments.
        /// </summary>
        /// <param name="key">The string ID.</param>
        /// <param name="args">The format arguments.</param>
        /// <returns>The matching formatted string on success, or the string
        /// <c>(id=%ID%)</c> on failure.</returns>
        public string Format(IFormatProvider provider, string key, params object[] args)
        {
            string value;
            if (!this.TryGetValue(key, out value))
            {
                return "(id=" + key + ")";
            }

            return string.Format(provider, value, args);
        }

        /// <summary>
        /// Returns all characters stored in the dictionary.
        /// </summary>
        /// <returns></returns>
        public char[] GetAllCharacters()
        {
            var characters = new List<char>();
            char c;
            int i;
            foreach (var text in this.Values)
            {
                for (int j = 0; j < text.Length; j++)
                {
                    c = text[j];
                    // The list is kept sorted so BinarySearch finds duplicates, and ~i gives the
                    // insertion point that keeps the order.
                    i = characters.BinarySearch(c);
                    if (i < 0)
                    {
                        characters.Insert(~i, c);
                    }
                }
            }

            // The result is sorted by char code with no duplicates; for values "ba" and "ab" it is
            // { 'a', 'b' }.
            return characters.ToArray();
        }

        /// <summary>
        /// Returns all characters stored in the dictionary.
        /// </summary>
        /// <param name="specialCharacters">An array of special characters to return
        /// regardless of whether they were defined in their string values.</param>
        /// <returns></returns>
        public char[] GetAllCharacters(char[] specialCharacters)
        {
            var characters = new List<char>();
            char c;
            int i, j;
            foreach (var text in this.Values)
            {
                for (i = 0; i < text.Length; i++)
                {
                    c = text[i];
                    j = characters.BinarySearch(c);
                    if (j < 0)
                    {
                        characters.Insert(~j, c);
                    }
                }
            }

            if (specialCharacters != null)
            {
                // Special characters are merged into the same sorted, duplicate-free list, so one
                // already present in the values adds nothing.
                foreach (char specialCharacter in specialCharacters)
                {
                    j = characters.BinarySearch(specialCharacter);
                    if (j < 0)
                    {
                        characters.Insert(~j, specialCharacter);
                    }
                }
            }

            return characters.ToArray();
        }

        /// <summary>
        /// Returns all characters stored in the dictionary.
        /// </summary>
        /// <param name="specialCharacters">A string of special characters to return
        /// regardless of whether they were defined in their string values.</param>
        /// <returns></returns>
        public char[] GetAllCharacters(string specialCharacters)
        {
            var characters = new List<char>();
            char c;
            int i, j;
            foreach (var text in this.Values)
            {
                for (i = 0; i < text.Length; i++)
                {
                    c = text[i];
                    j = characters.BinarySearch(c);
                    if (j < 0)
                    {
                        characters.Insert(~j, c);
                    }
                }
            }

            if (specialCharacters != null)
            {
                // Same merge as the array overload, with the string read character by character.
                foreach (char specialCharacter in specialCharacters)
                {
                    j = characters.BinarySearch(specialCharacter);
                    if (j < 0)
                    {
                        characters.Insert(~j, specialCharacter);
                    }
                }
            }

            return characters.ToArray();
        }

    }
}
