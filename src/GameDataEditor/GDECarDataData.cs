/*
 * Holds one car entry from the game data store: flags, numbers, text, four links to car-part
 * records and a list of stunt records, all tied to a string key. Loading runs in two layers.
 * LoadFromDict first fills the backing fields from the entry's dictionary of defaults, then
 * LoadFromSavedData overlays any saved values found under composite keys. Property setters write
 * back to GDEDataManager only when a value actually changes. The Reset methods restore one field's
 * default and re-read it, and ResetAll restores every field, cascades into the nested part and
 * stunt records, and reloads the whole entry.
 */
using UnityEngine;
using GameDataEditor;
using System.Collections.Generic;

namespace GameDataEditor
{
    /// <summary>
    /// Saved values live under a composite key made of _key, an underscore and the field key, so an
    /// entry keyed "car1" stores its price under "car1_price". The same composite form is used by
    /// every setter, loader and reset here.
    /// </summary>
    public class GDECarDataData : IGDEData
    {
        // Default Constructor
        public GDECarDataData()
        {
            // With an empty key, composite keys would start with a bare underscore, such as
            // "_price". A load call replaces this key before it is used.
            _key = string.Empty;
        }

        // Keyed Constructor
        public GDECarDataData( string key )
        {
            // Only the key is recorded here. The fields stay at their type defaults (false, 0,
            // null) until LoadFromDict or LoadFromSavedData fills them.
            _key = key;
        }
        #region GDE DEFINITIONS 
        #region SERIALIZED KEY STRINGS
        /// <summary>
        /// Each of these strings names a field in two places: inside the entry's dictionary and as
        /// the suffix of its saved-data key. Renaming one stops existing data from being found
        /// under the new name.
        /// </summary>
        static string isunlockKey = "isunlock";
        static string isSpeedUpgradeKey = "isSpeedUpgrade";
        static string isNosUpgradeKey = "isNosUpgrade";
        static string isTyreKey = "isTyre";
        static string priceKey = "price";
        static string completeLevelsKey = "completeLevels";
        static string needMedalKey = "needMedal";
        static string speedKey = "speed";
        static string stabilizeKey = "stabilize";
        static string nosKey = "nos";
        static string nameKey = "name";
        static string cnnameKey = "cnname";
        static string needMedalTypeKey = "needMedalType";
        static string nowEngineKey = "nowEngine";
        static string nowNosPartsKey = "nowNosParts";
        static string nowTyreKey = "nowTyre";
        static string nowColorKey = "nowColor";
        static string flyStuntKey = "flyStunt";
        #endregion

