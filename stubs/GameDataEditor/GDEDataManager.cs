// Stand-in of the Game Data Editor plug-in's manager, written from its callers in src/GameDataEditor.
// Game data comes from a JSON file; saved progress is kept in memory for the life of the process.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace GameDataEditor
{
    public static class GDEDataManager
    {
        // Record key to that record's game-data entry, a Dictionary<string,object> of its fields.
        public static Dictionary<string,object> DataDictionary = new Dictionary<string,object>();
        // Saved progress, under "<record key>_<field key>".
        static Dictionary<string,object> savedData = new Dictionary<string,object>();

        #region GAME DATA
        // Reads game data of the form { "car01": { "price": 1200, "nowEngine": "engine01",
        // "flyStunt": [ "stunt01" ] }, "engine01": {} }: a part field holds another entry's key,
        // a list field a list of keys.
        public static void Init( string path )
        {
            using ( JsonDocument json = JsonDocument.Parse( File.ReadAllText( path ) ) )
            {
                DataDictionary = (Dictionary<string,object>)ToValue( json.RootElement );
            }
        }

        static object ToValue( JsonElement element )
        {
            switch ( element.ValueKind )
            {
                case JsonValueKind.Object:
                    return element.EnumerateObject().ToDictionary( x => x.Name, x => ToValue( x.Value ) );
                case JsonValueKind.Array:
                    return element.EnumerateArray().Select( ToValue ).ToList();
                case JsonValueKind.String:
                    return element.GetString();
                case JsonValueKind.Number:
                    return element.GetDouble();
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return element.GetBoolean();
                default:
                    return null;
            }
        }

        public static bool Get( string key, out Dictionary<string,object> dict )
        {
            object entry;
            bool found = DataDictionary.TryGetValue( key, out entry );
            dict = entry as Dictionary<string,object>;
            return found;
        }

        // Resolves a list of record keys through DataDictionary, passing over unknown ones.
        internal static List<T> ToRecords<T>( object keys ) where T : IGDEData, new()
        {
            List<T> records = new List<T>();
            foreach ( object key in (IEnumerable<object>)keys )
            {
                T record;
                if ( DataDictionary.TryGetCustom( (string)key, out record ) )
                {
                    records.Add( record );
                }
            }
            return records;
        }
        #endregion

        #region SAVED DATA
        static T GetSaved<T>( string key, T defaultVal )
        {
            object value;
            return savedData.TryGetValue( key, out value ) ? (T)value : defaultVal;
        }

        public static bool GetBool( string key, bool defaultVal ) { return GetSaved( key, defaultVal ); }
        public static int GetInt( string key, int defaultVal ) { return GetSaved( key, defaultVal ); }
        public static float GetFloat( string key, float defaultVal ) { return GetSaved( key, defaultVal ); }
        public static string GetString( string key, string defaultVal ) { return GetSaved( key, defaultVal ); }
        public static void SetBool( string key, bool value ) { savedData[key] = value; }
        public static void SetInt( string key, int value ) { savedData[key] = value; }
        public static void SetFloat( string key, float value ) { savedData[key] = value; }
        public static void SetString( string key, string value ) { savedData[key] = value; }

        // A record is saved as its key and read back through DataDictionary.
        public static T GetCustom<T>( string key, T defaultVal ) where T : IGDEData, new()
        {
            object recordKey;
            T record;
            if ( savedData.TryGetValue( key, out recordKey ) && DataDictionary.TryGetCustom( (string)recordKey, out record ) )
            {
                return record;
            }
            return defaultVal;
        }

        public static void SetCustom<T>( string key, T value ) where T : IGDEData
        {
            savedData[key] = value.Key;
        }

        // A list of records is saved as the list of their keys.
        public static List<T> GetCustomList<T>( string key, List<T> defaultVal ) where T : IGDEData, new()
        {
            object keys;
            return savedData.TryGetValue( key, out keys ) ? ToRecords<T>( keys ) : defaultVal;
        }

        public static void SetCustomList<T>( string key, List<T> value ) where T : IGDEData
        {
            savedData[key] = value.Select( x => (object)x.Key ).ToList();
        }

        public static void ResetToDefault( string itemName, string fieldName )
        {
            savedData.Remove( itemName + "_" + fieldName );
        }
        #endregion
    }
}
