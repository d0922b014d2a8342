/*
 * Checks the game's tab-separated tables through TableManager: typed columns, null for unknown
 * IDs, TableException for bad rows, and files under TableData taking precedence over shipped ones.
 * TableManager caches each table in a private static field, so tests that write a file null that
 * field before and after through Forget to force a fresh read.
 */
using System.Collections;
using System.IO;
using System.Reflection;
using GCGame.Table;
using UnityEngine;
using Xunit;

namespace Game.Tests {
  public class TableTests {
    // Each table is read once per process: a test that writes one drops it before and after, so it is read again.
    static void Forget(string name) {
      // Nulls the private static field "g_" plus the table name by reflection; a name without such
      // a field makes GetField return null and SetValue throw.
      typeof(TableManager).GetField("g_" + name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
    }

    static string UpdateFile(string name) {
      // The TableData folder under the persistent data path is where files that override shipped
      // tables are read from.
      string dir = Path.Combine(Application.persistentDataPath, "TableData");
      Directory.CreateDirectory(dir);
      return Path.Combine(dir, name + ".txt");
    }

    [Fact]
    public void ARowReadFromItsFileHasTypedColumns() {
      Tab_Card card = TableManager.GetCardByID(1026);
      int appearance = card.Appearance;
      string note = card.Note;
      Assert.Equal(1026, appearance);
      Assert.Equal(2, card.Star);
      // -1 is kept as a value, not read as missing.
      Assert.Equal(-1, card.Fategroup);
      Assert.Equal("Archer", note);
      Tab_Popup popup = TableManager.GetPopupByID(72);
      Assert.Equal("1", popup.Type);
      Assert.Equal("Buy stamina for {0} diamonds?", popup.Content);
      Assert.Equal(1055, TableManager.GetDominationLocationByID(3).GetTeambyIndex(0));
      Assert.Equal(-1, TableManager.GetNormaldialogByID(1).GetDialogcontentbyIndex(3));
      // Every entry of the card table is keyed by an int ID and holds a Tab_Card.
      foreach (DictionaryEntry entry in TableManager.GetCard()) {
        Assert.IsType<int>(entry.Key);
        Assert.IsType<Tab_Card>(entry.Value);
      }
    }

    [Fact]
    public void AMissingIdGivesNull() {
      Assert.Null(TableManager.GetCardByID(999999));
      Assert.Null(TableManager.GetSkillByID(-1));
      Assert.Null(TableManager.GetPopupByID(0));
      // Unlike the other tables, the gamble-cost table has a row with ID 0.
      Assert.NotNull(TableManager.GetGambleCostByID(0));
    }

    [Fact]
    public void AMalformedRowThrowsTableException() {
      string file = UpdateFile("Yuan");
      Forget("Yuan");
      string header = "ID\tCardId0\tCardId1\tCardId2\tCardId3\tDisplayNameId\tDisplayDisId\tGongji\tFangyu\tXue\n";
      try {
        // "x" sits in an int column, so reading the row throws.
        File.WriteAllText(file, header + "1\t1026\tx\t-1\t-1\t1\t2\t10\t0\t0\n");
        Assert.Throws<TableException>(() => TableManager.GetYuanByID(1));
        // A row with 4 of the 10 header columns also throws.
        File.WriteAllText(file, header + "1\t1026\t1031\t-1\n");
        Assert.Throws<TableException>(() => TableManager.GetYuanByID(1));
      } finally {
        File.Delete(file);
        Forget("Yuan");
      }
    }

    [Fact]
    public void AFileUnderTableDataWinsOverTheShippedOne() {
      // The shipped Fategroup.txt has row 1 with fate 1 first.
      string file = UpdateFile("Fategroup");
      Forget("Fategroup");
      try {
        File.WriteAllText(file, "ID\tFateIndex0\tFateIndex1\tFateIndex2\tFateIndex3\tFateIndex4\n1\t3\t-1\t-1\t-1\t-1\n");
        Assert.Equal(3, TableManager.GetFategroupByID(1).GetFateIndexbyIndex(0));
      } finally {
        File.Delete(file);
        Forget("Fategroup");
      }
      // Once the file is deleted and the cache dropped, the shipped value 1 is read again.
      Assert.Equal(1, TableManager.GetFategroupByID(1).GetFateIndexbyIndex(0));
    }
  }
}