        // Serialized Data
        #region DATA
        bool _isunlock;
        /// <summary>
        /// Reading returns the cached backing field and never touches GDEDataManager.
        /// </summary>
        public bool isunlock
        {
            get
            {
                return _isunlock;
            }
            set
            {
                // Comparing before writing means that assigning the current value causes no save
                // call.
                if ( _isunlock != value )
                {
                    _isunlock = value;
                    // For key "car1" this writes the flag under "car1_isunlock", which
                    // LoadFromSavedData reads back later.
                    GDEDataManager.SetBool( this._key + "_" + isunlockKey, _isunlock );
                }
            }
        }
        bool _isSpeedUpgrade;
        public bool isSpeedUpgrade
        {
            get
            {
                return _isSpeedUpgrade;
            }
            set
            {
                if ( _isSpeedUpgrade != value )
                {
                    _isSpeedUpgrade = value;
                    GDEDataManager.SetBool( this._key + "_" + isSpeedUpgradeKey, _isSpeedUpgrade );
                }
            }
        }
        bool _isNosUpgrade;
        public bool isNosUpgrade
        {
            get
            {
                return _isNosUpgrade;
            }
            set
            {
                if ( _isNosUpgrade != value )
                {
                    _isNosUpgrade = value;
                    GDEDataManager.SetBool( this._key + "_" + isNosUpgradeKey, _isNosUpgrade );
                }
            }
        }
        bool _isTyre;
        public bool isTyre
        {
            get
            {
                return _isTyre;
            }
            set
            {
                if ( _isTyre != value )
                {
                    _isTyre = value;
                    GDEDataManager.SetBool( this._key + "_" + isTyreKey, _isTyre );
                }
            }
        }
        /// <summary>
        /// The int, float and string properties below follow the same pattern of comparing and then
        /// saving under a composite key, using the setter that matches their type.
        /// </summary>
        int _price;
        public int price
        {
            get
            {
                return _price;
            }
            set
            {
                if ( _price != value )
                {
                    _price = value;
                    GDEDataManager.SetInt( this._key + "_" + priceKey, _price );
                }
            }
        }
        int _completeLevels;
        public int completeLevels
        {
            get
            {
                return _completeLevels;
            }
            set
            {
                if ( _completeLevels != value )
                {
                    _completeLevels = value;
                    GDEDataManager.SetInt( this._key + "_" + completeLevelsKey, _completeLevels );
                }
            }
        }
        int _needMedal;
        public int needMedal
        {
            get
            {
                return _needMedal;
            }
            set
            {
                if ( _needMedal != value )
                {
                    _needMedal = value;
                    GDEDataManager.SetInt( this._key + "_" + needMedalKey, _needMedal );
                }
            }
        }
        float _speed;
        public float speed
        {
            get
            {
                return _speed;
            }
            set
            {
                // Float comparison is exact here, so even a tiny change such as 1.0 to 1.0000001
                // counts as a change and is saved.
                if ( _speed != value )
                {
                    _speed = value;
                    GDEDataManager.SetFloat( this._key + "_" + speedKey, _speed );
                }
            }
        }
        float _stabilize;
        public float stabilize
        {
            get
            {
                return _stabilize;
            }
            set
            {
                if ( _stabilize != value )
                {
                    _stabilize = value;
                    GDEDataManager.SetFloat( this._key + "_" + stabilizeKey, _stabilize );
                }
            }
        }
        float _nos;
        public float nos
        {
            get
            {
                return _nos;
            }
            set
            {
                if ( _nos != value )
                {
                    _nos = value;
                    GDEDataManager.SetFloat( this._key + "_" + nosKey, _nos );
                }
            }
        }
        string _name;
        public string name
        {
            get
            {
                return _name;
            }
            set
            {
                // The string != operator compares by content. A change from null to "" counts as a
                // change and is written.
                if ( _name != value )
                {
                    _name = value;
                    GDEDataManager.SetString( this._key + "_" + nameKey, _name );
                }
            }
        }
        string _cnname;
        public string cnname
        {
            get
            {
                return _cnname;
            }
            set
            {
                if ( _cnname != value )
                {
                    _cnname = value;
                    GDEDataManager.SetString( this._key + "_" + cnnameKey, _cnname );
                }
            }
        }
        string _needMedalType;
        public string needMedalType
        {
            get
            {
                return _needMedalType;
            }
            set
            {
                if ( _needMedalType != value )
                {
                    _needMedalType = value;
                    GDEDataManager.SetString( this._key + "_" + needMedalTypeKey, _needMedalType );
                }
            }
        }
        /// <summary>
        /// The part fields start at default(GDECarPartsData) and are filled by the load methods
        /// from the parts referenced in the entry's dictionary.
        /// </summary>
        GDECarPartsData _nowEngine = default(GDECarPartsData);
        public GDECarPartsData nowEngine
        {
            get
            {
                return _nowEngine;
            }
            set
            {
                // The save is skipped when the new part compares equal to the stored one by the
                // type's != operator. Otherwise SetCustom stores the part under this car's
                // composite key.
                if ( _nowEngine != value )
                {
                    _nowEngine = value;
                    GDEDataManager.SetCustom<GDECarPartsData>( this._key + "_" + nowEngineKey, _nowEngine );
                }
            }
        }
        GDECarPartsData _nowNosParts = default(GDECarPartsData);
        public GDECarPartsData nowNosParts
        {
            get
            {
                return _nowNosParts;
            }
            set
            {
                if ( _nowNosParts != value )
                {
                    _nowNosParts = value;
                    GDEDataManager.SetCustom<GDECarPartsData>( this._key + "_" + nowNosPartsKey, _nowNosParts );
                }
            }
        }
        GDECarPartsData _nowTyre = default(GDECarPartsData);
        public GDECarPartsData nowTyre
        {
            get
            {
                return _nowTyre;
            }
            set
            {
                if ( _nowTyre != value )
                {
                    _nowTyre = value;
                    GDEDataManager.SetCustom<GDECarPartsData>( this._key + "_" + nowTyreKey, _nowTyre );
                }
            }
        }
        GDECarPartsData _nowColor = default(GDECarPartsData);
        public GDECarPartsData nowColor
        {
            get
            {
                return _nowColor;
            }
            set
            {
                if ( _nowColor != value )
                {
                    _nowColor = value;
                    GDEDataManager.SetCustom<GDECarPartsData>( this._key + "_" + nowColorKey, _nowColor );
                }
            }
        }
        /// <summary>
        /// This is a plain public field with no change check. Edits to the list or its items are
        /// not saved until Set_flyStunt is called.
        /// </summary>
        public List<GDEFlyStuntDataData> flyStunt;
        /// <summary>
        /// Writes the whole current list under "&lt;key&gt;_flyStunt". Call it after changing
        /// flyStunt so the changes are kept.
        /// </summary>
        public void Set_flyStunt() { GDEDataManager.SetCustomList<GDEFlyStuntDataData>( this._key + "_" + flyStuntKey, flyStunt ); }
        #endregion

