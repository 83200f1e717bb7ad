using GameDataEditor;
using System.Collections.Generic;

namespace GameDataEditor
{
    /// <summary>
    /// One fly stunt's record. A car names its stunts by key in its flyStunt list.
    /// </summary>
    public class GDEFlyStuntDataData : IGDEData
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
