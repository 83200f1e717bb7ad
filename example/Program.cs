// Does Unity's part: loads the game data, then drives a car's record and the More games button as the
// game's scenes would, printing what each step gives.
using System;
using System.IO;
using System.Linq;
using GameDataEditor;

GDEDataManager.Init( Path.Combine( AppContext.BaseDirectory, "gde_data.json" ) );

GDECarDataData car;
GDEDataManager.DataDictionary.TryGetCustom( "car01", out car );
Show( "loaded from game data", car );

GDECarPartsData engine;
GDEDataManager.DataDictionary.TryGetCustom( "engine02", out engine );
car.price = 900;
car.isunlock = true;
car.nowEngine = engine;
car.flyStunt.RemoveAt( 0 );
car.Set_flyStunt();
Show( "changed", car );

GDEDataManager.DataDictionary.TryGetCustom( "car01", out car );
Show( "loaded again, saved progress wins", car );

car.Reset_price();
Show( "after Reset_price", car );

car.ResetAll();
Show( "after ResetAll", car );

new moregames().OnPress();

static void Show( string step, GDECarDataData car )
{
    Console.WriteLine( step + ": " + car.name + " price " + car.price + ", unlocked " + car.isunlock + ", speed " + car.speed
        + ", engine " + car.nowEngine.Key + ", stunts " + string.Join( " ", car.flyStunt.Select( x => x.Key ) ) );
}