        // Load Data from Dictionary 
        #region LOAD DATA
        public override void LoadFromDict( string dataKey, Dictionary<string,object> dict )
        {
            // The key is set before anything else so the LoadFromSavedData calls below build their
            // composite keys from the new key.
            _key = dataKey;
            // When no dictionary is given, the default layer is skipped. Only saved data is read,
            // with the current field values as fallbacks.
            if ( dict == null )
            {
                LoadFromSavedData( dataKey );
                return;
            }
            // These reads go straight into the backing fields and bypass the setters, so loading
            // defaults never writes saved data.
            dict.TryGetBool( isunlockKey, out _isunlock );
            dict.TryGetBool( isSpeedUpgradeKey, out _isSpeedUpgrade );
            dict.TryGetBool( isNosUpgradeKey, out _isNosUpgrade );
            dict.TryGetBool( isTyreKey, out _isTyre );
            dict.TryGetInt( priceKey, out _price );
            dict.TryGetInt( completeLevelsKey, out _completeLevels );
            dict.TryGetInt( needMedalKey, out _needMedal );
            dict.TryGetFloat( speedKey, out _speed );
            dict.TryGetFloat( stabilizeKey, out _stabilize );
            dict.TryGetFloat( nosKey, out _nos );
            dict.TryGetString( nameKey, out _name );
            dict.TryGetString( cnnameKey, out _cnname );
            dict.TryGetString( needMedalTypeKey, out _needMedalType );
            // In the dictionary each part is stored as the key string of another entry. That key
            // is looked up in DataDictionary to get the part record. One local key variable is
            // reused for all four lookups.
            string key = string.Empty;
            dict.TryGetString( nowEngineKey, out key );
            GDEDataManager.DataDictionary.TryGetCustom( key, out _nowEngine );
            dict.TryGetString( nowNosPartsKey, out key );
            GDEDataManager.DataDictionary.TryGetCustom( key, out _nowNosParts );
            dict.TryGetString( nowTyreKey, out key );
            GDEDataManager.DataDictionary.TryGetCustom( key, out _nowTyre );
            dict.TryGetString( nowColorKey, out key );
            GDEDataManager.DataDictionary.TryGetCustom( key, out _nowColor );
            // The stunt list is read from the dictionary into the field as a whole.
            dict.TryGetCustomList<GDEFlyStuntDataData>( flyStuntKey, out flyStunt);
            // Saved data is applied last, so a value saved earlier overrides the dictionary
            // default for the same field.
            LoadFromSavedData( dataKey );
        }
        /// <summary>
        /// Each getter receives the current field value as its fallback. A field with no saved
        /// value therefore keeps what LoadFromDict set, or its type default if nothing was loaded.
        /// </summary>
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;
            // For key "car1" this looks up "car1_isunlock". If that key is absent, _isunlock stays
            // as it was.
            _isunlock = GDEDataManager.GetBool( this._key + "_" + isunlockKey, _isunlock );
            _isSpeedUpgrade = GDEDataManager.GetBool( this._key + "_" + isSpeedUpgradeKey, _isSpeedUpgrade );
            _isNosUpgrade = GDEDataManager.GetBool( this._key + "_" + isNosUpgradeKey, _isNosUpgrade );
            _isTyre = GDEDataManager.GetBool( this._key + "_" + isTyreKey, _isTyre );
            _price = GDEDataManager.GetInt( this._key + "_" + priceKey, _price );
            _completeLevels = GDEDataManager.GetInt( this._key + "_" + completeLevelsKey, _completeLevels );
            _needMedal = GDEDataManager.GetInt( this._key + "_" + needMedalKey, _needMedal );
            _speed = GDEDataManager.GetFloat( this._key + "_" + speedKey, _speed );
            _stabilize = GDEDataManager.GetFloat( this._key + "_" + stabilizeKey, _stabilize );
            _nos = GDEDataManager.GetFloat( this._key + "_" + nosKey, _nos );
            _name = GDEDataManager.GetString( this._key + "_" + nameKey, _name );
            _cnname = GDEDataManager.GetString( this._key + "_" + cnnameKey, _cnname );
            _needMedalType = GDEDataManager.GetString( this._key + "_" + needMedalTypeKey, _needMedalType );
            // The parts use the same fallback rule: if nothing is saved for the part, the part
            // resolved from the dictionary is kept.
            _nowEngine = GDEDataManager.GetCustom<GDECarPartsData>( this._key + "_" + nowEngineKey, _nowEngine );
            _nowNosParts = GDEDataManager.GetCustom<GDECarPartsData>( this._key + "_" + nowNosPartsKey, _nowNosParts );
            _nowTyre = GDEDataManager.GetCustom<GDECarPartsData>( this._key + "_" + nowTyreKey, _nowTyre );
            _nowColor = GDEDataManager.GetCustom<GDECarPartsData>( this._key + "_" + nowColorKey, _nowColor );
            // The list is replaced by the saved list when one exists. Otherwise the list from the
            // dictionary is kept.
            flyStunt = GDEDataManager.GetCustomList<GDEFlyStuntDataData>( this._key + "_" + flyStuntKey, flyStunt);
        }
        #endregion

