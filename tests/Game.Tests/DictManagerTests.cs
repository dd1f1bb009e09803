/*
 * Builds the config db once from the repo's dict.sql as a shared fixture. The tests then check
 * DictManager's lookups by id, by column values and by whole table, that each row class's
 * properties are columns of its table, and that ReadDb copies a db it cannot find from
 * Application.dataPath into Application.persistentDataPath.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using SQLite4Unity3d;
using UnityEngine;
using Xunit;

// The config tables as the program reads them: a db file made from data/config/dict.sql, opened by DictManager.ReadDb.
public class DictTables
{
    public static readonly string Sql = Path.Combine(RepoRoot(), "data", "config", "dict.sql");

    /// <summary>
    /// here is this source file's path, filled in at build time:
    /// tests/Game.Tests/DictManagerTests.cs gives tests/Game.Tests, and two levels up from there is
    /// the repo root.
    /// </summary>
    static string RepoRoot([CallerFilePath] string here = "")
    {
        return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(here), "..", ".."));
    }

    public DictTables()
    {
        // ReadDb is given only the file name; the copy test below shows it reading from
        // Application.persistentDataPath, where this db is built.
        Factory.BuildFromSql(Sql, Path.Combine(Application.persistentDataPath, "dictd.b"));
        DictManager.ReadDb("dictd.b");
    }
}

/// <summary>
/// xUnit makes one DictTables for every class marked [Collection("dict")] and runs their tests one
/// at a time, so the copy test's swap of the open db meets no other query.
/// </summary>
[CollectionDefinition("dict")]
public class DictCollection : ICollectionFixture<DictTables> { }

[Collection("dict")]
public class DictManagerTests
{
    [Fact]
    public void GetDataByIdReturnsTheRowOfThatId()
    {
        DictFunction f = DictManager.getDataById<DictFunction>("56");
        Assert.Equal("56", f.id);
        Assert.Equal("Function 56", f.name);
        Assert.Equal(1, f.openLevel);
    }

    [Fact]
    public void GetDataByIdOfAMissingIdIsNull()
    {
        Assert.Null(DictManager.getDataById<DictHero>("999"));
    }

    [Fact]
    public void FindDataMatchesEveryColumnGiven()
    {
        // columns and values pair by position, and a string and an int may be mixed: heroId "2"
        // with starId 3 leaves only the row of id 8.
        List<DictHeroStar> stars = DictManager.FindData<DictHeroStar>(new string[] { "heroId", "starId" }, new object[] { "2", 3 });
        DictHeroStar star = Assert.Single(stars);
        Assert.Equal("8", star.id);
        Assert.Equal(2.5f, star.powerGrowUp);
    }

    [Fact]
    public void FindDataTakesOneValueAsTheCallersPassIt()
    {
        // here the values are one string, not an object array.
        DictTeamLevelUp level = DictManager.FindData<DictTeamLevelUp>(new string[] { "teamLevel" }, "10")[0];
        Assert.Equal(10000f, level.exp);
        Assert.Equal(70, level.powerLimit);
    }

    [Fact]
    public void FindDataWithoutAMatchIsEmpty()
    {
        Assert.Empty(DictManager.FindData<DictHeroEquip>(new string[] { "heroId" }, new object[] { 999 }));
    }

    [Fact]
    public void FindDataListsAsAnArrayList()
    {
        // findData, in lower case, returns an ArrayList whose rows come in equipId order, 1 then
        // 2.
        ArrayList equips = DictManager.findData<DictHeroEquip>(new string[] { "heroId", "rpId" }, new object[] { 1, 1 });
        Assert.Equal(new[] { 1, 2 }, equips.Cast<DictHeroEquip>().Select(e => e.equipId));
    }

    [Fact]
    public void GetObjcetListByClassListsTheWholeTable()
    {
        List<DictThing> things = DictManager.GetObjcetListByClass<DictThing>();
        // the expected count is the number of INSERT lines for Dict_Thing, one row each, so a row
        // added to dict.sql needs no change here.
        Assert.Equal(File.ReadLines(DictTables.Sql).Count(l => l.StartsWith("INSERT INTO Dict_Thing VALUES")), things.Count);
        Assert.Equal(new[] { "1", "2", "3" }, things.Take(3).Select(t => t.id));
        Assert.Equal("Thing 3", things[2].name);
        Assert.Equal(2, things[2].thingTypeId);
    }

    [Fact]
    public void EveryRowClassPropertyIsAColumnOfItsTable()
    {
        // name_tableName is a private static Hashtable of row class names to table names.
        Hashtable tables = (Hashtable)typeof(DictManager).GetField("name_tableName", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        Assembly game = typeof(DictManager).Assembly;
        using (SQLite.SQLiteConnection db = new SQLite.SQLiteConnection(Path.Combine(Application.persistentDataPath, "dictd.b")))
            foreach (DictionaryEntry e in tables)
            {
                List<string> columns = db.GetTableInfo((string)e.Value).Select(c => c.Name).ToList();
                Assert.True(columns.Count > 0, e.Value + " is missing");
                Type row = game.GetType((string)e.Key);
                if (row == null) continue;
                foreach (PropertyInfo p in row.GetProperties().Where(p => p.Name != "className"))
                    Assert.True(columns.Contains(p.Name), e.Value + " has no column " + p.Name);
            }
    }

    [Fact]
    public void ReadDbCopiesAMissingFileFromTheAppsAssets()
    {
        // a fresh name keeps any earlier file out of persistentDataPath, so ReadDb has to copy it.
        string name = "dict-" + Guid.NewGuid().ToString("N") + ".db";
        string asset = Path.Combine(Application.dataPath, name);
        // made ends as the highest missing directory of dataPath, or null if dataPath exists: with
        // only /a on disk and dataPath /a/b/c, made is /a/b, which the finally removes.
        string made = Application.dataPath;
        while (!Directory.Exists(Path.GetDirectoryName(made))) made = Path.GetDirectoryName(made);
        if (Directory.Exists(made)) made = null;
        Directory.CreateDirectory(Application.dataPath);
        Factory.BuildFromSql(DictTables.Sql, asset);
        try
        {
            DictManager.ReadDb(name);
            Assert.Equal(File.ReadAllBytes(asset), File.ReadAllBytes(Path.Combine(Application.persistentDataPath, name)));
            Assert.Equal("Fight type 2", DictManager.getDataById<DictFightType>("2").name);
        }
        finally
        {
            // reopens the fixture's db so the tests after this one query dictd.b again.
            DictManager.ReadDb("dictd.b");
            File.Delete(asset);
            if (made != null) Directory.Delete(made, true);
        }
    }
}
