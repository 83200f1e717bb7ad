using GameDataEditor;
using System.Collections.Generic;

namespace GameDataEditor
{
    /// <summary>
    /// One car part's record (an engine, nos parts, a tyre or a colour). A car names it by key in its part fields.
    /// </summary>
    public class GDECarPartsData : IGDEData
    {
        // Load Data from Dictionary 
        #region LOAD DATA
        public override void LoadFromDict( string dataKey, Dictionary<string,object> dict )
        {
            _key = dataKey;
            LoadFromSavedData( dataKey );
        }
        public override void LoadFromSavedData( string dataKey )
        {
            _key = dataKey;
        }
        #endregion

        // Reset All Data to Defaults
        #region RESET ALL DATA
        public void ResetAll()
        {
            Dictionary<string,object> dict;
            GDEDataManager.Get( _key, out dict );
            LoadFromDict( _key, dict );
        }
        #endregion
    }
}