        // Reset Data to Defaults
        #region RESET DATA
        public void Reset_isunlock()
        {
            // Each single-field reset first drops the field's saved override through
            // ResetToDefault. It then fetches the entry's dictionary and re-reads the field into
            // its backing variable, bypassing the setter so no new save is written.
            GDEDataManager.ResetToDefault( _key, isunlockKey );
            Dictionary<string,object> dict;
            GDEDataManager.Get( _key, out dict );
            // After this line the field holds the dictionary default, matching what a fresh
            // LoadFromDict would give if no save existed.
            dict.TryGetBool( isunlockKey, out _isunlock );
        }
        public void Reset_isSpeedUpgrade()
        {
            GDEDataManager.ResetToDefault( _key, isSpeedUpgradeKey );
            Dictionary<string,object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetBool( isSpeedUpgradeKey, out _isSpeedUpgrade );
        }
        public void Reset_isNosUpgrade()
        {
            GDEDataManager.ResetToDefault( _key, isNosUpgradeKey );
            Dictionary<string,object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetBool( isNosUpgradeKey, out _isNosUpgrade );
        }
        public void Reset_isTyre()
        {
            GDEDataManager.ResetToDefault( _key, isTyreKey );
            Dictionary<string,object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetBool( isTyreKey, out _isTyre );
        }
        /// <summary>
        /// The numeric and string resets below differ only in the key and the typed TryGet call.
        /// </summary>
        public void Reset_price()
        {
            GDEDataManager.ResetToDefault( _key, priceKey );
            Dictionary<string,object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetInt( priceKey, out _price );
        }
        public void Reset_completeLevels()
        {
            GDEDataManager.ResetToDefault( _key, completeLevelsKey );
            Dictionary<string,object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetInt( completeLevelsKey, out _completeLevels );
        }
        public void Reset_needMedal()
        {
            GDEDataManager.ResetToDefault( _key, needMedalKey );
            Dictionary<string,object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetInt( needMedalKey, out _needMedal );
        }
        public void Reset_speed()
        {
            GDEDataManager.ResetToDefault( _key, speedKey );
            Dictionary<string,object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetFloat( speedKey, out _speed );
        }
        public void Reset_stabilize()
        {
            GDEDataManager.ResetToDefault( _key, stabilizeKey );
            Dictionary<string,object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetFloat( stabilizeKey, out _stabilize );
        }
        public void Reset_nos()
        {
            GDEDataManager.ResetToDefault( _key, nosKey );
            Dictionary<string,object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetFloat( nosKey, out _nos );
        }
        public void Reset_name()
        {
            GDEDataManager.ResetToDefault( _key, nameKey );
            Dictionary<string,object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( nameKey, out _name );
        }
        public void Reset_cnname()
        {
            GDEDataManager.ResetToDefault( _key, cnnameKey );
            Dictionary<string,object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( cnnameKey, out _cnname );
        }
        public void Reset_needMedalType()
        {
            GDEDataManager.ResetToDefault( _key, needMedalTypeKey );
            Dictionary<string,object> dict;
            GDEDataManager.Get( _key, out dict );
            dict.TryGetString( needMedalTypeKey, out _needMedalType );
        }
        public void Reset_nowEngine()
        {
            // The part resets do more than the simple ones. They resolve the default part through
            // its key string, then run it through GetCustom and the property, then reset the part
            // record itself.
            GDEDataManager.ResetToDefault( _key, nowEngineKey );
            Dictionary<string,object> dict;
            GDEDataManager.Get( _key, out dict );
            string key = string.Empty;
            dict.TryGetString( nowEngineKey, out key );
            // The dictionary holds only the part's key string. TryGetCustom turns that key into
            // the part record taken from DataDictionary.
            GDEDataManager.DataDictionary.TryGetCustom( key, out _nowEngine );
            // GetCustom falls back to the part just resolved. Assigning through the property
            // instead of the field means SetCustom runs only if the result differs from
            // _nowEngine.
            nowEngine = GDEDataManager.GetCustom<GDECarPartsData>( this._key + "_" + nowEngineKey, _nowEngine );
            // This cascades the reset into the engine record's own fields, so the engine's nested
            // values also return to their defaults.
            nowEngine.ResetAll();
        }
        public void Reset_nowNosParts()
        {
            GDEDataManager.ResetToDefault( _key, nowNosPartsKey );
            Dictionary<string,object> dict;
            GDEDataManager.Get( _key, out dict );
            string key = string.Empty;
            dict.TryGetString( nowNosPartsKey, out key );
            GDEDataManager.DataDictionary.TryGetCustom( key, out _nowNosParts );
            nowNosParts = GDEDataManager.GetCustom<GDECarPartsData>( this._key + "_" + nowNosPartsKey, _nowNosParts );
            // As with the engine, the nested NOS part record resets its own fields after being
            // restored here.
            nowNosParts.ResetAll();
        }
        public void Reset_nowTyre()
        {
            GDEDataManager.ResetToDefault( _key, nowTyreKey );
            Dictionary<string,object> dict;
            GDEDataManager.Get( _key, out dict );
            string key = string.Empty;
            dict.TryGetString( nowTyreKey, out key );
            GDEDataManager.DataDictionary.TryGetCustom( key, out _nowTyre );
            nowTyre = GDEDataManager.GetCustom<GDECarPartsData>( this._key + "_" + nowTyreKey, _nowTyre );
            // The tyre part record is restored and then reset in the same order as the engine.
            nowTyre.ResetAll();
        }
        public void Reset_nowColor()
        {
            GDEDataManager.ResetToDefault( _key, nowColorKey );
            Dictionary<string,object> dict;
            GDEDataManager.Get( _key, out dict );
            string key = string.Empty;
            dict.TryGetString( nowColorKey, out key );
            GDEDataManager.DataDictionary.TryGetCustom( key, out _nowColor );
            nowColor = GDEDataManager.GetCustom<GDECarPartsData>( this._key + "_" + nowColorKey, _nowColor );
            // The colour part record is restored and then reset in the same order as the engine.
            nowColor.ResetAll();
        }
        public void Reset_flyStunt()
        {
            // The stunt list is reset in three steps: drop its saved override, reload the list
            // from the dictionary, then overlay any saved list.
            GDEDataManager.ResetToDefault( _key, flyStuntKey );
            Dictionary<string,object> dict;
            GDEDataManager.Get( _key, out dict );
            // The list from the dictionary replaces the current field, so items added at run time
            // are dropped unless they come back from the saved list.
            dict.TryGetCustomList<GDEFlyStuntDataData>( flyStuntKey, out flyStunt );
            flyStunt = GDEDataManager.GetCustomList<GDEFlyStuntDataData>( this._key + "_" + flyStuntKey, flyStunt );
            // Each stunt record resets its own fields, so the reset reaches every item in the
            // list.
            flyStunt.ForEach( x => x.ResetAll() );
        }
        #endregion

