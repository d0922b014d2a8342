/*
 * Loads tab-separated table files on demand into Hashtables keyed by the int in each line's first
 * cell, and caches each table in its own static field. Every accessor hands Get its field by ref,
 * the file name, the exact column count the file must have (key column included) and a lambda that
 * builds the row object from the split cells. Get parses only while the field is null, so the
 * first call pays for reading the file and later calls return the same Hashtable. Read prefers an
 * updated copy under persistentDataPath over the shipped resource, checks column counts and keys,
 * and lets each row constructor parse its cells back through Int and Ints.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using UnityEngine;

namespace GCGame.Table
{
    /// <summary>
    /// Each table is read on first use from a tab-separated text file whose first line is the header
    /// and whose first column is the int key: persistentDataPath/TableData/Name.txt when a resource
    /// update has put it there, else the shipped Resources/Tables/Name.txt.
    /// </summary>
    public static class TableManager
    {
        public static bool IsLoadFromLocal;

        /// <summary>
        /// There is one cache per table, and null means not loaded yet. Nothing in this class sets
        /// a cache back to null, so a file that lands in TableData after its table's first use is
        /// not picked up until the process restarts.
        /// </summary>
        private static Hashtable g_Activity, g_Appearance, g_Buff, g_BuffEffect, g_Card, g_DominationLocation,
            g_Dungeon, g_Dungeoncollection, g_Evolve, g_Fategroup, g_GambleCost, g_Giftresult, g_Idexperience,
            g_Item, g_Language, g_Leaderskill, g_Normaldialog, g_Notice, g_Popup, g_Quest, g_Randomname,
            g_Skill, g_SkillDisplay, g_Yuan;

        /// <summary>
        /// Each count includes the key column. For example, Activity needs 6: the key plus the five
        /// cells c[1]..c[5] that Tab_Activity reads.
        /// </summary>
        public static Hashtable GetActivity() { return Get(ref g_Activity, "Activity", 6, c => new Tab_Activity(c)); }
        public static Hashtable GetCard() { return Get(ref g_Card, "Card", 20, c => new Tab_Card(c)); }
        public static Hashtable GetDominationLocation() { return Get(ref g_DominationLocation, "DominationLocation", 8, c => new Tab_DominationLocation(c)); }
        public static Hashtable GetDungeon() { return Get(ref g_Dungeon, "Dungeon", 14, c => new Tab_Dungeon(c)); }
        public static Hashtable GetDungeoncollection() { return Get(ref g_Dungeoncollection, "Dungeoncollection", 5, c => new Tab_Dungeoncollection(c)); }
        public static Hashtable GetGiftresult() { return Get(ref g_Giftresult, "Giftresult", 10, c => new Tab_Giftresult(c)); }
        public static Hashtable GetNotice() { return Get(ref g_Notice, "Notice", 8, c => new Tab_Notice(c)); }
        public static Hashtable GetRandomname() { return Get(ref g_Randomname, "Randomname", 3, c => new Tab_Randomname(c)); }

        /// <summary>
        /// A missing id gives null, because the Hashtable indexer returns null for an absent key
        /// and the 'as' cast passes it through, so callers must check the result. Keys are stored
        /// as boxed ints by Read, so boxing id here matches them.
        /// </summary>
        public static Tab_Activity GetActivityByID(int id) { return GetActivity()[id] as Tab_Activity; }
        public static Tab_Card GetCardByID(int id) { return GetCard()[id] as Tab_Card; }
        public static Tab_DominationLocation GetDominationLocationByID(int id) { return GetDominationLocation()[id] as Tab_DominationLocation; }
        public static Tab_Dungeon GetDungeonByID(int id) { return GetDungeon()[id] as Tab_Dungeon; }
        public static Tab_Dungeoncollection GetDungeoncollectionByID(int id) { return GetDungeoncollection()[id] as Tab_Dungeoncollection; }
        public static Tab_Giftresult GetGiftresultByID(int id) { return GetGiftresult()[id] as Tab_Giftresult; }
        public static Tab_Randomname GetRandomnameByID(int id) { return GetRandomname()[id] as Tab_Randomname; }
        /// <summary>
        /// These tables have no whole-table getter; the single-row lookup itself loads the table on
        /// first use.
        /// </summary>
        public static Tab_Appearance GetAppearanceByID(int id) { return Get(ref g_Appearance, "Appearance", 7, c => new Tab_Appearance(c))[id] as Tab_Appearance; }
        public static Tab_Buff GetBuffByID(int id) { return Get(ref g_Buff, "Buff", 3, c => new Tab_Buff(c))[id] as Tab_Buff; }
        public static Tab_BuffEffect GetBuffEffectByID(int id) { return Get(ref g_BuffEffect, "BuffEffect", 3, c => new Tab_BuffEffect(c))[id] as Tab_BuffEffect; }
        public static Tab_Evolve GetEvolveByID(int id) { return Get(ref g_Evolve, "Evolve", 6, c => new Tab_Evolve(c))[id] as Tab_Evolve; }
        public static Tab_Fategroup GetFategroupByID(int id) { return Get(ref g_Fategroup, "Fategroup", 6, c => new Tab_Fategroup(c))[id] as Tab_Fategroup; }
        public static Tab_GambleCost GetGambleCostByID(int id) { return Get(ref g_GambleCost, "GambleCost", 3, c => new Tab_GambleCost(c))[id] as Tab_GambleCost; }
        public static Tab_Idexperience GetIdexperienceByID(int id) { return Get(ref g_Idexperience, "Idexperience", 3, c => new Tab_Idexperience(c))[id] as Tab_Idexperience; }
        public static Tab_Item GetItemByID(int id) { return Get(ref g_Item, "Item", 2, c => new Tab_Item(c))[id] as Tab_Item; }
        public static Tab_Language GetLanguageByID(int id) { return Get(ref g_Language, "Language", 3, c => new Tab_Language(c))[id] as Tab_Language; }
        public static Tab_Leaderskill GetLeaderskillByID(int id) { return Get(ref g_Leaderskill, "Leaderskill", 3, c => new Tab_Leaderskill(c))[id] as Tab_Leaderskill; }
        public static Tab_Normaldialog GetNormaldialogByID(int id) { return Get(ref g_Normaldialog, "Normaldialog", 13, c => new Tab_Normaldialog(c))[id] as Tab_Normaldialog; }
        public static Tab_Popup GetPopupByID(int id) { return Get(ref g_Popup, "Popup", 4, c => new Tab_Popup(c))[id] as Tab_Popup; }
        public static Tab_Quest GetQuestByID(int id) { return Get(ref g_Quest, "Quest", 10, c => new Tab_Quest(c))[id] as Tab_Quest; }
        public static Tab_Skill GetSkillByID(int id) { return Get(ref g_Skill, "Skill", 4, c => new Tab_Skill(c))[id] as Tab_Skill; }
        public static Tab_SkillDisplay GetSkillDisplayByID(int id) { return Get(ref g_SkillDisplay, "SkillDisplay", 8, c => new Tab_SkillDisplay(c))[id] as Tab_SkillDisplay; }
        public static Tab_Yuan GetYuanByID(int id) { return Get(ref g_Yuan, "Yuan", 10, c => new Tab_Yuan(c))[id] as Tab_Yuan; }

        /// <summary>
        /// If Read throws, the assignment never happens and the field stays null, so the next call
        /// tries to read the file again instead of caching a failure.
        /// </summary>
        private static Hashtable Get(ref Hashtable table, string name, int columns, Func<string[], object> row)
        {
            if (table == null)
            {
                table = Read(name, columns, row);
            }
            return table;
        }

        /// <summary>
        /// A header or row without the table's column count, a bad number or a repeated key throws
        /// TableException naming the file and line.
        /// </summary>
        private static Hashtable Read(string name, int columns, Func<string[], object> row)
        {
            string text;
            // The updated copy wins whenever it exists. Resources.Load takes its path without the
            // .txt extension, and a resource that is missing or is not a TextAsset comes back as
            // null.
            string update = Application.persistentDataPath + "/TableData/" + name + ".txt";
            if (File.Exists(update))
            {
                text = File.ReadAllText(update);
            }
            else
            {
                TextAsset asset = Resources.Load("Tables/" + name) as TextAsset;
                if (asset == null)
                {
                    throw TableException.ErrorReader("Table {0} not found", name);
                }
                text = asset.text;
            }
            Hashtable table = new Hashtable();
            // Splitting on '\n' and then trimming a trailing '\r' from each piece accepts both LF
            // and CRLF line endings.
            string[] lines = text.Split('\n');
            bool header = true;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].TrimEnd('\r');
                // Blank lines are skipped anywhere, even before the header, including the empty
                // piece left after a final newline.
                if (line.Length == 0)
                {
                    continue;
                }
                string[] c = line.Split('\t');
                // The column check runs before the header test, so the header line must also have
                // exactly the expected number of cells. A Popup line with a stray trailing tab,
                // for example, splits into 5 cells and fails against the 4 required.
                if (c.Length != columns)
                {
                    throw TableException.ErrorReader("{0}.txt line {1}: {2} columns, expected {3}", name, i + 1, c.Length, columns);
                }
                if (header)
                {
                    header = false;
                    continue;
                }
                try
                {
                    // The key and the row are both parsed inside the try, so a FormatException
                    // from Int, raised here or inside the row constructor, is rethrown with the
                    // file name. Because i + 1 also counts the skipped blank lines, it matches the
                    // line number in the file.
                    int id = Int(c[0]);
                    // The explicit check reports a repeated key as a TableException with its line,
                    // rather than letting Hashtable.Add throw an ArgumentException that the catch
                    // below would not translate.
                    if (table.ContainsKey(id))
                    {
                        throw TableException.ErrorReader("{0}.txt line {1}: id {2} repeated", name, i + 1, id);
                    }
                    table.Add(id, row(c));
                }
                catch (FormatException e)
                {
                    throw TableException.ErrorReader("{0}.txt line {1}: {2}", name, i + 1, e.Message);
                }
            }
            return table;
        }

        internal static int Int(string s)
        {
            int value;
            // NumberStyles.Integer with InvariantCulture allows surrounding whitespace and a
            // leading sign, so " -1 " gives -1, while "1.0", "1,000" or a value beyond
            // int.MaxValue fails.
            if (!int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                throw new FormatException("'" + s + "' is not an integer");
            }
            return value;
        }

        internal static int[] Ints(string[] c, int first, int count)
        {
            // Reads count adjacent cells starting at first, so Ints(c, 8, 3) yields c[8], c[9] and
            // c[10]. A bad cell throws from Int, and no partial array is returned.
            int[] values = new int[count];
            for (int i = 0; i < count; i++)
            {
                values[i] = Int(c[first + i]);
            }
            return values;
        }
    }
}
