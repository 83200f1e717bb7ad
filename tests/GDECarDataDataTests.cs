/*
 * Each test loads a car record from game data written to a temporary file, changes or resets its
 * fields, then checks both the record in hand and a fresh load of the same key. xUnit builds a new
 * instance for each test, so the constructor runs Init again. Init replaces DataDictionary but
 * leaves saved progress in place. Because of that, each test works on its own car key so that its
 * saved changes cannot leak into another test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameDataEditor;
using Xunit;

// GDEDataManager is static and keeps saved progress for the life of the process.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

public class GDECarDataDataTests
{
    // Each test changes the saved progress of a car of its own, all with the same game data.
    static readonly string[] cars = { "load", "change", "other", "resetField", "resetAll", "saved" };
    /// <summary>
    /// JSON numbers are read as doubles by GDEDataManager.ToValue and converted on read, so 1200
    /// becomes the int 1200 and 1.5 the float 1.5f.
    /// </summary>
    const string car = "{ \"isunlock\": false, \"price\": 1200, \"speed\": 1.5, \"name\": \"Falcon\", \"nowEngine\": \"engine01\", "
        + "\"nowNosParts\": \"nos01\", \"nowTyre\": \"tyre01\", \"nowColor\": \"color01\", \"flyStunt\": [ \"stunt01\", \"stunt02\" ] }";
    /// <summary>
    /// Every part and stunt key that the car names needs an entry here. TryGetCustom resolves only
    /// keys found in DataDictionary, and ToRecords quietly drops a stunt it cannot find.
    /// </summary>
    const string others = "\"engine01\": {}, \"engine02\": {}, \"nos01\": {}, \"tyre01\": {}, \"color01\": {}, \"stunt01\": {}, \"stunt02\": {}";

    public GDECarDataDataTests()
    {
        string path = Path.GetTempFileName();
        // The result has the form { "load": car, "change": car, …, "engine01": {}, … }, which
        // gives six identical cars plus the shared parts.
        File.WriteAllText( path, "{ " + string.Join( ", ", cars.Select( x => "\"" + x + "\": " + car ) ) + ", " + others + " }" );
        GDEDataManager.Init( path );
    }

    static T Load<T>( string key ) where T : IGDEData, new()
    {
        T record;
        // A missing key fails the test here, so a null field later in the test points at the field
        // and not at the key.
        Assert.True( GDEDataManager.DataDictionary.TryGetCustom( key, out record ) );
        return record;
    }

    static string[] Keys( List<GDEFlyStuntDataData> stunts )
    {
        return stunts.Select( x => x.Key ).ToArray();
    }

    [Fact]
    public void LoadsEveryFieldAndResolvesPartsAndStuntsByKey()
    {
        GDECarDataData loaded = Load<GDECarDataData>( "load" );
        Assert.Equal( ( false, 1200, 1.5f, "Falcon" ), ( loaded.isunlock, loaded.price, loaded.speed, loaded.name ) );
        Assert.Equal( new[] { "engine01", "nos01", "tyre01", "color01" },
            new[] { loaded.nowEngine.Key, loaded.nowNosParts.Key, loaded.nowTyre.Key, loaded.nowColor.Key } );
        Assert.Equal( new[] { "stunt01", "stunt02" }, Keys( loaded.flyStunt ) );
    }

    [Fact]
    public void ChangesAreSavedAndWinOnReloadWhileOtherFieldsAndCarsKeepGameData()
    {
        GDECarDataData changed = Load<GDECarDataData>( "change" );
        changed.price = 900;
        // engine02 exists only as game data, and the reload below expects this choice to be saved
        // by its key.
        changed.nowEngine = Load<GDECarPartsData>( "engine02" );
        changed.flyStunt.RemoveAt( 0 );
        // The list is edited in place and Set_flyStunt is then called; the reload expects only
        // stunt02 to remain.
        changed.Set_flyStunt();

        GDECarDataData reloaded = Load<GDECarDataData>( "change" );
        Assert.Equal( ( 900, 1.5f, "engine02" ), ( reloaded.price, reloaded.speed, reloaded.nowEngine.Key ) );
        Assert.Equal( new[] { "stunt02" }, Keys( reloaded.flyStunt ) );
        // Saved progress is keyed as "<record key>_<field key>", so "other" keeps its game-data
        // price, engine and both stunts.
        GDECarDataData other = Load<GDECarDataData>( "other" );
        Assert.Equal( ( 1200, "engine01" ), ( other.price, other.nowEngine.Key ) );
        Assert.Equal( new[] { "stunt01", "stunt02" }, Keys( other.flyStunt ) );
    }

    [Fact]
    public void ResetOfOneFieldRestoresItsDefaultAndKeepsTheOthersSaved()
    {
        GDECarDataData changed = Load<GDECarDataData>( "resetField" );
        changed.price = 900;
        changed.speed = 3f;
        changed.nowEngine = Load<GDECarPartsData>( "engine02" );
        changed.flyStunt.RemoveAt( 0 );
        changed.Set_flyStunt();

        // speed is deliberately left unreset, so the reload should still show the saved 3 beside
        // the restored price and engine.
        changed.Reset_price();
        changed.Reset_nowEngine();
        changed.Reset_flyStunt();
        Assert.Equal( ( 1200, "engine01" ), ( changed.price, changed.nowEngine.Key ) );
        Assert.Equal( new[] { "stunt01", "stunt02" }, Keys( changed.flyStunt ) );
        GDECarDataData reloaded = Load<GDECarDataData>( "resetField" );
        Assert.Equal( ( 1200, 3f, "engine01" ), ( reloaded.price, reloaded.speed, reloaded.nowEngine.Key ) );
        Assert.Equal( 2, reloaded.flyStunt.Count );
    }

    [Fact]
    public void ResetAllDropsEverySavedFieldOfTheCar()
    {
        GDECarDataData changed = Load<GDECarDataData>( "resetAll" );
        changed.isunlock = true;
        changed.name = "Hawk";
        // Any part key fits nowTyre. engine02 is used so that the reset back to tyre01 is visible.
        changed.nowTyre = Load<GDECarPartsData>( "engine02" );
        changed.flyStunt.Clear();
        changed.Set_flyStunt();

        changed.ResetAll();
        Assert.Equal( ( false, "Falcon", "tyre01", 2 ), ( changed.isunlock, changed.name, changed.nowTyre.Key, changed.flyStunt.Count ) );
        GDECarDataData reloaded = Load<GDECarDataData>( "resetAll" );
        Assert.Equal( ( false, "Falcon", "tyre01", 2 ), ( reloaded.isunlock, reloaded.name, reloaded.nowTyre.Key, reloaded.flyStunt.Count ) );
    }

    [Fact]
    public void NullGameDataReadsSavedProgressOnlyAndTheValueAlreadyHeldIsNotSaved()
    {
        GDECarDataData changed = Load<GDECarDataData>( "saved" );
        // price is set to the value it already holds. The null-game-data load below expects price
        // 0, which means this value was not saved, while speed 2.5 was.
        changed.price = 1200;
        changed.speed = 2.5f;

        GDECarDataData fromSaved = new GDECarDataData();
        // With a null entry, fields that have no saved value are expected to stay at their type
        // defaults, and nowEngine is expected to stay null.
        fromSaved.LoadFromDict( "saved", null );
        Assert.Equal( ( 0, 2.5f, null, null ), ( fromSaved.price, fromSaved.speed, fromSaved.name, fromSaved.nowEngine ) );
    }

    [Fact]
    public void UnknownOrEmptyKeyLoadsNothing()
    {
        GDECarDataData none;
        // TryGetCustom rejects an empty key before the lookup and an unknown key at the lookup,
        // and in both cases it sets the record to null.
        Assert.False( GDEDataManager.DataDictionary.TryGetCustom( "car99", out none ) );
        Assert.Null( none );
        Assert.False( GDEDataManager.DataDictionary.TryGetCustom( "", out none ) );
        Assert.Null( none );
    }
}