        // Reset All Data to Defaults
        #region RESET ALL DATA
        public void ResetAll()
        {
            // ResetAll runs in three phases. It first clears the saved override of every field,
            // then resets each part link and the stunt list so the nested records reset too, and
            // finally reloads the entry.
            GDEDataManager.ResetToDefault( _key, nameKey );
            GDEDataManager.ResetToDefault( _key, cnnameKey );
            GDEDataManager.ResetToDefault( _key, isunlockKey );
            GDEDataManager.ResetToDefault( _key, isSpeedUpgradeKey );
            GDEDataManager.ResetToDefault( _key, isNosUpgradeKey );
            GDEDataManager.ResetToDefault( _key, isTyreKey );
            GDEDataManager.ResetToDefault( _key, speedKey );
            GDEDataManager.ResetToDefault( _key, stabilizeKey );
            GDEDataManager.ResetToDefault( _key, nosKey );
            GDEDataManager.ResetToDefault( _key, flyStuntKey );
            GDEDataManager.ResetToDefault( _key, priceKey );
            GDEDataManager.ResetToDefault( _key, completeLevelsKey );
            GDEDataManager.ResetToDefault( _key, needMedalTypeKey );
            GDEDataManager.ResetToDefault( _key, needMedalKey );
            GDEDataManager.ResetToDefault( _key, nowEngineKey );
            GDEDataManager.ResetToDefault( _key, nowNosPartsKey );
            GDEDataManager.ResetToDefault( _key, nowTyreKey );
            GDEDataManager.ResetToDefault( _key, nowColorKey );
            // These calls run after all overrides are cleared, so each part and the stunt list
            // resolve to their dictionary defaults before their nested records reset.
            Reset_nowEngine();
            Reset_nowNosParts();
            Reset_nowTyre();
            Reset_nowColor();
            Reset_flyStunt();
            Dictionary<string,object> dict;
            // The entry's dictionary is fetched again so the final reload reflects the defaults
            // after the resets above.
            GDEDataManager.Get( _key, out dict );
            // LoadFromDict refills every backing field from the dictionary and then overlays any
            // saved values that remain. If dict is null, only the saved-data path runs.
            LoadFromDict( _key, dict );
        }
        #endregion
        #endregion
    }
}
