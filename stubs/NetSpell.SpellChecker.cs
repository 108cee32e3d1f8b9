/*
 * Stand-in for NetSpell.SpellChecker, a spell checking library that no package registry serves.
 * WordDictionary reads a word list, one word a line, from DictionaryFolder\DictionaryFile;
 * Spelling checks the words of a text box against it and shows the user the words it lacks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace NetSpell.SpellChecker.Dictionary
{
    public class WordDictionary : Component
    {
        HashSet<string> words;

        public WordDictionary() { }
        public WordDictionary(IContainer container) { container.Add(this); }

        public string DictionaryFolder { get; set; }
        public string DictionaryFile { get; set; }

        /// <summary>A word is known as written or, capitalised at a sentence start, in lower case.</summary>
        public bool Contains(string word)
        {
            if (words == null)
            {
                string path = Path.Combine(DictionaryFolder ?? "", DictionaryFile);
                words = new HashSet<string>(File.ReadAllLines(path).Select(w => w.Trim()));
            }
            return words.Contains(word) || words.Contains(word.ToLowerInvariant());
        }
    }
}

namespace NetSpell.SpellChecker
{
    public class Spelling : Component
    {
        public Spelling() { }
        public Spelling(IContainer container) { container.Add(this); }

        public Dictionary.WordDictionary Dictionary { get; set; }

        /// <summary>
        /// Selects the first word the dictionary lacks and lists all such words to the user.
        /// </summary>
        public void SpellCheck(RichTextBox textBox)
        {
            List<Match> unknown = Regex.Matches(textBox.Text, @"[A-Za-z]+(?:'[A-Za-z]+)*").Cast<Match>()
                .Where(m => !Dictionary.Contains(m.Value)).ToList();
            if (unknown.Count == 0)
            {
                MessageBox.Show("No spelling errors found.", "Spell check");
                return;
            }
            textBox.Select(unknown[0].Index, unknown[0].Length);
            MessageBox.Show("Not in the dictionary:\n" + string.Join("\n", unknown.Select(m => m.Value).Distinct()), "Spell check");
        }
    }
}
