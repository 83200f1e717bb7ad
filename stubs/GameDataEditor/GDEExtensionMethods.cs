// Stand-in of the Game Data Editor plug-in's readers of a game-data entry, written from their callers
// in src/GameDataEditor. Each gives false and the type's default when the field is missing.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GameDataEditor
{
    public static class GDEExtensionMethods
    {
        static bool TryGet<T>( Dictionary<string,object> dict, string key, out T value )
        {
            object field;
            if ( dict.TryGetValue( key, out field ) && field != null )
            {
                value = (T)Convert.ChangeType( field, typeof(T), CultureInfo.InvariantCulture );
                return true;
            }
            value = default(T);
            return false;
        }

        public static bool TryGetBool( this Dictionary<string,object> dict, string key, out bool value ) { return TryGet( dict, key, out value ); }
        public static bool TryGetInt( this Dictionary<string,object> dict, string key, out int value ) { return TryGet( dict, key, out value ); }
        public static bool TryGetFloat( this Dictionary<string,object> dict, string key, out float value ) { return TryGet( dict, key, out value ); }
        public static bool TryGetString( this Dictionary<string,object> dict, string key, out string value ) { return TryGet( dict, key, out value ); }

        // Called on GDEDataManager.DataDictionary: builds the record under key and loads it from its entry.
        public static bool TryGetCustom<T>( this Dictionary<string,object> dict, string key, out T value ) where T : IGDEData, new()
        {
            object entry;
            value = null;
            if ( string.IsNullOrEmpty( key ) || !dict.TryGetValue( key, out entry ) )
            {
                return false;
            }
            value = new T();
            value.LoadFromDict( key, (Dictionary<string,object>)entry );
            return true;
        }

        // The field holds a list of record keys, each resolved through GDEDataManager.DataDictionary.
        public static bool TryGetCustomList<T>( this Dictionary<string,object> dict, string key, out List<T> value ) where T : IGDEData, new()
        {
            object keys;
            value = null;
            if ( !dict.TryGetValue( key, out keys ) )
            {
                return false;
            }
            value = GDEDataManager.ToRecords<T>( keys );
            return true;
        }
    }
}
